/*
 * Skill component for a fighter that adds rules on top of the inherited handlers. Before casting
 * it checks cooldown, then applies the skill's start buffs to the caster, reports rune-skill use
 * to the game mode's task counter and fires passive checks. Passives react to CheckPassive
 * broadcasts on the game-mode notifier. Each passive whose trigger type matches re-initializes its
 * condition with the broadcast parameters. If the condition passes, the passive is sent to all
 * clients as RPC_UsePassiveSkill; otherwise it is cancelled. The cancel and refresh handlers
 * remove start buffs by an id built from skill id and effect type, and can restart cooldowns.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;

public class SkillComponent_Normal : SkillComponent_Normal_Third
{
    /// <summary>
    /// Set only when UseSkill casts a SkillEntity.
    /// </summary>
    private SkillTarget _curSkillTarget;
    public SkillTarget CurSkillTarget
    {
        get { return _curSkillTarget; }
    }

    /// <summary>
    /// A subset of _passiveSkills: those whose numeric id lies strictly between 101000 and 200000.
    /// </summary>
    protected List<SkillEntity_Passive> _subSkillPassive = new List<SkillEntity_Passive>();
    public List<SkillEntity_Passive> SubSkillPassive
    {
        get { return _subSkillPassive; }
    }

    /// <summary>
    /// Registers the passive and cooldown handlers in addition to the base skill handlers, and the
    /// passive check on the game mode. Clear must release the same four.
    /// </summary>
    public override void Init(CharacterBaseCtrl ctrl, string[] skillIds)
    {
        base.Init(ctrl, skillIds);
        ctrl.Notify.add<string, float>((ushort)FightMsg.RefreshCd, RefreshCd);
        ctrl.Notify.add<SkillTrigger.ConditionType, bool>((ushort)FightMsg.CancelPassive, CancelPassive);
        ctrl.Notify.add<SkillEffectType, bool>((ushort)FightMsg.CancelPassiveByBuffType, CancelPassiveByBuffType);
        GameModeManager.Instance.GameMode.Notify.add<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, CheckPassive);
    }
    /// <summary>
    /// The order of steps is: cooldown check, step and current id, cooldown start, start buffs,
    /// task report and passive broadcasts, the cast itself, and finally CheckStep.
    /// </summary>
    protected override void UseSkill(string skillId, SkillTarget skillTarget, int skillStep)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);

        if (tmpSkillItem.IsInCD())
        {
            return;
        }
        if (tmpSkillItem is SkillEntity)
        {
            _curUseSkillId = tmpSkillItem.RuneskillData.SkillId;
            (tmpSkillItem as SkillEntity).SetSkillStep(skillStep);
        }
        tmpSkillItem.GoToCD();      //进入CD
        // Using the entity at index 1 of Skills also broadcasts UseMoveSkill on the caster's
        // notifier.
        if (tmpSkillItem == Skills[1])
        {
            _ctrl.Notify.broadcast<bool>((ushort)FightMsg.UseMoveSkill, true);
        }
        if (tmpSkillItem is SkillEntity)
        {
            if (tmpSkillItem.RuneskillData.StartBuffList != null && tmpSkillItem.RuneskillData.StartBuffList.Length > 0)
            {
                for (int i = 0, imax = tmpSkillItem.RuneskillData.StartBuffList.Length; i < imax; i++)
                {
                    // Stamps the caster's OwnerID as shooter on each start buff before the self
                    // check. This writes into RuneskillData's array; only the list passed on is
                    // new.
                    tmpSkillItem.RuneskillData.StartBuffList[i].shoterID = _ctrl.OwnerID;
                }
                _ctrl.SkillEffectSelfCheck(new List<SkillEffect>(tmpSkillItem.RuneskillData.StartBuffList));
            }
            //符文技能完成任务
            FightTaskInfoBase taskInfo = new FightTaskInfoBase(TaskType.UseRuneSkillOneGame, tmpSkillItem.RuneskillData.ElementData.Type, 10);
            // Reports the cast to the game mode's fight-task counter, using the skill's element
            // type.
            GameModeManager.Instance.GameMode.Notify.broadcast<FightTaskInfoBase>((ushort)ModeMsg.CalculateFightTask, taskInfo);
            _curSkillTarget = skillTarget;
            // Ball-type rune skills also fire a UseSkillBall passive check before the generic
            // UseSkill and UseSkillCount checks. Each check uses zero positions and the caster's
            // id.
            if (tmpSkillItem.RuneskillData.SkillType == RuneSkillType.Ball)
            {
                GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.UseSkillBall, new PassiveItemParam(null, new SkillTarget(Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Self), "0", _ctrl.OwnerID));
            }
            //使用技能时联动被动
            GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.UseSkill, new PassiveItemParam(null, new SkillTarget(Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Self), "0", _ctrl.OwnerID));
           //攻击时联动被动
            GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.UseSkillCount, new PassiveItemParam(new string[] { "1" }, new SkillTarget(Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Enemy), "0", _ctrl.OwnerID));
        }
        tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
        if (tmpSkillItem is SkillEntity)
        {
            (tmpSkillItem as SkillEntity).CheckStep();
        }
    }

    /// <summary>
    /// True passives go through the cooldown check and start buffs before casting. An active
    /// SkillEntity reached this way is cast as step 1 and reset to step 0, without any cooldown
    /// check.
    /// </summary>
    protected override void UsePassiveSkill(string skillId, SkillTarget skillTarget)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);
        if (tmpSkillItem is SkillEntity_Passive)
        {
            if (tmpSkillItem.IsInCD())
            {
                return;
            }
            tmpSkillItem.GoToCD();      //进入CD
            if (tmpSkillItem.RuneskillData.StartBuffList != null && tmpSkillItem.RuneskillData.StartBuffList.Length > 0)
            {
                for (int i = 0, imax = tmpSkillItem.RuneskillData.StartBuffList.Length; i < imax; i++)
                {
                    tmpSkillItem.RuneskillData.StartBuffList[i].shoterID = _ctrl.OwnerID;
                }
                _ctrl.SkillEffectSelfCheck(new List<SkillEffect>(tmpSkillItem.RuneskillData.StartBuffList));
            }
            tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
        }
        else if ((tmpSkillItem is SkillEntity))
        {
            (tmpSkillItem as SkillEntity).SetSkillStep(1);
            tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
            (tmpSkillItem as SkillEntity).SetSkillStep(0);
        }
    }

    /// <summary>
    /// Handles only passives whose trigger type equals the broadcast type. Condition.Init receives
    /// this broadcast's ConditionParams before CheckCondition, so the same condition object is
    /// reconfigured on every broadcast.
    /// </summary>
    private void CheckPassive(SkillTrigger.ConditionType type, PassiveItemParam param)
    {
        int passiveCount = _passiveSkills.Count;
        for (int i = 0; i < passiveCount; i++)
        {
            SkillEntity_Passive p = _passiveSkills[i];
            if (p.ConfigItem.Type == type)
            {
                p.ConfigItem.Condition.Init(param.ConditionParams);
                if (p.ConfigItem.Condition.CheckCondition())
                {
                    SyncPassiveSkill(p, param);
                }
                else
                {
                    p.CancelSkill();
                }
            }
        }
    }

    /// <summary>
    /// The config's SkillTarget value decides the target id. Enemy-targeted passives use the
    /// broadcast target's id; all others use the param's SelfId. The RPC payload is skill id, start
    /// position, start euler, target id and target enum, in that order.
    /// </summary>
    private void SyncPassiveSkill(SkillEntity_Passive item, PassiveItemParam param)
    {
        SkillTargetEnum targetEnum = SkillTargetEnum.Enemy;
        targetEnum = (SkillTargetEnum)item.RuneskillData.RuneFxData.SkillTarget;

        object[] objs = new object[] { item.RuneskillData.SkillId, param.Target.StartPos, param.Target.StartEuler, targetEnum == SkillTargetEnum.Enemy ? param.Target.TargetId : param.SelfId, targetEnum };
        _ctrl.NetSync.SendRpcToServer("RPC_UsePassiveSkill", RpcTarget.All, objs);
    }

    /// <summary>
    /// For each passive of the given trigger type, removes one buff per start buff, with ids of the
    /// form skillId_effectTypeNumber. For example, skill 101234 with effect type 5 removes buff
    /// 101234_5. When goToCD is set, the passive's cooldown restarts even if no such buff was
    /// present.
    /// </summary>
    private void CancelPassive(SkillTrigger.ConditionType type, bool goToCD)
    {
        int passiveCount = _passiveSkills.Count;
        for (int i = 0; i < passiveCount; i++)
        {
            SkillEntity_Passive p = _passiveSkills[i];
            if (p.ConfigItem.Type == type)
            {
                for (int j = 0, jmax = p.RuneskillData.StartBuffList == null ? 0 : p.RuneskillData.StartBuffList.Length; j < jmax; j++)
                {
                    _ctrl.BuffManager.RemoveBuffById(p.RuneskillData.SkillId + "_" + (int)p.RuneskillData.StartBuffList[j].effectType);
                }
                if (goToCD)
                {
                    p.GoToCD();
                }
            }
        }
    }

    /// <summary>
    /// Affects only passives with at least one start buff of the given effect type. curStateFlag is
    /// reset for each passive, so goToCD restarts the cooldown of just those passives.
    /// </summary>
    private void CancelPassiveByBuffType(SkillEffectType type, bool goToCD)
    {
        int passiveCount = _passiveSkills.Count;
        bool curStateFlag = false;
        for (int i = 0; i < passiveCount; i++)
        {
            SkillEntity_Passive p = _passiveSkills[i];
            int startBuffLength = p.RuneskillData.StartBuffList == null ? 0 : p.RuneskillData.StartBuffList.Length;
            curStateFlag = false;
            for (int j = 0; j < startBuffLength; j++)
            {
                SkillEffect effectIndex = p.RuneskillData.StartBuffList[j];
                if (effectIndex.effectType == type)
                {
                    curStateFlag = true;
                    _ctrl.BuffManager.RemoveBuffById(p.RuneskillData.SkillId + "_" + (int)effectIndex.effectType);
                }
            }
            if (curStateFlag && goToCD)
            {
                p.GoToCD();
            }
        }
    }

    /// <summary>
    /// The selector string chooses the skills to refresh. "all" passes increaseCd to every active
    /// skill, "cur" only to the last skill cast through UseSkill, and "other" to every active skill
    /// except that one. Any other string does nothing.
    /// </summary>
    private void RefreshCd(string str, float increaseCd)
    {
        if (str.Equals("all"))
        {
            int count = _activeSkills.Count;
            for (int i = 0; i < count; i++)
            {
                _activeSkills[i].RefreshCd(increaseCd);
            }
        }
        else if (str.Equals("cur"))
        {
            SkillEntity curSkill = GetSkillItemBySkillId(_curUseSkillId) as SkillEntity;
            if (curSkill != null)
            {
                curSkill.RefreshCd(increaseCd);
            }
        }
        else if (str.Equals("other"))
        {
            int count = _activeSkills.Count;
            for (int i = 0; i < count; i++)
            {
                SkillEntity item = _activeSkills[i];
                if (item.RuneskillData.SkillId != _curUseSkillId)
                {
                    item.RefreshCd(increaseCd);
                }
            }
        }
    }

    /// <summary>
    /// Adds the passive to _passiveSkills and _skills, and also to _subSkillPassive when its id is
    /// strictly between 101000 and 200000. A Reborn-type passive is synced to all clients at once,
    /// targeting the caster.
    /// </summary>
    public override void AddPassive(string subPassiveId)
    {
        SkillEntity_Passive subPassive = new SkillEntity_Passive();
        subPassive.Init(_ctrl, subPassiveId);
        _passiveSkills.Add(subPassive);
        _skills.Add(subPassive);
        int subPassiveIntID = int.Parse(subPassiveId);
        if (subPassiveIntID > 101000 && subPassiveIntID < 200000)
        {
            _subSkillPassive.Add(subPassive);
        }
        if (subPassive != null)
        {
            if (subPassive.ConfigItem.Type == SkillTrigger.ConditionType.Reborn)
            {
                SyncPassiveSkill(subPassive, new PassiveItemParam(null, new SkillTarget(Vector3.zero, Vector3.zero, _ctrl.OwnerID, SkillTargetEnum.Self), "0", _ctrl.OwnerID));
            }
        }
    }

    /// <summary>
    /// Removes the passive from all three lists. For an unknown id, the lookup gives null and
    /// nothing is found to remove.
    /// </summary>
    public override void RemovePassive(string subPassiveId)
    {
        SkillEntity_Passive tmpSkillItem = GetSkillItemBySkillId(subPassiveId) as SkillEntity_Passive;
        _skills.Remove(tmpSkillItem);
        _passiveSkills.Remove(tmpSkillItem);
        _subSkillPassive.Remove(tmpSkillItem);
    }

    /// <summary>
    /// Runs base Clear first, which releases the base handlers and clears the entities. Then it
    /// releases the four handlers added in Init.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _ctrl.Notify.release<string, float>((ushort)FightMsg.RefreshCd, RefreshCd);
        _ctrl.Notify.release<SkillTrigger.ConditionType, bool>((ushort)FightMsg.CancelPassive, CancelPassive);
        _ctrl.Notify.release<SkillEffectType, bool>((ushort)FightMsg.CancelPassiveByBuffType, CancelPassiveByBuffType);
        GameModeManager.Instance.GameMode.Notify.release<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, CheckPassive);
    }
}
