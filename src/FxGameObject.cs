/*
 * Wraps a spawned effect that appears after a delay and is hidden again, either after a set
 * lifetime or once it has moved a set distance. CreateFx must run first, because Execute, Show,
 * Hide and Move all use FxObj. The finish callback stored by CreateFx is what the subclasses
 * invoke when the effect ends. Timing goes through TimerSystem in whole milliseconds.
 */
using UnityEngine;

public class FxGameObject
{
	protected string _fxName;
	protected float _startTime;
	protected bool _running;
	protected Callback _callFinish;

	public bool Running { get { return _running; } }
	public float StartTime { get { return _startTime; } }
	public string FxName { get { return _fxName; } }

	public GameObject FxObj;

	public FxGameObject(string name, float startTime)
	{
		_fxName = name;
		_startTime = startTime;
	}

	public void CreateFx(Transform transform, Vector3 pos, bool isFollow, Callback callFinish)
	{
		FxObj = SkillTools.CreateFx(_fxName, transform, pos, isFollow);
		_callFinish = callFinish;
	}

	public void Execute()
	{
		// Seconds become milliseconds rounded up, so 0.25 becomes 250 and 0.0004 becomes 1.
		TimerSystem.Inst.AddTimer(Mathf.CeilToInt(_startTime * 1000), Show);
	}

	public virtual void Move(Vector3 movement)
	{
		FxObj.transform.position += movement;
	}

	public virtual void Show()
	{
		_running = true;
		FxObj.SetActive(true);
	}

	public virtual void Hide()
	{
		_running = false;
		FxObj.SetActive(false);
	}
}

/// <summary>
/// 计时Fx
/// </summary>
public class FxGameObject_Timer : FxGameObject
{
	private float _lifeTime = -1;

	public float LifeTime { get { return _lifeTime; } }

	public FxGameObject_Timer(string name, float startTime, float lifeTime) : base(name, startTime)
	{
		_lifeTime = lifeTime;
	}

	public override void Show()
	{
		base.Show();
		// The finish callback and Hide are both scheduled for the same lifetime, rounded up to
		// whole milliseconds and counted from the moment the effect shows.
		TimerSystem.Inst.AddTimer(Mathf.CeilToInt(_lifeTime * 1000), _callFinish);
		TimerSystem.Inst.AddTimer(Mathf.CeilToInt(_lifeTime * 1000), Hide);
	}
}

/// <summary>
/// 计距离Fx
/// </summary>
public class FxGameObject_Distance : FxGameObject
{
	private float _curDis;
	private float _maxDistance = -1;

	public float MaxDistance { get { return _maxDistance; } }

	public FxGameObject_Distance(string name, float startTime, float distance) : base(name, startTime)
	{
		_maxDistance = distance;
	}

	public override void Show()
	{
		base.Show();
		// The distance restarts at each show, so a reused effect travels its full range again.
		_curDis = 0;
	}

	public override void Move(Vector3 movement)
	{
		base.Move(movement);
		_curDis += movement.magnitude;
		// The effect finishes once the summed step lengths reach the limit: with a limit of 10 and
		// steps of 4, the third Move brings the total to 12, which calls the finish callback and
		// hides the effect.
		if (_curDis >= _maxDistance)
		{
			_callFinish();
			Hide();
		}
	}
}
