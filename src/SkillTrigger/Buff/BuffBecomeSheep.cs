/*
 * Turns the owner into a pooled "Sheep". Both additions get the buff value as a speed percent, two
 * speed state counters go up, the sheep is parented under the owner and the owner's animator
 * object is hidden. Finish runs the base first and lowers the counters while they are above zero.
 * It then recycles the sheep, restores the character (ResumeCharacter for players, the saved
 * animator otherwise) and refreshes state.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BuffBecomeSheep : BuffPropertyBase
    {
        private SheepLogic Sheep;
        private Animator _ownerAni;
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.PlayerSpeedPer = _buffValue;
            _additionOnce.PlayerSpeedPer = _buffValue;
            _owner.playerStateNum[(int)PlayerState.EffectSelfSpeed]++;
            _owner.playerStateNum[(int)PlayerState.EffectSeftDeceleration]++;

            GameObject Go = GamePool.instance.GetGO("Sheep", true);
            Sheep = Go.GetComponent<SheepLogic>();
            Sheep.transform.SetParent(_owner.transform);
            // Local scale is the inverse of ppData.playerScaleRate, so a rate of 2 gives 0.5.
            Sheep.transform.localScale = Vector3.one*(1.0f / _owner.ppData.playerScaleRate);
            Sheep.transform.localPosition = new Vector3(0, -1.18f, 0);
            Sheep.transform.SetAsFirstSibling();
            Sheep.transform.rotation = _owner.characterAni.transform.rotation;
             
            // The owner's animator reference now points at the sheep, so animation calls drive the
            // sheep until Finish restores it.
            _ownerAni = _owner.characterAni;
            _owner.characterAni.gameObject.SetActive(false);
            _owner.characterAni = Sheep.Animator;

            // base.StartLogic runs after the swap, so FxInit takes its rotation from the sheep's
            // animator.
            base.StartLogic();
            _owner.Base_RefreshState(false);
             
        }
        public override void Finish()
        {
            // The base Finish removes the buff before the character is restored below.
            base.Finish();
            if (_owner.playerStateNum[(int)PlayerState.EffectSelfSpeed] > 0)
            {
                _owner.playerStateNum[(int)PlayerState.EffectSelfSpeed]--;

            }
            if (_owner.playerStateNum[(int)PlayerState.EffectSeftDeceleration] > 0)
            {
                _owner.playerStateNum[(int)PlayerState.EffectSeftDeceleration]--;
            }
            GamePool.instance.RecycleGO(Sheep.name,Sheep.transform);
            PlayerCtrl player = _owner as PlayerCtrl;
            if (player != null)
            {
                player.ResumeCharacter();
            }
            else if (_ownerAni != null)
            {
                _ownerAni.gameObject.SetActive(true);
                _owner.characterAni = _ownerAni;
            }
            _owner.Base_RefreshState(false);
           
        }
    }
}
