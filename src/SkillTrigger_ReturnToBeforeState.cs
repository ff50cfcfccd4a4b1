/*
 * A skill trigger that, on start, returns its owner to the health and position saved in its
 * SaveSelfState buff, removes that buff and ends. On ending it sends notification 106 with false,
 * the opposite flag to the true sent by SkillTrigger_SetUITab.
 */
using SkillTrigger.Buff;
using UnityEngine;

public class SkillTrigger_ReturnToBeforeState : SkillTrigger.SkillTriggerBase
{
    public override void Start()
    {
        base.Start();

        BuffSaveSelfState saveSelf = _subSkill.Ctrl.BuffManager.GetBuff(SkillEffectType.SaveSelfState) as BuffSaveSelfState;
        // Only the owning client restores state. Health is only ever raised and is sent to all
        // clients by RPC, while the position is set locally.
        if (saveSelf != null && _subSkill.Ctrl.photonView.IsMine)
        {
            if (saveSelf.Blood > (int)_subSkill.Ctrl.Health)
            {
                _subSkill.Ctrl.photonView.RPC("RPC_HealthChange", Photon.Pun.RpcTarget.All, (int)saveSelf.Blood, _subSkill.Ctrl.OwnerID);
            }
            _subSkill.Ctrl.gameObject.transform.position = saveSelf.Pos;
        }

        // The buff is removed on every client, whether or not state was restored.
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.SaveSelfState);
        End();
    }
    public override void End()
    {
        base.End();

        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.SaveSelfState);

        SubSkill.Notify.broadcast<bool>(106, false);
    }
}
