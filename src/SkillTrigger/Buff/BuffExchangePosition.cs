/*
 * Swaps x and z between attacker and owner, each keeping its own height; each side moves only on
 * the client that owns its photonView, and no stack, end time or effect is set up because
 * base.StartLogic is not called.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Photon.Pun;

namespace SkillTrigger.Buff
{
    public class BuffExchangePosition:BuffBase
    {
        public override void StartLogic()
        {
            Vector3 atkerPos = _atker.transform.position;
            Vector3 ownerPos = _owner.transform.position;
            if(_atker.photonView.IsMine)
            {
                _atker.transform.position = new Vector3(ownerPos.x, atkerPos.y, ownerPos.z);
            }
            if (_owner.photonView.IsMine)
            {
                _owner.transform.position = new Vector3(atkerPos.x, ownerPos.y, atkerPos.z);
            }
        }
    }
}
