/*
 * Heals the owner. The configured value is first converted by FightTools.GetDamage; the master
 * client applies it once at start, and each interval tick applies it again, rounded up. The
 * RecoverHP state is counted up at start and down at finish.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SkillTrigger.Buff
{
    /// <summary> 回血Buff </summary>
    public class BuffRecoverHP : BuffBase
    {
        public override void StartLogic()
        {
            _buffValue = FightTools.GetDamage(_info.damageType, _atker, _owner, _buffValue);
            _owner.playerStateNum[(int) PlayerState.RecoverHP]++;
            _owner.Base_RefreshState();
            if (Photon.Pun.PhotonNetwork.IsMasterClient)
            {
                _owner.Base_AddBlood(Mathf.CeilToInt(_buffValue), false);
            }

            base.StartLogic();
        }

        public override void RefreshSuperposition()
        {
            if (_curSuperpositionCount < Info.SuperpositionMax)
            {
                _curSuperpositionCount++;
                // The heal is recomputed from the raw effect value times the stack count rather
                // than added on top; for example, effectValue 10 at 3 stacks converts 30.
                _buffValue = FightTools.GetDamage(_info.damageType, _atker, _owner, _info.effectValue * _curSuperpositionCount);
            }

            RefreshTime();
        }

        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            _owner.Base_AddBlood(Mathf.CeilToInt(_buffValue), true);
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.RecoverHP] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.RecoverHP]--;
                _owner.Base_RefreshState();
            }

            base.Finish();
        }
    }
}
