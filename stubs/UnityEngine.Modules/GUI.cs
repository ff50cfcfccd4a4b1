// Stand-in for the engine's immediate-mode GUI (GUI, GUILayout, GUIStyle) and Gizmos (the engine is not
// available here). The stand-in never calls OnGUI or OnDrawGizmos and draws nothing: a control keeps the value
// it is given and a button is never pressed.
namespace UnityEngine
{
    [System.Serializable]
    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static string TextField(Rect position, string text)
        {
            return text;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return value;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text, GUIStyle style)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
