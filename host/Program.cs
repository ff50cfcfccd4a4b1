// The start: points the engine stand-in at the data folders, registers the scenes, loads scene 0 and runs the
// frame loop, reading typed commands (the stand-in of the touch screen and the phone) between frames.
//   dotnet run --project host -- [--data DIR] [--device ID] [--server HOST:PORT] [--leaderboard HOST:PORT]
// GAME_SERVER / GAME_LEADERBOARD in the environment set the two server addresses too.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
        string device = "device-0001";
        string server = Environment.GetEnvironmentVariable("GAME_SERVER");
        string leaderboard = Environment.GetEnvironmentVariable("GAME_LEADERBOARD");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--device": device = args[i + 1]; break;
                case "--server": server = args[i + 1]; break;
                case "--leaderboard": leaderboard = args[i + 1]; break;
            }
        }
        // The game server's address points at this machine unless an option or the environment names another.
        server = server ?? "127.0.0.1:9966";
        Start(data, device, server, leaderboard ?? server);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Execute(line);
            if (output.Length > 0) Console.Write(output);
        }
        return 0;
    }

    // Sets the engine up as the phone would run the game, and loads the first scene.
    public static void Start(string dataDir, string deviceId, string server, string leaderboard)
    {
        Engine.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        Engine.StreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Engine.DataPath = AppContext.BaseDirectory;
        Directory.CreateDirectory(dataDir);
        Engine.PersistentDataPath = dataDir;
        Engine.DeviceId = deviceId;
        Engine.Platform = RuntimePlatform.Android;
        Engine.Reset();
        if (!string.IsNullOrEmpty(server)) MgrNewMain.ServerAddress = server;
        if (!string.IsNullOrEmpty(leaderboard)) WndNewRank.LeaderboardAddress = leaderboard;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // The frames a drag takes from its first point to its second.
    const int DragFrames = 5;

    // Runs one typed command, then a frame; answers what the command prints.
    public static string Execute(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        StringBuilder sb = new StringBuilder();
        switch (parts[0])
        {
            case "click":
                GameObject target = Find(parts, sb);
                if (target != null)
                {
                    PointerEventData pointer = new PointerEventData(EventSystem.current);
                    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerDownHandler);
                    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerUpHandler);
                    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerClickHandler);
                }
                break;
            case "type":
                GameObject field = Find(parts, sb);
                InputField input = field != null ? field.GetComponent<InputField>() : null;
                if (input != null)
                {
                    input.text = parts.Length > 2 ? parts[2] : "";
                    input.onEndEdit.Invoke(input.text);
                }
                else if (field != null) sb.AppendLine("no input field at " + parts[1]);
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
                break;
            case "drag":
                // Press at the first point, move to the second over a few frames, release in the frame after.
                float[] xy = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1)
                    .Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                for (int i = 0; i <= DragFrames; i++)
                {
                    Engine.SetPointer(new Vector3(xy[0] + (xy[2] - xy[0]) * i / DragFrames, xy[1] + (xy[3] - xy[1]) * i / DragFrames, 0), true);
                    Engine.Frame();
                }
                Engine.SetPointer(new Vector3(xy[2], xy[3], 0), false);
                break;
            case "net":
                Engine.Reachability = parts.Length > 1 && parts[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "wait":
                Wait(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "show":
                Show(sb);
                break;
            case "quit":
                Application.Quit();
                return "";
            default:
                sb.AppendLine("commands: click PATH (NAME#N: the N-th child of that name) | type PATH TEXT | key NAME | drag X1 Y1 X2 Y2 | net on|off | wait SECONDS | show | quit");
                return sb.ToString();
        }
        Engine.Frame();
        return sb.ToString();
    }

    // Game time moves by the frame step; the frames are paced in real time too, as on the phone, since the
    // game's TimerSystem counts wall-clock milliseconds.
    static void Wait(float seconds)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        float end = Time.time + seconds;
        while (Time.time < end && !Engine.QuitRequested)
        {
            Engine.Frame();
            int ahead = (int)((Time.time - end + seconds) * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) System.Threading.Thread.Sleep(ahead);
        }
    }

    static GameObject Find(string[] parts, StringBuilder sb)
    {
        GameObject go = parts.Length > 1 ? FindPath(parts[1]) : null;
        if (go == null) sb.AppendLine("no active object at " + (parts.Length > 1 ? parts[1] : "(none)"));
        return go;
    }

    // A path as `show` prints it: "name#N" is the N-th active child of that name (rows cloned from one template).
    static GameObject FindPath(string path)
    {
        int hash = path.IndexOf('#');
        if (hash < 0) return GameObject.Find(path);
        int cut = path.LastIndexOf('/', hash);
        GameObject go = cut < 0 ? null : GameObject.Find(path.Substring(0, cut));
        foreach (string part in path.Substring(cut + 1).Split('/'))
        {
            if (go == null) return null;
            string[] nameIndex = part.Split('#');
            int n = nameIndex.Length > 1 ? int.Parse(nameIndex[1]) : 1;
            Transform found = null;
            for (int i = 0; i < go.transform.childCount && found == null; i++)
            {
                Transform c = go.transform.GetChild(i);
                if (c.name == nameIndex[0] && c.gameObject.activeSelf && --n == 0) found = c;
            }
            go = found != null ? found.gameObject : null;
        }
        return go != null && go.activeInHierarchy ? go : null;
    }

    static string PathOf(Transform t)
    {
        string path = Named(t);
        for (Transform p = t.parent; p != null; p = p.parent) path = Named(p) + "/" + path;
        return path;
    }

    // The second and later active children of one name are told apart as "name#2", "name#3", ...
    static string Named(Transform t)
    {
        int n = 1;
        for (int i = 0; t.parent != null && t.parent.GetChild(i) != t; i++)
            if (t.parent.GetChild(i).name == t.name && t.parent.GetChild(i).gameObject.activeSelf) n++;
        return n > 1 ? t.name + "#" + n : t.name;
    }

    // The active objects that a player reads, hears or touches: texts, input fields, buttons, toggles, the sounds
    // playing and the lobby's hero models with their turn about the vertical axis.
    static void Show(StringBuilder sb)
    {
        var rows = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => PathOf(t.transform) + " = \"" + t.text + "\"")
            .Concat(UnityEngine.Object.FindObjectsOfType<InputField>().Select(f => PathOf(f.transform) + " [input \"" + f.text + "\"]"))
            .Concat(UnityEngine.Object.FindObjectsOfType<EventTriggerListener>().Where(l => l.onClick != null).Select(l => PathOf(l.transform) + " [button]"))
            .Concat(UnityEngine.Object.FindObjectsOfType<Button>().Select(b => PathOf(b.transform) + " [button]"))
            .Concat(UnityEngine.Object.FindObjectsOfType<Toggle>().Select(t => PathOf(t.transform) + " [toggle " + (t.isOn ? "on" : "off") + "]"))
            .Concat(UnityEngine.Object.FindObjectsOfType<ModelMono>().Select(m => PathOf(m.transform) + " [model turned " + Mathf.RoundToInt(m.playerAni.transform.eulerAngles.y) % 360 + "]"))
            .Concat(UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => PathOf(a.transform) + " [playing " + a.clip.name + "]"))
            .Distinct().OrderBy(r => r, StringComparer.Ordinal);
        foreach (string row in rows) sb.AppendLine(row);
    }
}
