/*
 * Holds two skill-component bases. AI.SkillComponent and SkillBase keep cooldowns for skills
 * described by RefSkillInfo and shorten them at high AI levels. SkillComponent_Abs creates the
 * _skills list in Init; subclasses fill it along with the active and passive lists, expose a
 * charge skill and handle cast messages.
 */
using System.Collections.Generic;
using UnityEngine;


#region sub part
namespace AI
{
    public abstract class SkillComponent : IComponent
    {
        protected SkillBase[] _skills;
        protected PlayerCtrl _ctrl;

        #region virtuals

        public virtual void Init(PlayerCtrl ctrl, int[] skillIds)
        {
            _ctrl = ctrl;
        }

        public abstract void Clear();

        public abstract void OnUpdate();

        #endregion
    }


    public class SkillBase
    {
        protected SkillState _state = SkillState.None;

        /// <summary>
        /// Starts at 0, so a new skill is ready at once. IsInCD reports ready as soon as Time.time
        /// reaches this value.
        /// </summary>
        protected float _nextSkillTime;

        protected RefSkillInfo _dt;

        public RefSkillInfo Dt
        {
            get
            {
                return _dt;
            }
        }

        public void Init(RefSkillInfo dt)
        {
            _dt = dt;
        }

        /// <summary>
        /// Init must run first, since Dt is read here. From AI level 6 up, each level cuts 5% off
        /// the CD: a CD of 10 at level 8 gives 10 × 0.6 = 6 seconds. At level 20 or above the
        /// factor is zero or less, so the skill is ready immediately.
        /// </summary>
        public void GoToCD(int aiLevel = 0)
        {
            if (aiLevel >= 6)
            {
                _nextSkillTime = Time.time + Dt.skillCDTimes * (1f - aiLevel * 0.05f);
            }
            else
            {
                _nextSkillTime = Time.time + Dt.skillCDTimes;
            }
        }

        public bool IsInCD()
        {
            if (Time.time >= _nextSkillTime)
            {
                return false;
            }
            return true;
        }

        public void OnUpdate()
        {
            switch (_state)
            {
                case SkillState.None:
                    break;
                case SkillState.Ready:
                    break;
                case SkillState.Execute:
                    break;
                case SkillState.Finish:
                    break;
            }
        }
    }
}
#endregion

public abstract class SkillComponent_Abs : IComponent
{
    #region virtuals

    /// <summary>
    /// Returns the same list instance as _skills, so callers can change it. It is null until Init
    /// runs.
    /// </summary>
    public List<SkillEntityBase> Skills
    {
        get
        {
            return _skills;
        }
    }
    public List<SkillEntity> ActiveSkills
    {
        get
        {
            return _activeSkills;
        }
    }
    public List<SkillEntity_Passive> PassiveSkills
    {
        get
        {
            return _passiveSkills;
        }
    }
    protected SkillEntity_Charge _skillCharge;
    public SkillEntity_Charge SkillEntityCharge
    {
        get
        {
            return _skillCharge;
        }
    }

    /// <summary>
    /// Created with the object, while _skills is replaced on every Init call.
    /// </summary>
    protected List<SkillEntity> _activeSkills = new List<SkillEntity>();
    protected List<SkillEntity_Passive> _passiveSkills = new List<SkillEntity_Passive>();

    protected List<SkillEntityBase> _skills;
    protected CharacterBaseCtrl _ctrl;

    public virtual void Init(CharacterBaseCtrl ctrl, string[] skillIds)
    {
        _ctrl = ctrl;
        _skills = new List<SkillEntityBase>();
    }

    public abstract void Clear();

    public abstract void OnUpdate();

    protected abstract void UseSkill(string skillId, SkillTarget skillTarget, int skillStep);
    protected abstract void UsePassiveSkill(string skillId, SkillTarget skillTarget);

    protected abstract void UseChargeSkill(SkillTarget skillTarget);

    protected abstract void UseSkillNoCondition(string skillId, SkillTarget skillTarget, int skillStep);

    public abstract bool InSkillCD(string skillId);
    public abstract SkillEntityBase GetSkillItemBySkillId(string id);
    public abstract void AddPassive(string subPassiveId);

    public abstract void RemovePassive(string subPassiveId);

    #endregion
}
