/*
 * Shows a charge-attack effect that grows with how long the player has held the button. Start
 * places the effect once, at the skill target's start position, or at _fxOffset from the caster's
 * effect anchor when that position is zero. Action then rescales and moves it on each call, so it
 * follows the caster's shot point and facing. ParseParam must run first, since it sets _fxName,
 * _scale and the fixed forward offset that Start and Action use.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTrigger_PlayFxByChargeAtk : SkillTriggerBase
    {
        protected GameObject _fx;
        protected string _fxName;
        protected Vector3 _fxOffset;
        protected float _scale;

        private float _curScale;
        private Vector3 _pos;

        public override void Start()
        {
            base.Start();
            Vector3 initPos = SubSkill.SkillTarget.StartPos == Vector3.zero ?
            _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset) : SubSkill.SkillTarget.StartPos;

            CreateFx(initPos);
        }

        public override void End()
        {
            base.End();
        }

        public override void Action()
        {
            base.Action();
            // When the caster is dead, hitting is disabled and the effect is left where it is.
            if (_subSkill.Ctrl.HasDead)
            {
                _subSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
                return;
            }
            // The cast assumes the caster is a PlayerCtrl. Scale grows by 0.45 per unit of
            // TrullyPressTime and is capped at 3.7: a press time of 2 gives 1.9, and a press time
            // of 7 gives 4.15, which is capped to 3.7, both then multiplied by _scale.
            _curScale = 1 + (SubSkill.Ctrl as PlayerCtrl).TrullyPressTime * 0.45f;
            _fx.transform.localScale = Vector3.one * _scale * Mathf.Min(3.7f, _curScale);
            _fx.transform.position = SkillTools.GetFxPos(_fx, _subSkill.Ctrl.bulletShotPoint_T.TransformPoint(_fxOffset), _subSkill.Ctrl.InUnsafeArea);
            _fx.transform.rotation = _subSkill.Ctrl.characterAni.transform.rotation;
        }

        public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
        {
            base.ParseParam(skillBase, strs, index);
            RuneSkillData skillData = ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
            _scale = 1f;
            _fxName = strs[5].Trim();
            _fxOffset = Vector3.forward * 0.7f;
        }
        protected void CreateFx(Vector3 initPos)
        {
            RuneSkillData skillData = ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
            // Reuses the sub-skill's own effect when it has one, otherwise takes one from the pool
            // by _fxName.
            if (SubSkill.Fx == null)
            {
                _fx = GamePool.instance.GetGO(_fxName, false);
            }
            else
            {
                _fx = SubSkill.Fx;
            }

            if (_fx != null)
            {
                FxScaleChange fsc = _fx.GetComponent<FxScaleChange>();
                if (fsc != null)
                {
                    fsc.EndSize = Vector3.one;
                }
                _fx.transform.localScale = Vector3.one;
                _fx.transform.position = initPos;
                _fx.transform.localRotation = Quaternion.identity;
                _fx.SetActive(true);
                if (_fx.GetComponent<SkillCollider>() != null)
                {
                    GameObject root = _fx.GetComponent<SkillCollider>().Root;
                    if (root != null)
                    {
                        root.SetActive(true);
                    }
                }
            }
            // Broadcast even when _fx is null, so listeners receive a null effect in that case.
            SubSkill.Notify.broadcast((ushort)FightMsg.CreateFx, _fx);
            if (SubSkill.Fx == null)
            {
                Debug.LogError("name = " + _subSkill.Ctrl.name + ",,skillid = " + _subSkill.MainSkillId + ",," + _fxName);
            }
        }
    }
}
