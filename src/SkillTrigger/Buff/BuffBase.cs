/*
 * Base for timed buffs on a character. Init binds the owner, attacker, info, starting value and
 * effect scale once, and StartLogic sets one stack, the end time and the effect. While the buff is
 * not over, UpdateLogic fires IntervalTrigger on the master client every effectInterval and calls
 * Finish at the end time. Finish recycles the effect, marks the buff over and removes it from the
 * owner's BuffManager. Subclasses hook StartLogic, IntervalTrigger and Finish.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Photon.Pun;


namespace SkillTrigger.Buff
{
    public class BuffBase
    {

        protected string _id;
        public string Id
        {
            get { return _id; }
            // The setter is empty, so assignments are ignored and only Init sets the id.
            set { }
        }

        protected bool _hasInit;
        protected bool _isOver;

        protected CharacterBaseCtrl _atker;
        protected CharacterBaseCtrl _owner;
        protected GameObject _fx;

        protected float _endTime;//结束时间
        protected float _intervalTime;//间隔计时器
        protected int _curSuperpositionCount;//当前叠加层数
        protected float _buffValue;//数值
        protected SkillEffect _info;
        public int CurSuperpositionCount { get { return _curSuperpositionCount; } }

        /// <summary>
        /// 是否允许叠加
        /// </summary>
        public virtual bool IgnoreSuperposition { get { return false; } }

        public SkillEffect Info
        {
            get { return _info; }
        }
        /// <summary>
        /// buff挂载点体积的影响系数
        /// </summary>
        protected float _fxBaseScale = 1;

        public void Init(CharacterBaseCtrl ctrl, string id, SkillEffect info)
        {
            // Init is one-shot: later calls, even with another owner, change nothing.
            if (_hasInit) return;
            _atker = RoomDataManager.instance.GetPlayerCtrl(info.shoterID);
            _owner = ctrl;
            _id = id;
            _info = info;
            _hasInit = true;
            // The value starts at one stack's worth, and RefreshSuperposition scales it.
            _buffValue = _info.effectValue;

            if (_owner is BossCtrl || (_owner is PlayerCtrl && _owner.ArmouredCom != null))//boss或者带盔甲的玩家体积系数x2
            {
                _fxBaseScale = 2;
            }
            else if (_owner is DeadManCtrl)//骷髅兵体积系数x1.2
            {
                _fxBaseScale = 1.2f;
            }
            else
            {
                _fxBaseScale = 1;
            }

        }

        public virtual void StartLogic()
        {
            _curSuperpositionCount = 1;
            RefreshTime();
            FxInit();
        }

        public void UpdateLogic()
        {
            if (_isOver) return;
            _intervalTime += Time.deltaTime;
            // -1 disables ticks. The leftover time is carried: interval 1 with 1.3 accumulated
            // fires once and keeps 0.3. Every client advances the timer, but only the master
            // client runs the tick.
            if (Info.effectInterval != -1 && _intervalTime >= Info.effectInterval)
            {
                _intervalTime -= Info.effectInterval;
                if (PhotonNetwork.IsMasterClient)
                {
                    IntervalTrigger();
                }
            }
            // -1 means no timeout. The end time uses unscaled realtimeSinceStartup, while the
            // interval uses scaled deltaTime.
            if (_info.effectTime != -1 && Time.realtimeSinceStartup >= _endTime)
            {
                //时间结束
                Finish();
            }
        }

        protected virtual void FxInit()
        {
            _fx = GamePool.instance.GetGO(Info.FxName, true);
            if (_fx != null)
            {
                _fx.transform.SetParent(_owner.effectObj.transform);
                _fx.transform.localScale = Vector3.one;
                _fx.transform.position = new Vector3(_owner.transform.position.x, _owner.bulletShotPoint_T.position.y, _owner.transform.position.z);
                _fx.transform.rotation = _owner.characterAni.transform.rotation;
            }
        }

        protected virtual void FxOver()
        {
            if (_fx != null)
            {
                FxDuration duration = _fx.GetComponent<FxDuration>();
                // Only effects with no FxDuration, or with a DestroyTime of 0 or less, are
                // recycled here.
                if (duration == null || duration.DestroyTime <= 0)
                {
                    GamePool.instance.RecycleGO(_fx.name, _fx.transform);
                }
            }
        }

        /// <summary>
        /// 刷新buff叠加
        /// </summary>
        public virtual void RefreshSuperposition()
        {
            // Stacks are capped at SuperpositionMax, and the value is the per-stack value times
            // the stacks: effectValue 5 with max 3 gives 5, 10, 15, then stays at 15, while each
            // refresh still extends the end time.
            if (_curSuperpositionCount < Info.SuperpositionMax)
            {
                _curSuperpositionCount++;
                _buffValue = _info.effectValue * _curSuperpositionCount;
            }
            RefreshTime();
        }

        protected void RefreshTime()
        {
            _endTime = Time.realtimeSinceStartup + Info.effectTime;
        }

        public virtual void IntervalTrigger() { }
        public virtual void Interrupt()
        {
            Finish();
        }
        public virtual void Finish()
        {
            FxOver();
            _isOver = true;
            _owner.BuffManager.RemoveBuff(this);
        }
    }
}
