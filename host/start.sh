#!/usr/bin/env bash
# The start: builds the game, starts the game server's stand-in (stubs/server) on a free local port and the game
# (host/) pointed at it. Typed commands come from standard input; options go to the host (e.g. --data DIR).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build host/Host.csproj -nologo -v q -clp:"ErrorsOnly;NoSummary" >&2
dotnet build stubs/server/Server.csproj -nologo -v q -clp:"ErrorsOnly;NoSummary" >&2
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/server/bin/Debug/net10.0/GameServerStandIn.dll --url "http://127.0.0.1:$port" > /dev/null &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null && break; sleep 0.1; done
dotnet host/bin/Debug/net10.0/GameHost.dll --server "127.0.0.1:$port" "$@"
