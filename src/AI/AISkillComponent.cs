/*
 * Drives an AI character's skills. Init builds one SkillEntity_AI per id in Skills, adds the
 * owner's passives and a charge skill, and subscribes UseSkill, UsePassiveSkill and UseChargeSkill
 * to the controller's Notify messages; Clear releases those handlers. A cast through UseSkill puts
 * both the chosen skill and the charge skill on cooldown, advances multi-step skills, and on the
 * master client applies start buffs. OnUpdate works only once a weapon skill has been found: it
 * grows the press time each frame and starts the charge animation when the charge skill is ready.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;
using SkillTrigger;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace AI
{
    public class AISkillComponent : SkillComponentBase
    {
        /// <summary>
        /// Makes Init run once. A second call returns before base.Init runs and before the Notify
        /// handlers are subscribed again.
        /// </summary>
        private bool _isInit = false;

        public List<string> Skills = new List<string>();

        /// <summary>
        /// The entity whose id equals the weapon's skill id. It stays null when no id matches, and
        /// that turns off the charge logic in OnUpdate.
        /// </summary>
        protected SkillEntityBase WponSkill;

        /// <summary>
        /// Set once the charge animation has started. This class never clears it, so the start in
        /// OnUpdate runs only once until something else resets it.
        /// </summary>
        public bool ReadyFire;

        public override void Init(CharacterBaseCtrl ctrl, string[] skillIds)
        {
            if (_isInit == true) return;
            _isInit = true;

            base.Init(ctrl, skillIds);

            int skillCount = Skills.Count;
            _skills.Clear(); _activeSkills.Clear(); _passiveSkills.Clear();

            for (int i = 0; i < skillCount; i++)
            {
                SkillEntityBase skill = new SkillEntity_AI();
                skill.Init(_ctrl, Skills[i]);
                // The controller must be a PlayerCtrl with a weapon here, since the cast result is
                // dereferenced directly.
                if (Skills[i].Equals((_ctrl as PlayerCtrl).WponComponent.WponData.SkillId))
                {
                    WponSkill = skill;
                }
                _activeSkills.Add(skill as SkillEntity_AI);
                _skills.Add(skill);
            }

            skillCount = ctrl.ppData.PassiveSkillList.Count;
            for (int i = 0; i < skillCount; i++)
            {
                AddPassive(ctrl.ppData.PassiveSkillList[i]);
            }

            _skillCharge = new SkillEntity_Charge();
            (_skillCharge).Init(ctrl, string.Empty);

            Dic = new Dictionary<string, Queue<SubSkillBase>>();
            _ctrl.Notify.add<string, SkillTarget, int>((ushort)FightMsg.UseSkill, UseSkill);

            _ctrl.Notify.add<string, SkillTarget>((ushort)FightMsg.UsePassiveSkill, UsePassiveSkill);

            _ctrl.Notify.add<SkillTarget>((ushort)FightMsg.UseChargeSkill, UseChargeSkill);
        }

        protected override void UseSkill(string skillId, SkillTarget skillTarget, int skillStep)
        {
            // skillId must name an entity in _skills. A missing id leaves item null, and the
            // GoToCD call below then throws.
            var item = GetSkillItemBySkillId(skillId);

            if (item is SkillEntity_AI)
            {
                (item as SkillEntity_AI).SetSkillStep(skillStep);
                if (PhotonNetwork.IsMasterClient && item.RuneskillData.StartBuffList != null && item.RuneskillData.StartBuffList.Length > 0)
                {
                    int i = item.RuneskillData.StartBuffList.Length;
                    while (i-- > 0)
                    {
                        item.RuneskillData.StartBuffList[i].shoterID = _ctrl.OwnerID;
                    }
                    _ctrl.SkillEffectSelfCheck(new List<SkillEffect>(item.RuneskillData.StartBuffList));
                }
            }

            // For a Special skill that has not reached its last step, SkillEntity_AI.GoToCD leaves
            // the timer alone, so the next step can follow at once.
            item.GoToCD();
            _skillCharge.GoToCD();

            item.UseSkill(_ctrl.OwnerID, skillTarget);

            if (GameDataManager.RoomType == RoomType.LavaGuide && item == _ctrl.SkillComponent.Skills[1])
            {
                _ctrl.Notify.broadcast((ushort)FightMsg.StartExit, true);
            }

            if (item is SkillEntity_AI)
            {
                _curUseSkillId = skillId;

                var temp_item = item as SkillEntity_AI;

                // A locked skill goes to cooldown even in the middle of a sequence, because
                // GoToCD(true) skips the step check. CheckStep then resets the step if it reached
                // MaxSkillStep or if the skill is not Special.
                if (temp_item.RuneskillData.LockSkill())
                {
                    temp_item.GoToCD(true);
                }
                temp_item.CheckStep();
            }
        }

        public override void Clear()
        {
            _ctrl.Notify.release<string, SkillTarget>((ushort)FightMsg.UsePassiveSkill, UsePassiveSkill);
            _ctrl.Notify.release<string, SkillTarget, int>((ushort)FightMsg.UseSkill, UseSkill);
            _ctrl.Notify.release<SkillTarget>((ushort)FightMsg.UseChargeSkill, UseChargeSkill);
        }

        public override SkillEntityBase GetSkillItemBySkillId(string idStr)
        {
            // Linear scan that skips null entries and returns the first match, so with duplicate
            // ids the earliest added wins. Returns null when nothing matches.
            SkillEntityBase skillEntityBase = null;
            int count = _skills.Count;

            for (int i = 0; i < count; i++)
            {
                if (_skills[i] == null) continue;
                if (_skills[i].RuneskillData.SkillId == idStr)
                {
                    skillEntityBase = _skills[i];
                    break;
                }
            }
            return skillEntityBase;
        }

        public override void AddPassive(string subPassiveId)
        {
            SkillEntity_Passive skill = new SkillEntity_Passive();
            skill.Init(_ctrl, subPassiveId);
            _passiveSkills.Add(skill);
            _skills.Add(skill);
        }

        /// <summary>
        /// 根据technologyId 移除被动技能
        /// 这个方法在局中发现重复技能时调用
        /// </summary>
        public override void RemovePassive(string subPassiveId)
        {
            // If the first entity with this id is not a passive, the cast gives null and neither
            // list changes. Only the list entries are dropped; the entity's Clear, which removes
            // its start buffs, is not called here.
            SkillEntity_Passive skill = GetSkillItemBySkillId(subPassiveId) as SkillEntity_Passive;
            _skills.Remove(skill);
            _passiveSkills.Remove(skill);
        }

        protected override void UsePassiveSkill(string skillId, SkillTarget skillTarget)
        {
        }

        protected override void UseSkillNoCondition(string skillId, SkillTarget skillTarget, int skillStep)
        {
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if (WponSkill != null)
            {

                if (GameDataManager.RoomType == RoomType.LavaGuide && _ctrl.AiComponent.ReceiveGuideMsg > 2)
                {
                    return;
                }

                PlayerCtrl ctrl = _ctrl as PlayerCtrl;

                // The charge starts only when the press time is positive, the charge has not
                // started yet, the charge skill is off cooldown and the character can attack.
                if (ctrl.TrullyPressTime > 0 && !ReadyFire && !_skillCharge.IsInCD() && _ctrl.CanAttack)
                {
                    ctrl.ActiveCastFx(true);

                    if (ctrl.characterAni.GetInteger("SkillNum") != (int)SkillAniNumber.CHARGE)
                    {
                        ctrl.characterAni.SetTrigger("Attack");
                        ctrl.characterAni.SetInteger("SkillNum", (int)SkillAniNumber.CHARGE);
                    }

                    ReadyFire = true;
                    _ctrl.GetComponent<AIControlComponent>().ReadyFire();
                }

                // Press time grows at 0.5 + 0.1 × AiLevel per second, capped at 6.35. At AiLevel 3
                // it grows 0.8 per second and reaches the cap about 7.9 seconds after starting
                // from zero. It grows every frame, whether or not a charge has started.
                ctrl.PressTime = Mathf.Min(6.35f, ctrl.PressTime + Time.deltaTime * (0.5f + _ctrl.AiLevel * 0.1f));
            }
        }

        protected override void UseChargeSkill(SkillTarget skillTarget)
        {
            // There is no cooldown check or GoToCD here; UseSkill is what puts the charge skill on
            // cooldown.
            _skillCharge.UseSkill(_ctrl.OwnerID, skillTarget);
        }
    }
}
