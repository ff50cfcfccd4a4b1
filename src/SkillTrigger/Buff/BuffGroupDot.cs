/*
 * Raises the owner's Dot counter while active. On finish, the master client deals ceil(buff value)
 * to each living player on the owner's side within effectDis of the owner, credited to the
 * shooter, then lowers the counter.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SkillTrigger.Buff
{
    public class BuffGroupDot : BuffBase
    {
        public override void StartLogic()
        {
            _owner.playerStateNum[(int)PlayerState.Dot]++;
            base.StartLogic();
        }

        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
        }
        public override void Finish()
        {
            base.Finish();
            if (Photon.Pun.PhotonNetwork.IsMasterClient)
            {
                List<PlayerPrivateData> playerlist = RoomDataManager.instance.GetAllPlayerData();
                int len = playerlist.Count;
                for (int i = 0; i < len; i++)
                {
                    CharacterBaseCtrl baseCtrl = playerlist[i].BaseCtrl;
                    if (baseCtrl == null || baseCtrl.HasDead || baseCtrl.SideID != _owner.SideID)
                    {
                        continue;
                    }
                    // Squared distances are compared, so effectDis 3 covers any player with a
                    // squared distance up to 9.
                    float dis = Vector3.SqrMagnitude(_owner.transform.position - baseCtrl.transform.position);
                    if (dis <= _info.effectDis * _info.effectDis)
                    {
                        if (_atker != null)
                        {
                            // Damage is rounded up (4.2 becomes 5) and is skipped entirely when
                            // the attacker could not be found.
                            baseCtrl.OnDamage(Mathf.CeilToInt(_buffValue), _info.shoterID, new List<SkillEffect>(), 0, _atker.transform);
                        }
                    }
                }
            }
            _owner.playerStateNum[(int)PlayerState.Dot]--;
        }
    }
}
