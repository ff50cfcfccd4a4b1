/*
 * Passive skill looked up by id in ParseSkillTxt's passive config and rune dictionary. UseSkill
 * parses the rune with the attacker id and casts at step 1. Clear removes the start buffs, whose
 * ids are the skill id, "_" and the effect type number.
 */
using SkillTrigger;
using UnityEngine;

public class SkillEntity_Passive : SkillEntityBase
{
    private PassiveSkillConfig.PassiveConfigItem _configItem;

    public PassiveSkillConfig.PassiveConfigItem ConfigItem
    {
        get { return _configItem; }
    }

    public override void Init(CharacterBaseCtrl ctrl, string skillId)
    {
        base.Init(ctrl, skillId);
        // The check only logs; the dictionary reads below still run.
        if (!ParseSkillTxt.Instance.RuneSkillDic.ContainsKey(skillId))
        {
            Debug.LogError("被动技能 id = " + skillId + "，查无此id");
        }
        _configItem = ParseSkillTxt.Instance.PassiveSkillConfig.Dic[skillId];
        _runeSkillData = ParseSkillTxt.Instance.RuneSkillDic[skillId];

        _cdTime = _runeSkillData.CD;

        _skillRange = _runeSkillData.Distance;
    }

    public override void UseSkill(string atkId, SkillTarget target)
    {
        base.UseSkill(atkId, target);// 设置状态为执行
        _skillMain = ParseRuneSkill.Instance.ParseRune(atkId, _runeSkillData);

        _skillMain.UseSkill(atkId, target, 1);

    }


    public virtual void CancelSkill()
    {

    }

    public override void Clear()
    {
        int count = _runeSkillData.StartBuffList == null ? 0 : _runeSkillData.StartBuffList.Length;
        for (int i = 0; i < count; i++)
        {
            // A skill "p1" with effect type 3 gives the buff id "p1_3".
            _ctrl.BuffManager.RemoveBuffById(_runeSkillData.SkillId + "_" + (int)_runeSkillData.StartBuffList[i].effectType);
        }
    }
}
