/*
 * Keeps a hit dummy's hit count: a hit sends the next count to every client by RPC, and each
 * client stores that count and plays the hit animation.
 */
using UnityEngine;
using Photon.Pun;

/// <summary>
/// 受击木桩（tag "NPC"）：房主端的技能击中后，把累计受击次数经 RPC_SceneItemCapture 发给所有客户端显示。
/// </summary>
public class SceneItem_HitBox : SceneItemSystemBase
{
    /// <summary> 累计受击次数 </summary>
    public int hitCount;

    /// <summary>
    /// 被击中（只在房主端调用）
    /// </summary>
    public void OnHit(string attackerOwnerId)
    {
        // Sends hitCount + 1 but leaves hitCount alone; the count changes only in OnHitShow.
        GameMaster.instance.photonView.RPC(GameMaster.Method_RPC_SceneItemCapture, RpcTarget.All, sceneItemData.SceneItemKey, (int)SceneItemEvent.Action, attackerOwnerId, hitCount + 1);
    }

    /// <summary>
    /// 所有客户端：同步受击次数并播放受击动画
    /// </summary>
    public void OnHitShow(int customValue)
    {
        hitCount = customValue;
        if (sceneItemAni != null)
        {
            sceneItemAni.SetTrigger("Hit");
        }
    }

    public override void SceneItemClose()
    {
        sceneItemReady = false;
    }
}
