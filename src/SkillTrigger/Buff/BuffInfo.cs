/*
 * Holds one buff's configuration as read-only values set once in the constructor: whom it targets,
 * its effect and damage type, its duration, tick interval and value, its effect name, and how many
 * stacks it may reach.
 */
namespace SkillTrigger.Buff
{
    public class BuffInfo
    {
        private SkillEffect.BuffTargetType _buffTarget;
        private DamageType _buffDamageType;
        private SkillEffectType _buffType;
        private float _buffTime;
        private float _buffValue;
        private int _superpositionMax;
        private float _intervalTime;
        private string _fxName;

        /// <summary>
        /// superpositionCount is stored as the stack cap returned by SuperpositionMax; none of the
        /// values are checked or clamped here.
        /// </summary>
        public BuffInfo(SkillEffect.BuffTargetType buffTarget, SkillEffectType buffType, float intervalTime,
            float buffTime,
            DamageType buffDamageType, float buffValue, string fxName, int superpositionCount)
        {
            _buffTarget = buffTarget;
            _buffType = buffType;
            _intervalTime = intervalTime;
            _buffTime = buffTime;
            _buffDamageType = buffDamageType;
            _buffValue = buffValue;
            _fxName = fxName;
            _superpositionMax = superpositionCount;
        }

        public SkillEffect.BuffTargetType BuffTarget
        {
            get { return _buffTarget; }
        }

        public SkillEffectType BuffType
        {
            get { return _buffType; }
        }

        public float BuffTime
        {
            get { return _buffTime; }
        }

        public float BuffValue
        {
            get { return _buffValue; }
        }

        public string FxName
        {
            get { return _fxName; }
        }

        //最大叠加层数
        public int SuperpositionMax
        {
            get { return _superpositionMax; }
        }

        public DamageType BuffDamageType
        {
            get { return _buffDamageType; }
        }


        //间隔时间
        public float IntervalTime
        {
            get { return _intervalTime; }
        }
    }
}
