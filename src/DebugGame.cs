/*
 * Wraps UnityEngine.Debug so that log and warning messages can carry a console rich-text color.
 * Paint asks ColorTag for a tag and leaves the message untouched when there is none. Errors and
 * drawn lines pass through without color.
 */
using UnityEngine;

/// <summary>
/// 调试输出：在 UnityEngine.Debug 上加一层颜色（控制台的富文本 color 标签），DebugColor.Null 不加标签。
/// </summary>
public static class DebugGame
{
    public static void Log(object msg, DebugColor color = DebugColor.Null)
    {
        Debug.Log(Paint(msg, color));
    }

    public static void LogWarning(object msg, DebugColor color = DebugColor.Null)
    {
        Debug.LogWarning(Paint(msg, color));
    }

    public static void LogError(object msg)
    {
        Debug.LogError(msg);
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        Debug.DrawLine(start, end, color, duration);
    }

    /// <summary>
    /// With no tag the message object itself is returned, so Debug formats it as usual. Otherwise
    /// concatenation turns msg into text: Red with 5 gives "&lt;color=red&gt;5&lt;/color&gt;".
    /// </summary>
    private static object Paint(object msg, DebugColor color)
    {
        string tag = ColorTag(color);
        if (tag == null)
        {
            return msg;
        }
        return "<color=" + tag + ">" + msg + "</color>";
    }

    private static string ColorTag(DebugColor color)
    {
        switch (color)
        {
            case DebugColor.Red: return "red";
            case DebugColor.White: return "white";
            case DebugColor.Blue: return "blue";
            case DebugColor.Green: return "green";
            case DebugColor.Yellow: return "yellow";
            case DebugColor.Cyan: return "cyan";
            case DebugColor.Gray: return "grey";
            case DebugColor.Purple: return "purple";
            case DebugColor.Custom_PurplePlus: return "#CC66FF";
            case DebugColor.Orange: return "orange";
            default: return null;
        }
    }
}
