/*
 * Base for buffs that work by adding a BufferAddition to the owner's TotalAddition. Subclasses
 * fill _addition and _additionOnce before calling StartLogic, which applies _addition, and Finish
 * takes it back out.
 */
namespace SkillTrigger.Buff
{
    /// <summary>修改角色属性Buff基类</summary>
    public class BuffPropertyBase : BuffBase
    {
        protected BufferAddition _addition;
        protected BufferAddition _additionOnce;

        public override void StartLogic()
        {
            base.StartLogic();
            _owner.TotalAddition.AddProperty(_addition);
        }

        public override void RefreshSuperposition()
        {
            if (_curSuperpositionCount < Info.SuperpositionMax)
            {
                _curSuperpositionCount++;
                // The old total is removed before the per-stack amount is added and the total is
                // reapplied, so TotalAddition holds a single copy of this buff.
                _owner.TotalAddition.RemoveProperty(_addition, false);
                _addition += _additionOnce;
                _owner.TotalAddition.AddProperty(_addition);
            }

            RefreshTime();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.TotalAddition.RemoveProperty(_addition, true);
        }
    }
}
