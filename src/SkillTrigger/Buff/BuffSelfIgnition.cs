/*
 * Marks the owner as self-igniting and, on the owner's own client, deals an immediate hit to the
 * owner sized by a rate from a skill table entry. Finish lowers the state count, only while it is
 * above zero.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SkillTrigger.Buff
{
    /// <summary>自焚Buff</summary>
    public class BuffSelfIgnition : BuffBase
    {
        public override void StartLogic()
        {
            _owner.playerStateNum[(int) PlayerState.SelfIgnition]++;
            _owner.Base_RefreshState();

            RefSkillInfo _skillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(6007);
            if (_skillInfo != null && _owner.photonView.IsMine)
            {
                // Health is truncated before the rate is applied, and the product is rounded up;
                // for example, health 200.7 with rate 0.05 gives 10.
                _owner.OnDamage(Mathf.CeilToInt((int)_owner.Health * _skillInfo.skillValueRate), _owner.OwnerID, new List<SkillEffect>(), 0, null, 0f);
            }
            base.StartLogic();
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.SelfIgnition] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.SelfIgnition]--;
                _owner.Base_RefreshState();
            }

            base.Finish();
        }
    }
}
