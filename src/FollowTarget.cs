/// <summary>
/// 摄像机跟随主角移动
/// </summary>

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FollowTarget : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one reached here; the timer callbacks
    /// below go through this field.
    /// </summary>
    public static FollowTarget instance;
    public Transform target;
    public bool IsWindowShow = false;
    [HideInInspector]
    public Camera cam;
    public float distance = 10.0f;
    /// <summary>
    /// The zoom target that LateUpdate eases the camera size toward each frame.
    /// </summary>
    public float OrthographicSize = 10.0f;
    public float height = 5.0f;
    [Tooltip("跟随目标速度插值x，0<x<1，越大越快跟上")]
    public float FollowLerpSpeed = 0.1f;
    [HideInInspector]
    public Transform camTransform;

    /// <summary>
    /// The starting value of the smoothed follow point.
    /// </summary>
    public Vector3 InitPos;
    private Vector3 lerpTargetPos;
    private float curCameraSize;

	public LayerMask respawnMask;
    /// <summary>
    /// Shake tweens this transform's local position, and LateUpdate adds that offset to the camera.
    /// </summary>
    public Transform shake_T;

    private Tweener shakeTweener;
    public enum SkillShakeType { Cast, Fire, Hit }

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    private static Callback lt;
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator Start()
    {
        WindowShow();
        cam = GetComponent<Camera>();
		cam.orthographicSize = 15.0f;
        curCameraSize = cam.orthographicSize;
        camTransform = transform;
        lerpTargetPos = InitPos;

        // In guide mode the camera follows at full speed for 3 s, then falls back to 0.1.
        if (GameDataManager.IsOpenGuide)
        {
            FollowLerpSpeed = 1.0f;
            yield return new WaitForSeconds(3.0f);
            FollowLerpSpeed = 0.1f;
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // A fixed per-frame factor, so the easing speed depends on frame rate.
        curCameraSize = Mathf.Lerp(curCameraSize, OrthographicSize,0.05f);
		cam.orthographicSize = curCameraSize;
        // With no target, or while zoomed out past 10.5, the camera stays still but its size keeps
        // easing.
        if (!target || cam.orthographicSize > 10.50f) return;
        //跟随的抖动问题 考虑用插值解决 比如摄像机在大部分时间跟随玩家双倍速度 靠近玩家时降至正常速度
        lerpTargetPos = Vector3.Lerp(lerpTargetPos, target.position, FollowLerpSpeed);

        Quaternion _rotate = Quaternion.Euler(0, transform.eulerAngles.y, 0);
        
        Vector3 tranPos = lerpTargetPos;

        // The camera is first placed behind the point along its current yaw and raised by height,
        // then turned to look at the point and pulled back along its new forward to exactly
        // distance. Height therefore sets only the pitch. With distance 10 and height 5, the final
        // offset is about 8.94 back and 4.47 up.
        tranPos -= _rotate * Vector3.forward * Mathf.Abs(distance);
        tranPos.y = lerpTargetPos.y + Mathf.Abs(height);
        transform.position = tranPos;
        transform.LookAt(lerpTargetPos);
        transform.position = lerpTargetPos - transform.forward * Mathf.Abs(distance);
        // The shake offset is added after LookAt, so it moves the camera without turning it.
        transform.position += shake_T.localPosition;
    }

    void WindowShow()
    {
        if (IsWindowShow)
        {
            // Above 1 only when height over width exceeds 16/9. For 1080x2400 the value is 1.25,
            // giving a viewport height of 0.774/1.25 ≈ 0.619 centred at y ≈ 0.19.
            float canvHei = 0.5625f / Screen.width * Screen.height;
            if (canvHei > 1)
            {
                GetComponent<Camera>().rect = new Rect(0.09099999f, (1-0.774f/canvHei)*0.5f, 0.818f, 0.774f / canvHei);
            }
            else
            {
                GetComponent<Camera>().rect = new Rect((1- 0.818f * canvHei)*0.5f, 0.113000005f, 0.818f*canvHei, 0.774f );
            }
        }
    }

    public void HideMask(bool shouldHide)
    {
        if(shouldHide)
        {
            // Clearing respawnMask's bits hides those layers; the else branch ORs them back.
            cam.cullingMask = cam.cullingMask & ~respawnMask;
        }
        else
        {
            cam.cullingMask = cam.cullingMask | respawnMask;
        }
    }

    //设置摄像机跟随目标
    public void SetTarget(Transform t)
    {
        target = t;
        // Below guide level 2 the camera snaps to the new target, then returns to 0.1 after 2000
        // in AddTimer units, the same units AtkShake gets from seconds times 1000.
        if (GameDataManager.GuideLevel < 2)
        {
            FollowLerpSpeed = 1f;
            TimerSystem.Inst.AddTimer(2000, new Callback(() =>
            {
                instance.FollowLerpSpeed = 0.1f;
            }));
        }
    }

    public void ShakeCamera_BeAtk()
    {
        // Stopping any running shake and zeroing the offset keeps shakes from stacking or leaving
        // a residual offset.
        if(shakeTweener != null && shakeTweener.IsPlaying())
        {
            shakeTweener.Kill();
        }
        shake_T.localPosition = Vector3.zero;
        // DOTween arguments: 0.5 s duration, 0.1 strength, vibrato 30, randomness 45, no snapping,
        // fading out.
        shakeTweener = shake_T.DOShakePosition(0.5f, 0.1f, 30, 45.0f, false, true);
    }
    public void ShakeCamera(float power , float time = 0.3f)
    {
        if (shakeTweener != null && shakeTweener.IsPlaying())
        {
            shakeTweener.Kill();
        }
        shake_T.localPosition = Vector3.zero;
        shakeTweener = shake_T.DOShakePosition(time, power, 30, 45.0f, false, true);
    }

    /// <summary>
    /// Delay, duration and strength come from the skill table for the given phase. It shakes only
    /// when both duration and strength are positive, and a delay of 0.25 s becomes a timer of 250.
    /// </summary>
    public void AtkShake(int skillId ,SkillShakeType type)
    {
        RefSkillInfo _info = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillId);
        if (_info == null)
        {
            return;
        }

        float _delay = 0.0f;
        float _time = 0.0f;
        float _power = 0.0f;
        switch (type)
        {
            case SkillShakeType.Cast:
                _delay = _info.StartShakeDelay;
                _time = _info.StartShakeTime;
                _power = _info.StartShakePower;
                break;
            case SkillShakeType.Fire:
                _delay = _info.FireShakeDelay;
                _time = _info.FireShakeTime;
                _power = _info.FireShakePower;
                break;
            case SkillShakeType.Hit:
                _delay = _info.HitShakeDelay;
                _time = _info.HitShakeTime;
                _power = _info.HitShakePower;
                break;
        }
        if (_time > 0.0f && _power > 0.0f)
        {
            if (_delay > 0.0f)
            {
                TimerSystem.Inst.AddTimer((int)(_delay * 1000), new Callback(() =>
                {
                    instance.ShakeCamera(_power, _time);
                }));
            }
            else
            {
                instance.ShakeCamera(_power, _time);
            }
        }
    }

    /// <summary>
    /// Same flow for rune skills keyed by string, except the Cast phase reads the CastShake fields.
    /// </summary>
    public void AtkShake(string skillId, SkillShakeType type)
    {
        RefRuneSkillData _info = BaseRefDataSingleton<RefRuneSkillDataList>.Instance.GetDataByRuneSkillId(skillId);
        if (_info == null)
        {
            return;
        }

        float _delay = 0.0f;
        float _time = 0.0f;
        float _power = 0.0f;
        switch (type)
        {
            case SkillShakeType.Cast:
                _delay = _info.CastShakeDelay;
                _time = _info.CastShakeTime;
                _power = _info.CastShakePower;
                break;
            case SkillShakeType.Fire:
                _delay = _info.FireShakeDelay;
                _time = _info.FireShakeTime;
                _power = _info.FireShakePower;
                break;
            case SkillShakeType.Hit:
                _delay = _info.HitShakeDelay;
                _time = _info.HitShakeTime;
                _power = _info.HitShakePower;
                break;
        }
        if (_time > 0.0f && _power > 0.0f)
        {
            if (_delay > 0.0f)
            {
                TimerSystem.Inst.AddTimer((int)(_delay * 1000), new Callback(() =>
                {
                    instance.ShakeCamera(_power, _time);
                }));
            }
            else
            {
                instance.ShakeCamera(_power, _time);
            }
        }
    }
}
