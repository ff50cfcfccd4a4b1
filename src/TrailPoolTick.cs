/*
 * Times a pooled trail effect, can make it follow a target transform, and returns it to WeaponPool
 * with RecycleTrailGO. Born arms the countdown in Update, and DestorySelf either recycles now or
 * sets the remaining time, optionally attaching a target first. SetTrailRenderTime and
 * SetTrailTimeEnd write the time of every child TrailRenderer, fetching the renderers once and
 * then reusing the cached array.
 */
using System;
using UnityEngine;

/// <summary>
/// 拖尾池计时器
/// </summary>
public class TrailPoolTick : MonoBehaviour
{
    public TrailPoolType selfType;    //当前对象池的类型

    private bool isliving;  //是否处于存活

    private Action destroyAction;//销毁需要执行的代码

    private Transform traceTrans; //追踪对象，如果传进来则追踪

    /// <summary>
    /// An empty array means the renderers have not been fetched; the first call to either trail
    /// setter fills it from the children.
    /// </summary>
    private TrailRenderer[] trailRenderers = new TrailRenderer[0];

    private float trailStartTime;

    //对象池里计时器，到一定时间会自动归还
    private float destroyTime = 360000;

    /// <summary>
    /// 销毁此
    /// </summary>
    /// <param name="s"></param>
    public void DestorySelf(float s = 0, Transform traceT = null)
    {
        // A non-null traceT becomes the follow target, and the trail jumps to its position before
        // either branch. With s <= 0 the object is recycled immediately without running
        // destroyAction.
        if (traceT != null)
        {
            traceTrans = traceT;
            transform.position = traceTrans.position;
        }

        if (s <= 0)
        {
            isliving = false;
            WeaponPool.instance.RecycleTrailGO(selfType, transform);
        }
        else
        {
            destroyTime = s;
        }
    }


    /// <summary>
    /// 出生
    /// </summary>
    public void Born()
    {
        isliving = true;
    }

    /// <summary>
    /// 销毁回调
    /// </summary>
    /// <param name="a"></param>
    public void SetDelegate(Action a)
    {
        destroyAction = a;
    }


    /// <summary>
    /// 设置拖尾特效时间
    /// </summary>
    /// <param name="t"></param>
    public void SetTrailRenderTime(float t)
    {
        trailStartTime = Time.realtimeSinceStartup;
        if (trailRenderers.Length <= 0)
        {
            trailRenderers = GetComponentsInChildren<TrailRenderer>();
        }
        for (int i = 0; i < trailRenderers.Length; i++)
        {
            trailRenderers[i].time = t;
        }
    }

    /// <summary>
    /// 拖尾时间结束
    /// </summary>
    public void SetTrailTimeEnd(float endUseTime)
    {
        if (trailRenderers.Length <= 0)
        {
            trailRenderers = GetComponentsInChildren<TrailRenderer>();
        }
        for (int i = 0; i < trailRenderers.Length; i++)
        {
            trailRenderers[i].time = endUseTime;
        }
    }


    void Update()
    {
        if (isliving)
        {
            // The trail follows only while the target is itself active; while the target is
            // inactive the trail stays at its last position.
            if (traceTrans != null)
            {
                if (traceTrans.gameObject.activeSelf)
                    transform.position = traceTrans.position;
            }

            destroyTime -= Time.deltaTime;
            if (destroyTime < 0)
            {
                if (destroyAction != null)
                {
                    destroyAction();
                }
                // The callback is cleared after it runs, so a reused object does not fire it again
                // unless SetDelegate is called anew.
                destroyAction = null;
                isliving = false;
                WeaponPool.instance.RecycleTrailGO(selfType, transform);
            }
        }
    }
}
