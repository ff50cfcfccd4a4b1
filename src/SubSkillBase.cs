using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// One runtime sub skill. Init splits the "Trigger(p1,p2..);" script into trigger names and
/// parameters. StartLogic finds the caster, waits out the start delay, builds the triggers through
/// SkillHelper.GetTrigger and hands them to SkillTriggerManager, which updates them every frame.
/// The triggers are built only then, because their ParseParam reads Ctrl and SkillTarget.
/// Notify keys (FightMsg): 105 reports the start effect, which becomes Fx and starts the triggers
/// that wait on 104; 106 and 130 (end) and 116 (stop) hand over to SkillPerf, which ends the
/// triggers, launches NextSubSkill and recycles the effect.
/// </summary>
public class SubSkillBase : SkillBase_Abs
{
    protected string _mainSkillId;
    protected string _subSkillId;
    protected string _configStr;

    /// <summary>
    /// Trigger names and parameter texts, index for index, as ParseSkillTxt.Parse split them.
    /// </summary>
    protected SkillTxt _skillTxt;

    /// <summary>
    /// Null until the sub skill has started.
    /// </summary>
    protected SkillTriggerBase[] _list;
    protected SubSkillBase[] _nextSubSkill;
    protected EventNotifyBase<ushort> _notify = new EventNotifyBase<ushort>();
    protected GameObject _fx;

    /// <summary>
    /// Extra effect scale on top of the configured one; zero or less means none.
    /// </summary>
    protected float _fxScale;

    /// <summary>
    /// The caster's position when the triggers were built.
    /// </summary>
    protected Vector3 _initPos;

    /// <summary>
    /// Key is the OwnerID of a player this sub skill hit, value the realtime after which it may
    /// hit that player again. The same dictionary lives as long as the sub skill, because
    /// SkillCollider keeps a reference to it.
    /// </summary>
    protected Dictionary<string, float> _hitHistory = new Dictionary<string, float>();

    /// <summary>
    /// Seconds between StartLogic and the building of the triggers.
    /// </summary>
    protected float _startDelay;

    /// <summary>
    /// Set by a stop that arrives during the start delay, so the triggers are never built.
    /// </summary>
    protected bool _isStop;

    public SkillPerfBase SkillPerf { get; set; }

    public string MainSkillId
    {
        get { return _mainSkillId; }
    }

    public override string SubSkillId
    {
        get { return _subSkillId; }
    }

    public string ConfigStr
    {
        get { return _configStr; }
    }

    public SkillTriggerBase[] List
    {
        get { return _list; }
    }

    public SubSkillBase[] NextSubSkill
    {
        get { return _nextSubSkill; }
    }

    public EventNotifyBase<ushort> Notify
    {
        get { return _notify; }
    }

    public GameObject Fx
    {
        get { return _fx; }
    }

    public float FxScale
    {
        get { return _fxScale; }
    }

    public Vector3 InitPos
    {
        get { return _initPos; }
    }

    public Dictionary<string, float> HitHistory
    {
        get { return _hitHistory; }
    }

    public override void Init(string mainSkillId, string subSkillId, string configStr)
    {
        _mainSkillId = mainSkillId;
        _subSkillId = subSkillId;
        _configStr = configStr;
        // Taken from SkillDic at once, since sub skills of other casts may parse under the same id.
        ParseSkillTxt.Instance.Parse(subSkillId, configStr);
        _skillTxt = ParseSkillTxt.Instance.SkillDic[subSkillId];

        _notify.add<GameObject>((ushort)FightMsg.CreateFx, OnCreateFx);
        _notify.add<bool>((ushort)FightMsg.SkillFinish, OnSkillFinish);
        // Sent when an effect's lifetime runs out, a jump lands or the hit budget is spent: the
        // sub skill is over just the same.
        _notify.add<bool>((ushort)FightMsg.DisableHit, OnSkillFinish);
        _notify.add<bool>((ushort)FightMsg.StopSkill, OnStopSkill);
    }

    public void SetStartParam(float delay)
    {
        _startDelay = delay;
    }

    public override void SetSkillTarget(SkillTarget skillTarget)
    {
        _skillTarget = skillTarget;
    }

    /// <summary>
    /// Joins the cast's target into the one the builder preset. A relative preset angle is added
    /// to the cast's angle (the spread of a volley); the cast's position wins when it has one.
    /// The preset target type stays.
    /// </summary>
    public void Combine(SkillTarget skillTarget)
    {
        Vector3 euler = _skillTarget.RelativeEuler ? skillTarget.StartEuler + _skillTarget.StartEuler : skillTarget.StartEuler;
        Vector3 pos = skillTarget.StartPos != Vector3.zero ? skillTarget.StartPos : _skillTarget.StartPos;
        string targetId = skillTarget.TargetId != null ? skillTarget.TargetId : _skillTarget.TargetId;
        SkillTarget combined = new SkillTarget(euler, pos, targetId, _skillTarget.TargetType, false);
        combined.PressTime = skillTarget.PressTime;
        _skillTarget = combined;
    }

    public void SetNextSkill(SubSkillBase[] nextSubSkill)
    {
        _nextSubSkill = nextSubSkill;
    }

    /// <summary>
    /// Carries a parent's hits over into this sub skill's own history.
    /// </summary>
    public void SetNextSkillHitHistory(Dictionary<string, float> hitHistory)
    {
        foreach (KeyValuePair<string, float> item in hitHistory)
        {
            _hitHistory[item.Key] = item.Value;
        }
    }

    public override void StartLogic(string atkerId)
    {
        _ctrl = RoomDataManager.instance.GetPlayerCtrl(atkerId);
        if (_startDelay > 0)
        {
            TimerSystem.Inst.AddTimer((int)(_startDelay * 1000), StartTriggers);
        }
        else
        {
            StartTriggers();
        }
    }

    protected void StartTriggers()
    {
        if (_isStop)
        {
            return;
        }
        _initPos = _ctrl.transform.position;
        List<SkillTriggerBase> list = new List<SkillTriggerBase>();
        for (int i = 0, imax = _skillTxt.TriggerName.Length; i < imax; i++)
        {
            // Parse leaves empty pieces of the script as null names.
            if (_skillTxt.TriggerName[i] == null)
            {
                continue;
            }
            SkillTriggerBase trigger = SkillHelper.GetTrigger(this, _skillTxt.TriggerName[i], _skillTxt.TriggerParam[i].Split(','), i);
            if (trigger != null)
            {
                list.Add(trigger);
                SkillTriggerManager.Instance.AddTrigger(trigger);
            }
        }
        _list = list.ToArray();
    }

    /// <summary>
    /// 105 from a start-effect trigger: the effect becomes this sub skill's, and the triggers that
    /// wait on it (fly, collider, aim) start.
    /// </summary>
    private void OnCreateFx(GameObject fx)
    {
        _fx = fx;
        _notify.broadcast((ushort)FightMsg.BroadTrigger);
    }

    private void OnSkillFinish(bool finishByHit)
    {
        SkillPerf.SkillFinish(finishByHit);
    }

    /// <summary>
    /// SkillMain's stop (false) or successful finish (true). A sub skill still in its start delay
    /// just never starts.
    /// </summary>
    private void OnStopSkill(bool success)
    {
        if (_list == null)
        {
            _isStop = true;
            return;
        }
        SkillPerf.SkillFinish(success);
    }

    /// <summary>
    /// Shows the rune's hit effect where the effect is now, for a finish without a hit.
    /// </summary>
    public void PlayHitFx()
    {
        if (_fx == null)
        {
            return;
        }
        RuneSkillData data = ParseSkillTxt.Instance.GetRuneSkillData(_mainSkillId);
        GameObject hitFx = GamePool.instance.GetGO(data.RuneFxData.Hit, true);
        if (hitFx != null)
        {
            hitFx.transform.position = _fx.transform.position;
            FxDuration fxDuration = hitFx.GetComponent<FxDuration>();
            if (fxDuration == null || fxDuration.DestroyTime <= 0)
            {
                TimerSystem.Inst.AddTimer(300, delegate
                {
                    GamePool.instance.RecycleGO(hitFx.name, hitFx.transform);
                });
            }
        }
    }

    /// <summary>
    /// Returns the effect to GamePool under its name and lets go of it. An effect with a positive
    /// FxDuration.DestroyTime returns to the pool by itself.
    /// </summary>
    public void RecycleGo()
    {
        if (_fx != null)
        {
            FxDuration fxDuration = _fx.GetComponent<FxDuration>();
            if (fxDuration == null || fxDuration.DestroyTime <= 0)
            {
                GamePool.instance.RecycleGO(_fx.name, _fx.transform);
            }
            _fx = null;
        }
    }

    /// <summary>
    /// Damage is settled on each hit by the HitTarget triggers, so the sub skill adds none.
    /// </summary>
    public override void CalculateDamage()
    {
    }
}
