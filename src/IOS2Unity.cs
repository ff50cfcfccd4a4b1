using UnityEngine;

/// <summary>
/// 负责IOS插件之间的入口
/// </summary>
public class IOS2Unity : MonoBehaviour
{

    void Start()
    {
        if (Android2Unity.InIPhone)
        {
        }
    }

    void UnityToIosVoid()
    {
    }

    /// <summary>
    /// ios接口处理,回调
    /// </summary>
    /// <param name="s">S.</param>
    void IOStoUnity(string s)
    {
        // Log output is the only thing this callback does with the message.
        DebugGame.Log("[iOS]：" + s, DebugColor.Null);
    }
}
