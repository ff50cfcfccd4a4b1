/*
 * Skill component that registers the cast handlers and builds skill entities from id strings.
 * Eight-digit ids strictly between 10000000 and 20000000 become occupation skills. Other ids
 * longer than six characters become rune SkillEntity objects, and any remaining non-empty id other
 * than "0" goes through AddPassive. Casting here performs no cooldown check and builds an entity
 * on demand for an unknown id. A separate charge entity, initialized with an empty id, serves
 * UseChargeSkill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillComponent_Normal_Third : SkillComponentBase
{
    public override void Init(CharacterBaseCtrl ctrl, string[] skillIds)
    {
        base.Init(ctrl, skillIds);
        // SkillComponentBase never creates Dic, so it is created here.
        Dic = new Dictionary<string, Queue<SubSkillBase>>();
        ctrl.Notify.add<string, SkillTarget, int>((ushort)FightMsg.UseSkill, UseSkill);
        ctrl.Notify.add<SkillTarget>((ushort)FightMsg.UseChargeSkill, UseChargeSkill);
        ctrl.Notify.add<string, SkillTarget>((ushort)FightMsg.UsePassiveSkill, UsePassiveSkill);

        ctrl.Notify.add<string, SkillTarget, int>((ushort)FightMsg.UseSkillNoCondition, UseSkillNoCondition);

        //创建技能实体
        int max = skillIds.Length;
        // The lists are emptied so that the entities come only from this call's ids.
        _skills.Clear();
        _activeSkills.Clear();
        _passiveSkills.Clear();
        for (int i = 0; i < max; i++)
        {
            SkillEntityBase skillEntityBase = null;
            // The length check runs before int.Parse. For example, 12345678 becomes an occupation
            // skill, 20000001 becomes a rune SkillEntity, and 123456 goes to AddPassive.
            if (skillIds[i].Length == 8 && int.Parse(skillIds[i]) > 10000000 && int.Parse(skillIds[i]) < 20000000)
            {
                skillEntityBase = new SkillEntity_Occupation();
                skillEntityBase.Init(ctrl, skillIds[i]);
                _activeSkills.Add(skillEntityBase as SkillEntity_Occupation);
                _skills.Add(skillEntityBase);
            }
            else if (skillIds[i].Length > 6) //id不为6位为符文技能
            {
                skillEntityBase = new SkillEntity();
                skillEntityBase.Init(ctrl, skillIds[i]);
                _activeSkills.Add(skillEntityBase as SkillEntity);
                _skills.Add(skillEntityBase);
            }
            else if (!string.IsNullOrEmpty(skillIds[i]) && !skillIds[i].Equals("0"))//6位为相应的被动id
            {
                // AddPassive is virtual, so a subclass override runs here during Init.
                AddPassive(skillIds[i]);
            }
        }
        _skillCharge = new SkillEntity_Charge();
        _skillCharge.Init(ctrl, string.Empty);
    }

    protected override void UseChargeSkill(SkillTarget skillTarget)
    {
        _skillCharge.UseSkill(_ctrl.OwnerID, skillTarget);
    }
    /// <summary>
    /// For an unknown id, an entity is built by length alone, with no occupation check. Rune ids
    /// join _activeSkills, shorter ones join _passiveSkills, and both join _skills. The step is set
    /// for this cast and reset to 0 afterwards.
    /// </summary>
    protected override void UseSkill(string skillId, SkillTarget skillTarget, int skillStep)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);
        if (tmpSkillItem == null)
        {
            SkillEntityBase skillEntityBase = null;
            if (skillId.Length > 6) //id不为6位为符文技能
            {
                skillEntityBase = new SkillEntity();
                skillEntityBase.Init(_ctrl, skillId);
                _activeSkills.Add(skillEntityBase as SkillEntity);
            }
            else
            {
                skillEntityBase = new SkillEntity_Passive();
                skillEntityBase.Init(_ctrl, skillId);
                _passiveSkills.Add(skillEntityBase as SkillEntity_Passive);
            }
            _skills.Add(skillEntityBase);
            tmpSkillItem = GetSkillItemBySkillId(skillId);
        }
        if (tmpSkillItem is SkillEntity)
        {
            (tmpSkillItem as SkillEntity).SetSkillStep(skillStep);
        }
        tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
        if (tmpSkillItem is SkillEntity)
        {
            (tmpSkillItem as SkillEntity).SetSkillStep(0);
        }
    }

    /// <summary>
    /// A passive is cast directly. A SkillEntity is cast as step 1 and then CheckStep runs. A null
    /// lookup matches neither branch and does nothing.
    /// </summary>
    protected override void UsePassiveSkill(string skillId, SkillTarget skillTarget)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);
        if (tmpSkillItem is SkillEntity_Passive)
        {
            tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
        }
        else if ((tmpSkillItem is SkillEntity))
        {
            if (tmpSkillItem is SkillEntity)
            {
                (tmpSkillItem as SkillEntity).SetSkillStep(1);
            }
            tmpSkillItem.UseSkill(_ctrl.OwnerID, skillTarget);
            if (tmpSkillItem is SkillEntity)
            {
                (tmpSkillItem as SkillEntity).CheckStep();
            }
        }
    }

    /// <summary>
    /// Only SkillEntity instances are stopped; other entity kinds and unknown ids are ignored.
    /// </summary>
    protected virtual void StopSkill(string skillId)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);
        if (tmpSkillItem != null)
        {
            if (tmpSkillItem is SkillEntity)
            {
                (tmpSkillItem as SkillEntity).StopSkill();
            }
        }
    }


    /// <summary>
    /// Releases the four handlers added in Init and clears every entity, but the lists keep their
    /// items. Nothing happens when _ctrl is null.
    /// </summary>
    public override void Clear()
    {
        if (_ctrl != null)
        {
            _ctrl.Notify.release<string, SkillTarget, int>((ushort)FightMsg.UseSkill, UseSkill);
            _ctrl.Notify.release<SkillTarget>((ushort)FightMsg.UseChargeSkill, UseChargeSkill);
            for (int i = 0, imax = _skills.Count; i < imax; i++)
            {
                _skills[i].Clear();
            }
            _ctrl.Notify.release<string, SkillTarget>((ushort)FightMsg.UsePassiveSkill, UsePassiveSkill);
            _ctrl.Notify.release<string, SkillTarget, int>((ushort)FightMsg.UseSkillNoCondition, UseSkillNoCondition);
        }
    }

    /// <summary>
    /// Adds the passive to both _passiveSkills and _skills, so lookups and the per-frame update in
    /// OnUpdate reach it.
    /// </summary>
    public override void AddPassive(string subPassiveId)
    {
        SkillEntity_Passive subPassive = new SkillEntity_Passive();
        subPassive.Init(_ctrl, subPassiveId);
        _passiveSkills.Add(subPassive);
        _skills.Add(subPassive);
    }

    public override void RemovePassive(string subPassiveId)
    {
        SkillEntity_Passive tmpSkillItem = GetSkillItemBySkillId(subPassiveId) as SkillEntity_Passive;
        _skills.Remove(tmpSkillItem);
        _passiveSkills.Remove(tmpSkillItem);
    }

    /// <summary>
    /// A fresh entity is built for every call, outside _skills. The step is set before Init, and
    /// its handlers are released once it has cast.
    /// </summary>
    protected override void UseSkillNoCondition(string skillId, SkillTarget skillTarget, int skillStep)
    {
        SkillEntity skillNoCondition = new SkillEntity();
        skillNoCondition.SetSkillStep(skillStep);
        skillNoCondition.Init(_ctrl, skillId);
        skillNoCondition.UseSkill(_ctrl.OwnerID, skillTarget);
        skillNoCondition.Clear();
    }
}
