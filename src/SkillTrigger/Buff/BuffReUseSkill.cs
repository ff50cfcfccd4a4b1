/*
 * Casts the owner's current skill a second time after a delay. On the owner's own client, a timer
 * of 200 is scheduled. When it fires, the current skill id and its start position, rotation,
 * target id and target type are read from the normal skill component and sent as
 * RPC_UsePassiveSkill to all clients.
 */
using Photon.Pun;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SkillTrigger.Buff
{
    /// <summary>延迟后再次释放当前技能</summary>
    public class BuffReUseSkill : BuffBase
    {
        public override void StartLogic()
        {
            base.StartLogic();
            if (_owner.photonView.IsMine)
            {
                TimerSystem.Inst.AddTimer(200, () =>
                {
                    var sendSkillDatas = new object[5];
                    var skillControl = _owner.SkillComponent as SkillComponent_Normal;
                    sendSkillDatas[0] = skillControl.CurUseSkillId;
                    sendSkillDatas[1] = skillControl.CurSkillTarget.StartPos;
                    sendSkillDatas[2] = skillControl.CurSkillTarget.StartEuler;
                    sendSkillDatas[3] = skillControl.CurSkillTarget.TargetId;
                    sendSkillDatas[4] = skillControl.CurSkillTarget.TargetType;
                    _owner.NetSync.SendRpcToServer("RPC_UsePassiveSkill", RpcTarget.All, sendSkillDatas);
                });
            }
        }
    }
}
