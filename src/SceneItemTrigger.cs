/*
 * Applies damage and effects to players who touch a scene item's collider, in one of two modes.
 * OnceEnter resolves a single hit on entry, chosen by the owning item's name. Continue keeps a
 * per-player timer while the player stays inside and deals a hit each time the timer passes
 * continueFrameTime. Hits are applied only on the master client, and SetActiveTime opens the
 * collider for a short window after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public enum SI_TriggerType
{
    OnceEnter,
    Continue,
}

public class SceneItemTrigger : MonoBehaviour
{
    public SI_TriggerType si_TriggerType;

    public int damage = 10;
    /// <summary>
    /// triOwnerID is passed as the damage source. targetOwnerID is read by subclasses such as the
    /// thunder trigger to pick whom to follow.
    /// </summary>
    [HideInInspector] public string triOwnerID = "0";
    [HideInInspector] public string targetOwnerID = "0";

    public float continueFrameTime = 0.2f;
    /// <summary>
    /// Keyed by player OwnerID. An entry exists only while that player is inside a Continue
    /// trigger.
    /// </summary>
    private Dictionary<string, float> stayTime_Dict = new Dictionary<string, float>();

    public SceneItemSystemBase mySISBase;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null)
            {
                switch (si_TriggerType)
                {
                    case SI_TriggerType.OnceEnter:
                        if (PhotonNetwork.IsMasterClient)
                        {
                            // mySISBase must be set before a OnceEnter hit, because the damage
                            // type is chosen from its item name. Pooled strikes get it from the
                            // item that spawns them.
                            switch (mySISBase.sceneItemData.sceneItemName)
                            {
                                case SceneItemName.Dark:
                                    pc.OnDamage(damage, triOwnerID);
                                    break;
                                case SceneItemName.Ice:
                                    //给玩家一个冰冻 技能Id 80003
                                    pc.OnDamage(damage, triOwnerID);

                                    // Ice also adds a 1.2-second freeze buff keyed as "80003_"
                                    // plus the effect type's number, then shows the hit effect at
                                    // this trigger's position on all clients.
                                    SkillEffect se = new SkillEffect();
                                    se.effectType = SkillEffectType.Freeze;
                                    se.effectTime = 1.2f;
                                    se.skillId = 80003 + "";

                                    string dic = se.ToJson().ToStringForJS();
                                    pc.Base_RPC_BuffAdd(RpcTarget.All, se.skillId + "_" + (int)se.effectType, dic);
                                    pc.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, transform.position, HitPoolType.SKILL_ID_80003, pc.OwnerID, -1);
                                    break;
                                case SceneItemName.FireInTheHole:
                                case SceneItemName.ThunderPunish:
                                    pc.OnDamage(damage, triOwnerID);
                                    break;
                                default:
                                    Debug.LogError("触发了未定义的陷阱请检查！" + mySISBase.sceneItemData.sceneItemName.ToString());
                                    break;
                            }
                        }
                        break;
                    case SI_TriggerType.Continue:
                        // Entry is recorded on every client so the timer starts at zero. A
                        // repeated enter for the same player keeps the existing time.
                        if (!stayTime_Dict.ContainsKey(pc.OwnerID))
                        {
                            stayTime_Dict.Add(pc.OwnerID, 0);
                        }
                        break;
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (si_TriggerType != SI_TriggerType.Continue)
            return;
        if (other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null && stayTime_Dict.ContainsKey(pc.OwnerID))
            {
                // Leftover time carries over. At about 0.0167 s per frame, the 0.2 s threshold is
                // crossed every 12 frames, so 10 damage lands about five times a second, applied
                // by the master only.
                stayTime_Dict[pc.OwnerID] += Time.deltaTime;
                if (stayTime_Dict[pc.OwnerID] >= continueFrameTime)
                {
                    stayTime_Dict[pc.OwnerID] -= continueFrameTime;
                    if (PhotonNetwork.IsMasterClient)
                    {
                        pc.OnDamage(damage, triOwnerID);
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (si_TriggerType != SI_TriggerType.Continue)
            return;
        if (other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null && stayTime_Dict.ContainsKey(pc.OwnerID))
            {
                // Removing the entry means a player who re-enters starts again from zero.
                stayTime_Dict.Remove(pc.OwnerID);
            }
        }
    }

    public void SetActiveTime(float start, float cont)
    {
        StartCoroutine(IE_Active(start, cont));
    }
    /// <summary>
    /// The collider is off for startTime seconds, on for continueTime, then off again. For example,
    /// (1, 0.1) opens a 0.1-second hit window one second after the call.
    /// </summary>
    IEnumerator IE_Active(float startTime, float continueTime)
    {
        SetColliderActive(false);
        yield return new WaitForSeconds(startTime);
        SetColliderActive(true);
        yield return new WaitForSeconds(continueTime);
        SetColliderActive(false);
    }
    public void SetColliderActive(bool isAct)
    {
        // Acts on the Collider found on this same GameObject.
        transform.GetComponent<Collider>().enabled = isAct;
    }

    /// <summary>
    /// Hook that does nothing here. The thunder trigger overrides it to schedule its strikes.
    /// </summary>
    public virtual void BaseAction()
    {

    }
}
