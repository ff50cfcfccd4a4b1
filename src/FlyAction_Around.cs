/*
 * Collects the non-straight FlyActionBase motions: orbiting a character, sideways-bowed paths
 * between two points, bowed or direct homing on a target, a zigzag bouncing between corridor
 * walls, and an S-shaped weave. Each builds a FlyParam in Init from a speed string and a distance
 * string. Each moves the effect inside FlyUpdate and returns the distance value, or 0 once its own
 * end condition is met. Reset restores only Distance to the value captured in Init.
 */
using UnityEngine;

using System;
using FlyAction;

public class FlyAction_Around : FlyActionBase
{
    private FlyParam _param;
    private float _moveDisDelta;
    private float _maxDis;
    private CharacterBaseCtrl _ctrl;
    private Vector3 _dir = Vector3.zero;
    private float _radius = 0.8f;
    private bool _firstFrame;

    public FlyAction_Around(CharacterBaseCtrl ctrl)
    {
        _ctrl = ctrl;
    }

    public override void Init(string[] param)
    {
        _param = new FlyParam();
        // Speed is scaled by 50 and used as degrees per second for RotateAround, and distance is
        // scaled by 90 as the total degrees to turn. Example: parameters 2 and 4 give 100 degrees
        // per second and 360 degrees, one full turn in 3.6 s.
        _param.Speed = ValueParseTool.ToFloat(param[0]) * 50;
        _param.Distance = ValueParseTool.ToFloat(param[1]) * 90;
        _maxDis = _param.Distance;
        _firstFrame = true;
    }
    public override float FlyUpdate(GameObject Fx)
    {
        // On the first update the effect is placed at the current radius, 60 degrees left of world
        // forward from the character, which gives the orbit its starting point.
        if (_firstFrame)
        {
            Fx.transform.position = _ctrl.transform.position + Quaternion.Euler(0, -60, 0) * Vector3.forward * _radius;
            _firstFrame = false;
        }
        _moveDisDelta = _param.Speed * Time.deltaTime;

        // When the owner dies, the effect is hidden and SkillFinish is broadcast with false. The
        // activeSelf check stops this from repeating on later frames while the distance keeps
        // counting down.
        if (_ctrl.HasDead && Fx.activeSelf)
        {
            Fx.SetActive(false);
            _ctrl.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
        }
        else
        {
            // The direction from the character loses its height, then the effect is put back at
            // the radius times the character's y scale, so the orbit travels with the character.
            _dir = (Fx.transform.position - _ctrl.transform.position).normalized;

            _dir.y = 0;
            Fx.transform.position = _ctrl.transform.position + _dir * _radius * _ctrl.transform.localScale.y;
            // The radius grows by 0.8 per second, turning the circle into a spiral: after 2 s it
            // is 0.8 + 1.6 = 2.4 before scaling.
            _radius += Time.deltaTime * 0.8f;
            Fx.transform.RotateAround(_ctrl.transform.position, Vector3.up, _moveDisDelta);
        }

        _param.Distance -= _moveDisDelta;

        return _param.Distance;
    }
    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Moves an effect from the owner toward a point Distance away along dir, bowed sideways by a sine
/// offset. Progress is a 0 to 100 counter that advances a fixed amount per call, whatever the frame
/// time.
/// </summary>
public class FlyActionCurve : FlyActionBase
{
    protected FlyParam _param;
    protected float _maxDis;
    protected float _disXiShu;
    protected float _speedXishu;
    protected Vector3 _endPos;
    protected Vector3 _startPos;
    protected Transform _ctrlTrans;
    protected float _index;
    protected Vector3 _dir;
    protected float _defaultSpeed = 16;
    protected float _defaultDis = 12;

    public FlyActionCurve(Transform ctrlTrans, Vector3 dir)
    {
        _ctrlTrans = ctrlTrans;
        _dir = dir;
    }

    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = float.Parse(param[0]);
        _param.Distance = float.Parse(param[1]);

        _maxDis = _param.Distance;
        // Example: speed 24 and distance 6 give _speedXishu 2 and _disXiShu 0.5. Progress then
        // rises by 4 per call, the 26th call returns 0, and the peak sideways offset is 1.75.
        _disXiShu = _param.Distance / _defaultDis;
        _speedXishu = _param.Speed / _defaultDis;

        // Start and end are pinned at height 0.8, so the path stays level whatever the owner's
        // height.
        _startPos = _ctrlTrans.position;
        _startPos.y = 0.8f;

        _endPos = _ctrlTrans.position + _dir * _param.Distance;
        _endPos.y = 0.8f;
    }
    public override float FlyUpdate(GameObject Fx)
    {
        _index += 2f * _speedXishu;

        if (_index > 100f)
        {
            return 0;
        }

        // 速度和距离

        Vector3 curPos = Vector3.Lerp(_startPos, _endPos, _index / 100);

        // The effect is placed on the straight line first, so the TransformPoint below offsets it
        // along its own local x axis.
        Fx.transform.position = curPos;

        // 移动curPos 往左右方向，左右移动的速度由最开始慢速到快速加速到快速一点速度放慢 x = 3*sin 90

        Vector3 retPos = new Vector3(Mathf.Lerp(0, 3.5f * _disXiShu, Mathf.Sin(_index / 100 * 3.1415927f)), 0, 0);
        // The offset is 3.5 times _disXiShu scaled by sin(pi * progress / 100), which is zero at
        // both ends and largest halfway.
        curPos = Fx.transform.TransformPoint(retPos);
        Fx.transform.position = curPos;
        // Distance never decreases here, so the configured distance is returned until the progress
        // check returns 0.
        return _param.Distance;
    }
    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Same bowed path as FlyActionCurve, with a peak offset of 1.5 times _disXiShu instead of 3.5.
/// </summary>
public class FlyAction_Curve2 : FlyActionBase
{
    private FlyParam _param;
    private float _maxDis;
    private float _disXiShu;
    private float _speedXishu;
    private Vector3 _endPos;
    private Vector3 _startPos;
    private Transform _ctrlTrans;
    private float _index;
    private Vector3 _dir;
    private float _defaultSpeed = 16;
    private float _defaultDis = 12f;

    public FlyAction_Curve2(Transform ctrlTrans, Vector3 dir)
    {
        _ctrlTrans = ctrlTrans;
        _dir = dir;
    }

    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = float.Parse(param[0]);
        _param.Distance = float.Parse(param[1]);

        _maxDis = _param.Distance;
        _disXiShu = _param.Distance / _defaultDis;
        _speedXishu = _param.Speed / _defaultDis;

        _startPos = _ctrlTrans.position;
        _startPos.y = 0.8f;

        _endPos = _ctrlTrans.position + _dir * _param.Distance;
        _endPos.y = 0.8f;
    }
    public override float FlyUpdate(GameObject Fx)
    {
        _index += 2f * _speedXishu;

        if (_index > 100f)
        {
            return 0;
        }

        // 速度和距离

        Vector3 curPos = Vector3.Lerp(_startPos, _endPos, _index / 100);

        Fx.transform.position = curPos;

        // 移动curPos 往左右方向，左右移动的速度由最开始慢速到快速加速到快速一点速度放慢 x = 3*sin 90

        Vector3 retPos = new Vector3(Mathf.Lerp(0, 1.5f * _disXiShu, Mathf.Sin(_index / 100 * 3.1415927f)), 0, 0);
        curPos = Fx.transform.TransformPoint(retPos);
        Fx.transform.position = curPos;
        return _param.Distance;
    }
    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Bowed homing flight: the end point tracks a live target, and the flight ends on getting close to
/// it rather than on a progress count.
/// </summary>
public class FlyAction_CurveFollow : FlyActionCurve
{
    protected CharacterBaseCtrl _ctrl;
    private Vector3 _oldDir;
    private float _angle;
    protected float _curveTime = 0.5f;

    private float _width = 3;
    protected float _curTime;

    public FlyAction_CurveFollow(Transform ctrlTrans, Vector3 dir) : base(ctrlTrans, dir)
    {
    }

    /// <summary>
    /// Init here sets neither start nor end, so SetTarget must run before the first FlyUpdate. The
    /// sign of angle picks the bow side, and its size sets a random width between |angle| and 1.5
    /// |angle|; for example, -4 gives 4 to 6 toward negative local x.
    /// </summary>
    public void SetTarget(CharacterBaseCtrl followCtrl, float angle, Vector3 startPos)
    {
        _ctrl = followCtrl;
        _endPos = _ctrl.transform.position;
        _endPos.y = 0.8f;

        this._angle = angle;

        _width = UnityEngine.Random.Range(Mathf.Abs(this._angle), Mathf.Abs(this._angle * 1.5f));

        _curTime = 0;
        _curveTime = UnityEngine.Random.Range(0.2f, 0.5f);
        this._startPos = startPos;
        this._startPos.y = 0.8f;
    }

    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = float.Parse(param[0]);
        _param.Distance = float.Parse(param[1]);

        _maxDis = _param.Distance;
        _disXiShu = _param.Distance / _defaultDis;
        _speedXishu = _param.Speed / _defaultDis;

        // Unlike the base class, Init restarts progress at 0, so one instance can fly again.
        _index = 0;
    }

    public override float FlyUpdate(GameObject Fx)
    {
        _index += 2f * _speedXishu;

        _curTime += Time.deltaTime;

        // After the target dies or is null, its last known position stays the goal.
        if (_ctrl != null && !_ctrl.HasDead)
        {
            _endPos = _ctrl.transform.position;
            _endPos.y = 0.8f;
        }

        // 速度和距离
        Vector3 curPos = Vector3.Lerp(_startPos, _endPos, _index / 100);

        Fx.transform.position = curPos;

        // 移动curPos 往左右方向，左右移动的速度由最开始慢速到快速加速到快速一点速度放慢 x = 3*sin 90

        Vector3 retPos = new Vector3((this._angle < 0 ? -1 : 1) * Mathf.Lerp(0, _width * _disXiShu, Mathf.Sin(_index / 100 * 3.1415927f)), 0, 0);
        // Past 100 progress both lerps clamp, leaving the effect on the end point, so the
        // closeness test below ends the flight.
        curPos = Fx.transform.TransformPoint(retPos);
        Fx.transform.position = curPos;

        Vector3 sedir = _endPos - Fx.transform.position;
        sedir.y = 0;


        // 0.16 is the square of 0.4, the flat distance that counts as arrival.
        if (Vector3.SqrMagnitude(sedir) < 0.16f)
        {
            return 0;
        }
        return _param.Distance;
    }

    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Homes straight at a target, turning to face it each frame; without a live target it keeps flying
/// along its current forward.
/// </summary>
public class FlyAction_Follow : FlyActionBase
{
    private FlyParam _param;
    private float _moveDisDelta;
    private CharacterBaseCtrl _ctrl;
    private float _maxDis;
    private Vector3 _oldDir;

    public FlyAction_Follow()
    {

    }

    public void SetTarget(CharacterBaseCtrl followCtrl)
    {
        _ctrl = followCtrl;
    }
    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = ValueParseTool.ToFloat(param[0]);
        _param.Distance = ValueParseTool.ToFloat(param[1]);

        _maxDis = _param.Distance;
    }
    public override float FlyUpdate(GameObject Fx)
    {
        _moveDisDelta = _param.Speed * Time.deltaTime;
        if (_ctrl == null || _ctrl.HasDead)
        {
            Fx.transform.position += Fx.transform.forward * _moveDisDelta;
        }
        else if (!_ctrl.HasDead)
        {
            _oldDir = (_ctrl.transform.position - Fx.transform.position).normalized;

            Fx.transform.LookAt(_ctrl.transform.position);
            Fx.transform.position += _oldDir * _moveDisDelta;
            // Getting within 0.1 units (squared 0.01) returns 0 at once, skipping this frame's
            // countdown.
            if (Vector3.SqrMagnitude(_ctrl.transform.position - Fx.transform.position) < 0.01f)
            {
                return 0;
            }
        }
        // The countdown runs in both branches, so the returned range keeps shrinking even if the
        // target is never reached.
        _param.Distance -= _moveDisDelta;
        return _param.Distance;
    }
    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Bounces an effect between walls 2 units either side of a helper transform placed at the owner
/// and aligned with the shot point. It ends once the effect has travelled the maximum distance
/// along that corridor.
/// </summary>
public class FlyAction_ReflectFly : FlyActionBase
{
    private Transform _trans;
    private CharacterBaseCtrl _ctrl;
    private FlyParam _param;
    private float _moveDisDelta;
    private Vector3 _dir = Vector3.zero;
    private float _maxDis;
    private float _width = 2;
    private Vector3 _leftNormal;
    private Vector3 _rightNormal;
    private Vector3 _fxPos;
    private System.Random _random;
    private float _randomAngleNormal;

    public FlyAction_ReflectFly(CharacterBaseCtrl ctrl)
    {
        _ctrl = ctrl;
        // The start direction is the model's forward turned 30 to 60 degrees to a random side,
        // flattened to the ground.
        _dir = Quaternion.Euler(0, RandomTool.Range(30f, 60f) * (RandomTool.Range(0, 100) > 50 ? 1 : -1), 0) * _ctrl.characterAni.transform.forward;
        _dir.y = 0;
        var go = new GameObject();
        _trans = go.transform;
        _trans.rotation = _ctrl.bulletShotPoint_T.transform.rotation;
        _trans.position = _ctrl.transform.position;
    }
    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = ValueParseTool.ToFloat(param[0]);
        _param.Distance = ValueParseTool.ToFloat(param[1]);
        _maxDis = _param.Distance;

        _rightNormal = _trans.TransformPoint(new Vector3(_width, 0, _maxDis)) - (_trans.position + _trans.right * _width);
        _rightNormal = _rightNormal.normalized;
        _rightNormal.y = 0;

        _leftNormal = _trans.TransformPoint(new Vector3(-_width, 0, _maxDis)) - (_trans.position + _trans.right * -_width);
        _leftNormal = _leftNormal.normalized;
        _leftNormal.y = 0;
        // A random tilt of 0 to 6 degrees is applied to the wall normal at each bounce, so
        // reflections are not exact mirror images.
        _randomAngleNormal = RandomTool.Range(0f, 6);
    }
    public override float FlyUpdate(GameObject Fx)
    {
        _moveDisDelta = _param.Speed * Time.deltaTime;
        Fx.transform.position += _dir * _moveDisDelta;
        // In the corridor's local frame, x is the offset from the centre line and z is the
        // distance travelled along it.
        _fxPos = _trans.InverseTransformPoint(Fx.transform.position);
        if (Reflect(_fxPos))
        {
            // The left wall reflects off the corridor's right vector and the right wall off its
            // negation, each tilted, which flips the sideways motion back toward the centre.
            if (IsLeft(_fxPos))
            {
                _dir = Vector3.Reflect(_dir, Quaternion.Euler(0, -_randomAngleNormal, 0) * _trans.right);
            }
            else
            {
                _dir = Vector3.Reflect(_dir, Quaternion.Euler(0, _randomAngleNormal, 0) * _trans.right * -1);
            }
        }
        if (_fxPos.z < _maxDis)
        {
            return _param.Distance;
        }
        // The helper transform is destroyed when the flight ends.
        GameObject.Destroy(_trans.gameObject);
        return 0;
    }

    private bool IsLeft(Vector3 localPos)
    {
        if (localPos.x < 0)
        {
            return true;
        }
        return false;
    }
    private bool Reflect(Vector3 localPos)
    {
        if (localPos.x >= _width || localPos.x <= -_width)
        {
            return true;
        }
        return false;
    }
    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}

/// <summary>
/// Weaves an effect in an S-shape along the owner's forward. Progress is an angle from 0 to 720
/// degrees, giving two full sine periods of sideways swing.
/// </summary>
public class FlyAction_SLine : FlyActionBase
{
    protected FlyParam _param;
    protected float _maxDis;
    protected float _disXiShu;
    protected float _speedXishu;
    protected Vector3 _endPos;
    protected Vector3 _startPos;
    protected Transform _ctrlTrans;
    private float _angle;
    protected Vector3 _dir;
    protected float _defaultSpeed = 16;
    protected float _defaultDis = 12;
    private float _defaultAngle = 720;
    private int randomDir;

    public FlyAction_SLine(Transform ctrlTrans)
    {
        _ctrlTrans = ctrlTrans;
        _dir = _ctrlTrans.forward;
    }

    public override void Init(string[] param)
    {
        _param = new FlyParam();
        _param.Speed = float.Parse(param[0]);
        _param.Distance = float.Parse(param[1]);

        _maxDis = _param.Distance;
        _disXiShu = _param.Distance / _defaultDis;
        _speedXishu = _param.Speed / _defaultDis;

        _startPos = _ctrlTrans.position;
        _startPos.y = 0.8f;

        _endPos = _ctrlTrans.position + _dir * _param.Distance;

        // Random.Range(0, 100) yields 0 to 99, so values 51 to 99 start the swing toward +1 and 0
        // to 50 toward -1.
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            randomDir = 1;
        }
        else
        {
            randomDir = -1;
        }
        _endPos.y = 0.8f;
    }
    public override float FlyUpdate(GameObject Fx)
    {
        // Example: speed 12 gives 6 degrees per call, so the 121st call passes 720 and returns 0.
        _angle += 6 * _speedXishu;

        if (_angle > this._defaultAngle)
        {
            return 0;
        }

        // 速度和距离

        Vector3 curPos = Vector3.Lerp(_startPos, _endPos, _angle / _defaultAngle);

        Fx.transform.position = curPos;

        // 移动curPos 往左右方向，左右移动的速度由最开始慢速到快速加速到快速一点速度放慢 x = 3*sin 90
        float sin = Mathf.Sin(_angle * (Mathf.PI / 180.0f));
        // The offset is 3 times _disXiShu scaled by |sin|, with the sign restored. At 90 degrees
        // and distance 12, it is 3 units toward the randomDir side.
        Vector3 retPos = new Vector3(randomDir * (sin > 0 ? 1 : -1) * Mathf.Lerp(0, 3 * _disXiShu, Mathf.Abs(sin)), 0, 0);
        curPos = Fx.transform.TransformPoint(retPos);
        Fx.transform.position = curPos;
        return _param.Distance;
    }

    public override void Reset()
    {
        _param.Distance = _maxDis;
    }
}
