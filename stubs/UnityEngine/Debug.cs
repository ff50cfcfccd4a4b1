// Stand-in for UnityEngine.Debug (the engine is not available here): log lines go to the console, one line each
// ("[Log] msg"); lines drawn for the scene view have no view to go to.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object _lock = new object();

        static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (_lock)
            {
                Console.Out.WriteLine("[" + kind + "] " + text.Replace("\r", "").Replace("\n", " | "));
            }
        }

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }

        // The exception and the place it was thrown.
        public static void LogException(Exception exception)
        {
            string trace = exception.StackTrace ?? string.Empty;
            int end = trace.IndexOf('\n');
            Write("Exception", exception.GetType().Name + ": " + exception.Message + " " + (end < 0 ? trace : trace.Substring(0, end)).Trim());
        }

        // The scene view's debug lines: nothing is drawn here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }
}
