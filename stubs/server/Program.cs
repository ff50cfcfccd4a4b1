// Stand-in for the game's HTTP server: `dotnet run --project stubs/server -- [--url http://127.0.0.1:PORT]`.
using System;

namespace GameServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = "http://127.0.0.1:9966";
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--url") url = args[i + 1];
            var app = GameServer.Build(url);
            Console.WriteLine("server stand-in listening on " + url);
            app.Run();
        }
    }
}
