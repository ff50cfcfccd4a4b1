using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using GameServerStandIn;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start (host/) as its own process, as the README's start command does: typed commands in, what it
// prints out; its data folder and device id are the test's. The server stand-in runs in the test.
public sealed class HostRun : IDisposable
{
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "hostrun-" + Guid.NewGuid().ToString("N"));
    public string DeviceId = "device-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    public readonly GameServer Server = new GameServer();
    readonly WebApplication _app;
    public readonly string ServerAddress;

    public HostRun()
    {
        _app = GameServer.Build("http://127.0.0.1:0", Server);
        _app.StartAsync().GetAwaiter().GetResult();
        ServerAddress = new Uri(_app.Urls.First()).Authority;
    }

    // Runs the host once with these commands (one a line); answers everything it printed.
    public string Run(params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", $"exec \"{Path.Combine(AppContext.BaseDirectory, "GameHost.dll")}\" --data \"{DataDir}\" --device {DeviceId} --server {ServerAddress}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        using (Process p = Process.Start(info))
        {
            Task<string> output = p.StandardOutput.ReadToEndAsync();
            Task<string> error = p.StandardError.ReadToEndAsync();
            foreach (string c in commands) p.StandardInput.WriteLine(c);
            p.StandardInput.WriteLine("quit");
            p.StandardInput.Close();
            Assert.True(p.WaitForExit(120000), "the host did not quit");
            return output.Result + error.Result;
        }
    }

    // A saved PlayerPrefs value of the data folder, as text.
    public string Pref(string key)
    {
        var prefs = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(DataDir, "PlayerPrefs.json")));
        return prefs[key]?.ToString();
    }

    // The test's own setup: PlayerPrefs values written into the data folder before the next start.
    public void SetPrefs(Newtonsoft.Json.Linq.JObject values)
    {
        string file = Path.Combine(DataDir, "PlayerPrefs.json");
        var prefs = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(file));
        prefs.Merge(values);
        File.WriteAllText(file, prefs.ToString());
    }

    // A request body as a device signs it for the server: MD5(DeviceUniqueId [+ PlayerRank] + Timestamp + key).
    public string Signed(Newtonsoft.Json.Linq.JObject body, bool withRank = false)
    {
        body["Timestamp"] = "20261214120000000";
        string sign = (string)body["DeviceUniqueId"] + (withRank ? (string)body["PlayerRank"] : "") + (string)body["Timestamp"] + Server.SignKey;
        body["SignatureVerify"] = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(sign)));
        return body.ToString();
    }

    public void Dispose()
    {
        _app.StopAsync().GetAwaiter().GetResult();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
