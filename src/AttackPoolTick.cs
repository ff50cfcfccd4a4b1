/*
 * Keeps a pooled attack object alive for a countdown and then hands it back to WeaponPool under
 * its selfType. Born arms the countdown, DestorySelf either recycles at once or overwrites the
 * remaining time, and Update recycles once the time drops below zero; both recycle paths run the
 * stored destroy callback once and clear it first.
 */
using System;
using UnityEngine;

//为技能特效提供的计时器脚本
public class AttackPoolTick : MonoBehaviour
{
    public AttackPoolType selfType;    //当前对象池的类型

    private bool isliving;  //是否处于存活

    private Action delegateOnDestroy;

    //对象池里计时器，到一定时间会自动归还
    private float destroyTime = 360000;

    public void DestorySelf(float s = 0)
    {
        if (s <= 0)
        {
            if (delegateOnDestroy != null)
            {
                delegateOnDestroy();
                delegateOnDestroy = null;
            }
            isliving = false;
            WeaponPool.instance.RecycleAttackGO(selfType, transform);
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

    private void Update()
    {
        if (isliving)
        {
            destroyTime -= Time.deltaTime;
            if (destroyTime < 0)
            {
                if (delegateOnDestroy != null)
                {
                    delegateOnDestroy();
                    delegateOnDestroy = null;
                }
                isliving = false;
                WeaponPool.instance.RecycleAttackGO(selfType, transform);
            }
        }
    }

    void OnEnable()
    {
        if (transform.childCount > 0)
        {
            Transform t = transform.GetChild(0);
            if (t != null && !t.gameObject.activeSelf)
            {
                t.gameObject.SetActive(true);
            }
        }
    }

    public void SetDelegateOnDestroy(Action a)
    {
        delegateOnDestroy = a;
    }
}
