// Stand-in for UnityEngine.Application, SystemInfo, Screen and their enums (the engine is not available here):
// the phone the game runs on, as the start (Engine) sets it up.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
        public static string dataPath { get { return Engine.DataPath; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            Engine.RequestQuit();
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Engine.DeviceId; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // The phone's screen: a fixed landscape size.
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
