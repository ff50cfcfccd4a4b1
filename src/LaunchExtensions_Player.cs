/*
 * Extension methods on LaunchManager that record spawned player objects and clear them through its
 * IE_ClearObjs coroutine.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 玩家对象处理
/// </summary>
public static class LaunchExtensions_Player // 玩家对象
{
    public static void AddPlayerObj(this LaunchManager launch, GameObject go)
    {
        if (!launch.allPlayerObjs.Contains(go))
        {
            launch.allPlayerObjs.Add(go);
        }
    }

    public static void ClearPlayerObjs(this LaunchManager launch)
    {
        DebugGame.Log("删除玩家Obj " + launch.allPlayerObjs.Count, DebugColor.Null);
        // Stopping by name before restarting keeps a single clearing coroutine running, because a
        // coroutine started by string can only be stopped by its name.
        launch.StopCoroutine("IE_ClearObjs");
        launch.StartCoroutine("IE_ClearObjs");
    }
}
