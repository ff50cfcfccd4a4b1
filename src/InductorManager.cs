/*
 * Steers an AI player around walls. BeginMoveSearch arms it for a PlayerCtrl; while it is armed,
 * entering a Wall or BoundWall trigger probes right and left with raycasts and stores a direction
 * code in tempDirType. inSmartMove stays true until every overlapping wall has been exited, and
 * EndMoveSearch disarms it and resets the counters. FinalSkillRange separately scales a skill's
 * range by how many copies of it the player holds.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// AI智能检测墙体碰撞组件控制类
/// </summary>
public class InductorManager : MonoBehaviour
{
    public Transform playerPoint_T;
    public Transform flashDistancePoint_T;
    public Transform flashTargetPoint_T;
    public Transform AiPointRight_T;
    public Transform AiPointLeft_T;
    public SphereCollider AiCollider;

    private bool moveSmart = false;
    [HideInInspector]
    public bool inSmartMove = false;
    [HideInInspector]
    public PlayerCtrl playerCtrl;

    /// <summary>
    /// Counts the wall triggers currently overlapped, so the direction chosen on first contact
    /// holds until the last wall is left.
    /// </summary>
    private int triggerWallCount = 0;

    /// <summary>
    /// 0 means none chosen, 1 right, 2 left and 3 back, as set in OnTriggerEnter.
    /// </summary>
    private int tempDirType = 0;

    private float lastPosCounter;


    private float smartAiDistance = 1f;

    private float randomMoveTimeCounter = 2f;
    void Start()
    {
        // The probe length equals the right point's distance from this object, so both raycasts
        // reach that far.
        smartAiDistance = Vector3.Distance(transform.position, AiPointRight_T.position);
    }

    public void BeginMoveSearch(PlayerCtrl pc)
    {
        pc.isAttack = false;
        moveSmart = true;
        inSmartMove = false;
        AiCollider.enabled = true;
        playerCtrl = pc;
        randomMoveTimeCounter = 0;
        triggerWallCount = 0;
        tempDirType = 0;
    }

    //技能指针范围随卡片等级变化
    private float FinalSkillRange(RefSkillInfo _refSkillInfo)
    {
        float returnValue = _refSkillInfo.skillRange;
        int skillLevel = 0;
        for (int i = 0; i < playerCtrl.ppData.passiveSkillIdList.Count; i++)
        {
            if (playerCtrl.ppData.passiveSkillIdList[i] == _refSkillInfo.skillId)
            {
                // The level is the number of times the skill id appears in the passive list, so
                // duplicate entries raise it.
                skillLevel++;
            }
        }

        if (skillLevel > 0 && _refSkillInfo.skillLevelUpDistance != null)
        {
            string[] split = _refSkillInfo.skillLevelUpDistance.Split('|');
            if (split.Length > 1)
            {
                DebugGame.Log("触发技能距离加成，加成比例为：" + split[skillLevel - 1], DebugColor.Yellow);
                // Entry level-1 is the multiplier: with "1.2|1.5", level 2 and range 500, 1.5 ×
                // 500 = 750, which is clamped to 600. The string needs at least as many entries as
                // the level.
                returnValue = Mathf.Clamp(float.Parse(split[skillLevel - 1]) * _refSkillInfo.skillRange, 0, 600f);
            }
        }

        return returnValue;
    }

    public void EndMoveSearch()
    {
        playerCtrl.isAttack = false;
        moveSmart = false;
        inSmartMove = false;
        triggerWallCount = 0;
        tempDirType = 0;
        randomMoveTimeCounter = 2f;
    }

    void OnTriggerEnter(Collider other)
    {
        if (moveSmart)
        {
            if (other.CompareTag("Wall") || other.CompareTag("BoundWall"))
            {
                triggerWallCount++;
                // Only the first wall contact picks a direction; later contacts just raise the
                // count, so the choice stays fixed.
                if (inSmartMove == false)
                {
                    List<int> dirCanList = new List<int>();
                    inSmartMove = true;
                    RaycastHit hit;
                    // The probes hit only the Wall layer, each up to smartAiDistance.
                    int layerMask = 1 << LayerMask.NameToLayer("Wall");
                    if (!Physics.Raycast(transform.position, AiPointRight_T.localPosition.normalized, out hit, smartAiDistance, layerMask))
                    {
                        dirCanList.Add(1);
                    }
                    if (!Physics.Raycast(transform.position, AiPointLeft_T.localPosition.normalized, out hit, smartAiDistance, layerMask))
                    {
                        dirCanList.Add(2);
                    }

                    switch (dirCanList.Count)
                    {
                        case 0://没有可移动方向，应该向后
                            tempDirType = 3;
                            break;
                        case 1://一个可移动方向
                            tempDirType = dirCanList[0];
                            break;
                        case 2://两个可移动方向，随机
                            // Random.Range with int bounds excludes the maximum, so index 0 and
                            // index 1 are equally likely.
                            int rdIndex = UnityEngine.Random.Range(0, dirCanList.Count);
                            tempDirType = dirCanList[rdIndex];
                            break;
                        default:
                            DebugGame.LogError("随机方向不正常，请检查");
                            break;
                    }
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (moveSmart)
        {
            if (other.CompareTag("Wall") || other.CompareTag("BoundWall"))
            {
                triggerWallCount--;
                // Clamping at zero and clearing inSmartMove lets the next wall contact choose
                // afresh; tempDirType keeps its last value.
                if (triggerWallCount <= 0)
                {
                    triggerWallCount = 0;
                    inSmartMove = false;
                }
            }
        }
    }
}
