/*
 * Times a pooled hit object and returns it to WeaponPool through RecycleHitGO for its selfType.
 * Born arms the countdown in Update; DestorySelf recycles immediately when s <= 0 and otherwise
 * overwrites the remaining time. Only the timed path runs the callback set by SetDelegate. Both
 * recycle paths reset the timer to 360000, so a reused object starts with the long default.
 */
using System;
using System.Collections;
using UnityEngine;

//为技能特效提供的计时器脚本
public class HitPoolTick : MonoBehaviour
{
    public HitPoolType selfType;    //当前对象池的类型

    private bool isliving;  //是否处于存活

    //对象池里计时器，到一定时间会自动归还
    private float destroyTime = 360000;

    public void DestorySelf(float s = 0)
    {
        if (s <= 0)
        {
            isliving = false;
            destroyTime = 360000;
            WeaponPool.instance.RecycleHitGO(selfType, transform);
        }
        else
        {
            destroyTime = s;
        }
    }

    public void Born()
    {
        isliving = true;
    }

    Action destroyAction;
    public void SetDelegate(Action a)
    {
        destroyAction = a;
    }

    void Update()
    {
        if (isliving)
        {
            destroyTime -= Time.deltaTime;
            if (destroyTime < 0)
            {
                if (destroyAction != null)
                {
                    destroyAction();
                }
                destroyAction = null;
                isliving = false;
                destroyTime = 360000;
                WeaponPool.instance.RecycleHitGO(selfType, transform);
            }
        }
    }

    #region 公共方法

    /// <summary>
    /// 延迟脱离父节点
    /// </summary>
    /// <param name="t"></param>
    /// <param name="newP"></param>
    public void OutParentRootDelay(float t, Transform newP)
    {
        // The object is reparented after the given seconds only if it stays enabled, because
        // OnDisable stops every running coroutine on it.
        StartCoroutine(delayOut(t, newP));
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator delayOut(float times, Transform newParent)
    {
        yield return new WaitForSeconds(times);
        transform.SetParent(newParent);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    void OnEnable()
    {
        // Each time the object is enabled, an inactive first child is switched back on; other
        // children are left as they are.
        if (transform.childCount > 0)
        {
            Transform t = transform.GetChild(0);
            if (t != null && !t.gameObject.activeSelf)
            {
                t.gameObject.SetActive(true);
            }
        }
    }

    #endregion
}
