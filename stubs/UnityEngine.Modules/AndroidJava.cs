// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject: the phone's Java side and its ad service
// (neither is available here). The activity `com.unity3d.player.UnityPlayer.currentActivity` answers the calls
// the game makes: the screen size, the device id, a log line, Quit; a rewarded video is always ready, and
// showing one plays nothing and reports completion and close back to the bridge object by SendMessage, as the
// Java side does. Any other call (share, notification, login, ...) is only logged and answers the default.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // The game object the Java side sends its callbacks to.
        internal const string BridgeObjectName = "Android2Unity";

        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (m_ClassName == "android.app.Activity")
            {
                switch (methodName)
                {
                    case "getDisplayRealHeightPixels":
                        return (T)(object)Screen.height;
                    case "getDisplayRealWidthPixels":
                        return (T)(object)Screen.width;
                    case "GetIMEI":
                        return (T)(object)Engine.DeviceId;
                    case "IsVideoReady":
                        return (T)(object)true;
                    case "AndroidLog":
                        Debug.Log(args.Length > 0 ? args[0] : string.Empty);
                        return default(T);
                    case "Quit":
                        Application.Quit();
                        return default(T);
                    case "LoadAD":
                        return default(T);
                    case "ShowAD":
                        GameObject bridge = GameObject.Find(BridgeObjectName);
                        if (bridge != null)
                        {
                            bridge.SendMessage("OnRewardVideoPlayCompleted", string.Empty);
                            bridge.SendMessage("OnRewardVideoClose", string.Empty);
                        }
                        return default(T);
                }
            }
            Debug.Log("[Java] " + m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }

        public T Get<T>(string fieldName)
        {
            Debug.Log("[Java] " + m_ClassName + "." + fieldName);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            }
            Debug.Log("[Java] " + m_ClassName + "." + fieldName);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
