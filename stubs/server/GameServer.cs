// Stand-in for the game's HTTP server (the real one is not rebuilt): a small web service on 127.0.0.1 that
// answers the four /Offine/*.ashx calls that MgrNewMain and WndNewRank make, in the formats they read,
// and keeps what it is sent for the run (in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn
{
    public class GameServer
    {
        // The key both sides sign with (CommonFunction.md5Sign).
        public string SignKey = "YOUR_SIGN_KEY";

        class PlayerRow
        {
            public string DeviceUniqueId, PlayerName = "", PlayerHeros = "", PlayerArmss = "", PlayerTasks = "";
            public int PlayerGD, PlayerCT, PlayerRank;
        }

        readonly Dictionary<string, PlayerRow> _players = new Dictionary<string, PlayerRow>();

        public static WebApplication Build(string url, GameServer server = null)
        {
            server = server ?? new GameServer();
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            var app = builder.Build();
            app.Urls.Add(url);
            app.MapPost("/Offine/GetPlayerData.ashx", (Func<HttpRequest, Task<string>>)(async r => server.GetPlayerData(await Body(r))));
            app.MapPost("/Offine/SetPlayerData.ashx", (Func<HttpRequest, Task<string>>)(async r => server.SetPlayerData(await Body(r))));
            app.MapPost("/Offine/SetLeaderboard.ashx", (Func<HttpRequest, Task<string>>)(async r => server.SetLeaderboard(await Body(r))));
            app.MapPost("/Offine/GetLeaderboard.ashx", (Func<HttpRequest, string>)(r => server.GetLeaderboard(r.Headers["DeviceUniqueId"].ToString())));
            return app;
        }

        static async Task<string> Body(HttpRequest r)
        {
            using (var reader = new StreamReader(r.Body, Encoding.UTF8))
                return await reader.ReadToEndAsync();
        }

        static string Md5(string s)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s)));
        }

        // Parses the body and checks its signature: MD5(DeviceUniqueId [+ PlayerRank] + Timestamp + key).
        JObject Signed(string body, bool withRank)
        {
            JObject json;
            try { json = JObject.Parse(body); } catch (Exception) { return null; }
            string id = (string)json["DeviceUniqueId"];
            if (string.IsNullOrEmpty(id)) return null;
            string sign = id + (withRank ? (string)json["PlayerRank"] : "") + (string)json["Timestamp"] + SignKey;
            return Md5(sign) == (string)json["SignatureVerify"] ? json : null;
        }

        static JObject Row(PlayerRow p, string result)
        {
            return new JObject
            {
                ["DeviceUniqueId"] = p.DeviceUniqueId, ["result"] = result, ["PlayerName"] = p.PlayerName,
                ["PlayerCT"] = p.PlayerCT, ["PlayerGD"] = p.PlayerGD, ["PlayerRank"] = p.PlayerRank,
                ["PlayerHeros"] = p.PlayerHeros, ["PlayerArmss"] = p.PlayerArmss, ["PlayerTasks"] = p.PlayerTasks,
            };
        }

        // Registers an unknown device with the data it sends ("success"); a known device gets its kept data back.
        public string GetPlayerData(string body)
        {
            JObject json = Signed(body, false);
            if (json == null) return "error";
            lock (_players)
            {
                string id = (string)json["DeviceUniqueId"];
                if (_players.TryGetValue(id, out PlayerRow known))
                    return new JArray(Row(known, "exist")).ToString(Newtonsoft.Json.Formatting.None);
                var p = new PlayerRow
                {
                    DeviceUniqueId = id, PlayerName = (string)json["PlayerName"] ?? "", PlayerGD = (int?)json["PlayerGD"] ?? 0,
                    PlayerCT = (int?)json["PlayerCT"] ?? 0, PlayerRank = (int?)json["PlayerRank"] ?? 0,
                    PlayerHeros = (string)json["PlayerHeros"] ?? "", PlayerArmss = (string)json["PlayerArmss"] ?? "",
                    PlayerTasks = (string)json["PlayerTasks"] ?? "",
                };
                _players[id] = p;
                return new JArray(Row(p, "success")).ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        // DataType 1 name, 2 gold, 3 diamonds, 4 heroes, 5 weapons, 6 tasks.
        public string SetPlayerData(string body)
        {
            JObject json = Signed(body, false);
            if (json == null) return "error";
            lock (_players)
            {
                if (!_players.TryGetValue((string)json["DeviceUniqueId"], out PlayerRow p)) return "errorDeviceUniqueId";
                switch ((int?)json["DataType"] ?? 0)
                {
                    case 1: p.PlayerName = (string)json["PlayerName"] ?? p.PlayerName; break;
                    case 2: p.PlayerGD = (int?)json["PlayerGD"] ?? p.PlayerGD; break;
                    case 3: p.PlayerCT = (int?)json["PlayerCT"] ?? p.PlayerCT; break;
                    case 4: p.PlayerHeros = (string)json["PlayerHeros"] ?? p.PlayerHeros; break;
                    case 5: p.PlayerArmss = (string)json["PlayerArmss"] ?? p.PlayerArmss; break;
                    case 6: p.PlayerTasks = (string)json["PlayerTasks"] ?? p.PlayerTasks; break;
                    default: return "error";
                }
                return "success";
            }
        }

        public string SetLeaderboard(string body)
        {
            JObject json = Signed(body, true);
            if (json == null) return "error";
            lock (_players)
            {
                if (!_players.TryGetValue((string)json["DeviceUniqueId"], out PlayerRow p)) return "errorDeviceUniqueId";
                p.PlayerRank = (int?)json["PlayerRank"] ?? p.PlayerRank;
                return "success";
            }
        }

        // Every registered player, best rank first, numbered from 1.
        public string GetLeaderboard(string deviceId)
        {
            lock (_players)
            {
                if (string.IsNullOrEmpty(deviceId) || !_players.ContainsKey(deviceId)) return "errorDeviceUniqueId";
                var rows = new JArray();
                int rankId = 1;
                foreach (PlayerRow p in _players.Values.OrderByDescending(p => p.PlayerRank).ThenBy(p => p.PlayerName, StringComparer.Ordinal))
                {
                    rows.Add(new JObject { ["DeviceUniqueId"] = p.DeviceUniqueId, ["RankId"] = rankId++, ["PlayerName"] = p.PlayerName, ["PlayerRank"] = p.PlayerRank });
                }
                return rows.ToString(Newtonsoft.Json.Formatting.None);
            }
        }
    }
}
