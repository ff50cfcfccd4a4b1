/*
 * Raises the owner's maximum health by a percentage through the shared property addition and
 * counts the MaxHealthUp state. From the owner's own client it sends RPC_SetMaxHealth to all
 * clients at start, on each accepted stack and at finish.
 */
namespace SkillTrigger.Buff
{
    /// <summary> 增加角色上限生命值百分比 </summary>
    public class BuffMaxHealthUp : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            // Both additions start at one stack's worth: _addition is the applied total, and
            // _additionOnce is the amount added for each extra stack.
            _addition.PlayerHpPer = _buffValue;
            _additionOnce.PlayerHpPer = _buffValue;
            _owner.playerStateNum[(int) PlayerState.MaxHealthUp]++;
            base.StartLogic();
            if (_owner.photonView.IsMine)
            {
                _owner.photonView.RPC("RPC_SetMaxHealth", Photon.Pun.RpcTarget.All);
            }
        }

        public override void RefreshSuperposition()
        {
            // Repeats the base stacking so that the RPC can follow each accepted stack. For
            // example, _buffValue 0.1 gives 0.2 after one refresh and 0.3 after two. The duration
            // is renewed even when the cap is reached.
            if (_curSuperpositionCount < Info.SuperpositionMax)
            {
                _curSuperpositionCount++;
                _owner.TotalAddition.RemoveProperty(_addition, false);
                _addition += _additionOnce;
                _owner.TotalAddition.AddProperty(_addition);
                if (_owner.photonView.IsMine)
                {
                    _owner.photonView.RPC("RPC_SetMaxHealth", Photon.Pun.RpcTarget.All);
                }
            }

            RefreshTime();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.MaxHealthUp]--;
            if (_owner.photonView.IsMine)
            {
                _owner.photonView.RPC("RPC_SetMaxHealth", Photon.Pun.RpcTarget.All);
            }
        }
    }
}
