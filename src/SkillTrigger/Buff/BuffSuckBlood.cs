/*
 * Adds a life-steal value through the shared property addition. The SuckBlood state is counted up
 * at start and down after the base class has removed the addition.
 */
namespace SkillTrigger.Buff
{
    /// <summary>嗜血</summary>
    public class BuffSuckBlood : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.SuckBlood = _buffValue;
            _additionOnce.SuckBlood = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SuckBlood]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SuckBlood]--;
        }
    }
}
