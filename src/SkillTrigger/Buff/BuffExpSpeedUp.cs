/*
 * Writes the buff value into ExpSpeed of both additions and raises the owner's ExpSpeedUp counter;
 * Finish lowers it after the base finish, with no state refresh either way.
 */
namespace SkillTrigger.Buff
{
    public class BuffExpSpeedUp : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.ExpSpeed = _buffValue;
            _additionOnce.ExpSpeed = _buffValue;
            _owner.playerStateNum[(int)PlayerState.ExpSpeedUp]++;
            base.StartLogic();
        }
        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int)PlayerState.ExpSpeedUp]--;
        }
    }
}
