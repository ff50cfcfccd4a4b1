/*
 * A growing trigger sphere that finds the first enemy player for a TraceSystem's homing
 * projectile, then hands that player over and shuts itself off.
 */
using UnityEngine;
using DG.Tweening;

public class TraceComponent : MonoBehaviour
{
    private bool needTrace;
    private TraceSystem targetTS;
    private PlayerCtrl fromPC;

    private Tweener myTweener;

    public void BeginTrace(TraceSystem ts, PlayerCtrl pc)
    {
        fromPC = pc;
        transform.localScale = Vector3.zero;
        targetTS = ts;
        needTrace = true;
        // Grows from zero to 20 times scale over one second, widening the search radius.
        myTweener = transform.DOScale(Vector3.one * 20, 1);
    }
    void OnTriggerEnter(Collider other)
    {
        if (!needTrace)
        {
            return;
        }

        if (other.gameObject != null && other.CompareTag("Player"))
        {
            var pc_Cache = other.gameObject.GetComponent<PlayerCtrl>();
            // Only the shooter's own client acts, and only on a player of another side.
            if (pc_Cache != null && fromPC.photonView.IsMine &&(fromPC.SideID != pc_Cache.SideID))
            {
                DebugGame.Log("找到玩家");
                // Cleared first so that later overlaps are ignored.
                needTrace = false;
                if (myTweener != null && myTweener.IsPlaying())
                {
                    myTweener.Kill();
                }
                //退出范围自动消失
                transform.GetComponent<SphereCollider>().enabled = false;
                transform.localScale = Vector3.zero;
                targetTS.BeginFollowPlayer(pc_Cache);
            }
        }
    }
}
