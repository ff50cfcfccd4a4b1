/*
 * Times a pooled weapon object and returns it to WeaponPool via RecycleGO. Born arms the countdown
 * in Update, and DestorySelf recycles at once when s <= 0 or sets the remaining time. On expiry
 * the destroy callback runs once; then either a one-time extra delay from delayDestroyTime is
 * granted, or the linked SkillSystem reports DestroyBullet and the object is recycled. OnDisable
 * clears the callback and the delay, so a reused object starts without them.
 */
using System;
using UnityEngine;

//对象池计时器脚本
public class PoolTick : MonoBehaviour
{
    public WeaponPoolType selfType;    //当前对象池的类型

    private bool isliving;  //是否处于存活

    /// <summary>
    /// Linked via SetSelfBS; its fromPC is set to null on recycle, so the skill no longer points at
    /// its previous owner.
    /// </summary>
    private SkillSystem selfBS; //记录实例化出去的技能对应的行为脚本，判断和服务器的延迟同步

    private Action delegateOnDestroy; //销毁时调用的委托

    /// <summary>
    /// Extra seconds granted once on expiry. For example, a timer at -0.01 with 1.5 added keeps
    /// counting from 1.49.
    /// </summary>
    public float delayDestroyTime = 0;//要延迟销毁的时间

    //对象池里计时器，到一定时间会自动归还
    private float destroyTime = 360000;

    public void DestorySelf(float s = 0)
    {
        // The manual path skips both the destroy callback and DestroyBullet and only detaches
        // selfBS.
        if (s <= 0)
        {
            if (selfBS != null)
            {
                selfBS.fromPC = null;
                selfBS = null;
            }

            isliving = false;
            destroyTime = 360000;
            WeaponPool.instance.RecycleGO(selfType, transform);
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

    public void SetSelfBS(SkillSystem bs)
    {
        selfBS = bs;
    }

    public void SetDelegate(Action a)
    {
        delegateOnDestroy = a;
    }

    void Update()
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

                if (delayDestroyTime > 0)
                {
                    // Adding to the negative remainder keeps this frame's overshoot. Zeroing
                    // delayDestroyTime makes the extra time a one-time step. The object then
                    // lingers under the local player's effectStay_T with its SkillSystem disabled.
                    destroyTime = destroyTime + delayDestroyTime;
                    delayDestroyTime = 0;
                    transform.SetParent(PlayerCtrl.LocalPlayerInstance.effectStay_T);
                    if (selfBS != null)
                    {
                        selfBS.SetEnable(false);
                    }
                    else
                    {
                        DebugGame.LogError("设置延迟销毁的武器上没有SkillSystem，请检查！gameObject.name=" + gameObject.name);
                    }
                }
                else
                {
                    if (selfBS != null)
                    {
                        if (selfBS.fromPC != null)
                        {
                            // Reports the removal of this skill instance to its owner with the
                            // skill id and instance id.
                            selfBS.fromPC.DestroyBullet(selfBS.SSP.skillID, selfBS.SSP.instanceID);
                        }
                        else
                        {
                            DebugGame.Log("处理未做同步回收的技能");
                        }
                        selfBS.fromPC = null;
                        selfBS = null;
                    }
                    isliving = false;
                    destroyTime = 360000;
                    WeaponPool.instance.RecycleGO(selfType, transform);
                }
            }
        }
    }

    void OnDisable()
    {
        delegateOnDestroy = null;
        delayDestroyTime = 0;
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
}
