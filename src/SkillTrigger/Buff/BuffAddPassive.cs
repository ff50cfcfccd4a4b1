/*
 * On start, only the owning client sends an RPC to all clients that adds the passive whose id is
 * the buff value as a string; Finish sends the matching removal from the owner.
 */
namespace SkillTrigger.Buff
{
    public class BuffAddPassive:BuffBase
    {
        private string _passiveId;

        public override void StartLogic()
        {
            base.StartLogic();
            _passiveId = _buffValue.ToString();
            if (_owner.photonView.IsMine)
            {
                _owner.photonView.RPC("RPC_SetPassiveSkillIdList", Photon.Pun.RpcTarget.All, _passiveId);
            }
        }

        public override void Finish()
        {
            if (_owner.photonView.IsMine)
            {
                // Falls back to the buff value if Finish runs before StartLogic has set the id.
                _owner.photonView.RPC("RPC_RemovePassiveSkillById", Photon.Pun.RpcTarget.All, _passiveId ?? _buffValue.ToString());
            }
            base.Finish();
        }
    }
}
