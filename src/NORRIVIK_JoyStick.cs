/*
 * A UI joystick that turns pointer drags, or with UseUnityAxis the Horizontal and Vertical axes,
 * into a direction of length at most 1, published each frame through onMove. It also raises touch
 * start and end, long-press, cancel and raw Drag callbacks. Pointer events and Update share
 * _clickAxisFingerCount, which counts held pointers and key presses; the thumb moves only while
 * exactly one is active. Release and ResetJoyStick start a return that Update eases back to rest.
 * Awake needs bgImage and thumbTransform, plus AreaImage when UseUnityAxis is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Photon.Pun;

public class NORRIVIK_JoyStick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler
{
    [Tooltip("使用WASD方向键控制行走的开关，建议不勾选，在手机上没有作用，电脑测试用")]
    public bool UseUnityAxis = false;
    private Vector2 unityAxisV2 = Vector2.zero;
    [Tooltip("背景框图片")]
    public Image bgImage;
    public RectTransform AreaImage;
    [Tooltip("摇杆按钮RectTransform，模式居中置零")]
    public RectTransform thumbTransform;
    /// <summary>
    /// The rest position of the background in its parent's local space, restored on release, return
    /// and disable.
    /// </summary>
    public Vector3 ResetPos = new Vector3(-157, -266, 0);

    private bool _isReturnning;
    private bool _inDrag;
    public bool _isInitDrag;
    private bool _inReset;
    private float _radius;
    private float _dragRadius;
    private RectTransform bgRectTrans;
    private Vector3 _draggingDir;
    private int _frameCounter2 = 0;
    Vector3 MaxZone = new Vector3(Screen.width * 0.5f, Screen.height, 0);
    Vector3 MinZone = new Vector3(0, 0, 0);

    /// <summary>
    /// Separate from UseUnityAxis: it moves the background under the finger on press and keeps the
    /// thumb active on disable.
    /// </summary>
    public bool _isUnityAxis;
    public bool isSlient;
    [Tooltip("不使用摇杆时隐藏背景框")]
    public bool HideBgWhenNotActive = true;
    public bool isDrag = true;
    /// <summary>
    /// Passed to onTouchEnd and set back to true after each release.
    /// </summary>
    private bool _isFire = true; //是否释放技能特有
    private bool _isPointerDown = false;

    public Action<Vector2> onTouchStart;
    public Action<bool> onTouchEnd;
    public Action onMoveStart;
    public Action OnLongPress;
    public Action<Vector2> onMove;
    public Action OnUpdate;
    public Action<bool> OnCancelSkill;
    [Tooltip("特殊控制模式，底盘也可移动")]
    public bool OnSpecialCtrl;
    public bool CanDragThumb = true;
    private const string unityAxisX = "Horizontal";
    private const string unityAxisY = "Vertical";
    private float _skillRadius;
    private int _clickAxisFingerCount = 0;
    private bool _longPressTriggered;
    private float _timePressStarted;
    private bool _clickKeyboard;
    private float _delta;
    /// <summary>
    /// Seconds a pointer must stay down before OnLongPress fires once.
    /// </summary>
    private float _pressThreshold = 0.8f;

    //获取偏移方向
    Vector3 _fingerStartPos = Vector2.zero;


    private void Awake()
    {
        bgRectTrans = bgImage.GetComponent<RectTransform>();
        // Radii as fractions of the background width; width 200 gives 45.6 for axis clamping, 30
        // for the inner dead zone and 60 for the pointer clamp.
        _radius = bgRectTrans.sizeDelta.x * 0.228f;
        _dragRadius = bgRectTrans.sizeDelta.x * 0.15f;
        _skillRadius = bgRectTrans.sizeDelta.x * 0.3f;
        if (UseUnityAxis)
        {
            // Zone bounds come from the background position and AreaImage size, inset by fixed
            // pixel margins.
            MaxZone = new Vector3(bgRectTrans.position.x + AreaImage.rect.width * 0.5f - 130, bgRectTrans.position.y + AreaImage.rect.height * 0.5f - 70, 0);
            MinZone = new Vector3(bgRectTrans.position.x - AreaImage.rect.width * 0.5f + 150, bgRectTrans.position.y - AreaImage.rect.height * 0.5f + 230, 0);
        }

        if (HideBgWhenNotActive)
        {
            bgImage.enabled = false;
        }
        thumbTransform.localPosition = Vector3.zero;
    }

    void Update()
    {
        if (_isReturnning)
        {
            // Each frame halves the thumb's distance and snaps it under 9 units: from 60 it goes
            // to 30, then 15, then 7.5, which snaps to zero on the third frame.
            thumbTransform.localPosition = Vector3.Lerp(thumbTransform.localPosition, Vector3.zero, 0.5f);
            if (thumbTransform.localPosition.magnitude < 9.0f && thumbTransform.localPosition != Vector3.zero)
            {
                thumbTransform.localPosition = Vector3.zero;
            }

            //底盘回弹
            bgRectTrans.localPosition = Vector3.Lerp(bgRectTrans.localPosition, ResetPos, 0.5f);
            // The return ends only when the background is within 9 units of ResetPos and the thumb
            // sits exactly at zero.
            if ((bgRectTrans.localPosition - ResetPos).magnitude < 9.0f)
            {
                if (bgRectTrans.localPosition != ResetPos)
                {
                    bgRectTrans.localPosition = ResetPos;
                }
                if (thumbTransform.localPosition == Vector3.zero)
                {
                    _isReturnning = false;
                }
            }
        }

        // Fires at most once per press, since only OnPointerDown resets _longPressTriggered;
        // release or dragging past _skillRadius clears _isPointerDown and stops it.
        if (_isPointerDown && !_longPressTriggered && Time.time - _timePressStarted > _pressThreshold)
        {
            _longPressTriggered = true;
            if (OnLongPress != null)
            {
                OnLongPress();
            }
        }

        // onMove receives the last direction every frame while dragging, even when the pointer is
        // still.
        if (_inDrag && onMove != null)
        {
            onMove(_draggingDir);
        }

        if (OnUpdate != null)
        {
            OnUpdate();
        }

        // Holding either button counts as one pointer once; begin-drag runs when the stored axis
        // was zero, and release runs once both buttons are up.
        if (UseUnityAxis)
        {
            if (Input.GetButton(unityAxisX) || Input.GetButton(unityAxisY))
            {
                if (!_clickKeyboard)
                {
                    _clickAxisFingerCount++;
                    _clickKeyboard = true;
                }
                if (unityAxisV2 == Vector2.zero)
                {
                    OnBeginDrag(null);
                }
                unityAxisV2 = new Vector2(Input.GetAxis(unityAxisX), Input.GetAxis(unityAxisY));
                SetDraggedPosition(unityAxisV2);
            }
            if (!Input.GetButton(unityAxisX) && !Input.GetButton(unityAxisY))
            {
                if (unityAxisV2 != Vector2.zero)
                {
                    if (_clickKeyboard)
                    {
                        _clickAxisFingerCount--;
                        _clickKeyboard = false;
                    }
                    OnPointerUp(null);
                    unityAxisV2 = Vector2.zero;
                }
            }
        }
    }
    /// <summary>
    /// Forces a release in axis mode even when nothing is held; the count drops to -1, and the
    /// release branch resets it to 0.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (UseUnityAxis)
        {
            OnPointerUp(null);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        _timePressStarted = Time.time;
        _isPointerDown = true;
        _longPressTriggered = false;
        // Press timing is recorded before this check, so long-press timing still runs while
        // silent.
        if (!UseUnityAxis && isSlient)
        {
            return;
        }

        _clickAxisFingerCount++;
        // In axis mode only the first pointer shows the background and calls onTouchStart; later
        // ones only raise the count.
        if (UseUnityAxis && _clickAxisFingerCount != 1)
        {
            return;
        }
        
        if (HideBgWhenNotActive)
        {
            bgImage.enabled = true;
		}
        if (_isUnityAxis)
        {
            bgRectTrans.position = eventData.position;
        }

        _fingerStartPos = eventData.position;
        if(onTouchStart != null)
        {
            onTouchStart(eventData.position);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isPointerDown = false;

        // After ResetJoyStick, the next release only lowers the count, so no onTouchEnd fires for
        // the interrupted press.
        if (_inReset)
        {
            _inReset = false;
            _clickAxisFingerCount = Mathf.Max(0, _clickAxisFingerCount - 1);
            return;
        }

        _clickAxisFingerCount--;
        // In pointer mode every release resets; in axis mode only the last one does. A held key
        // plus a finger gives a count of 2, so lifting the finger leaves 1 and no reset.
        if (!UseUnityAxis || _clickAxisFingerCount <= 0)
        {
            _fingerStartPos = Vector3.zero;

            if (HideBgWhenNotActive)
            {
                bgImage.enabled = false;
            }

            _inDrag = false;
            _clickAxisFingerCount = 0;
            _isReturnning = true;
            // The background snaps home at once, so the eased return in Update mostly moves the
            // thumb.
            bgRectTrans.localPosition = ResetPos;

            if(onTouchEnd != null)
            {
                onTouchEnd(_isFire);
            }
            _isInitDrag = false;
            _isFire = true;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _inDrag = true;
        if(onMoveStart != null)
        {
            onMoveStart();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // OnBeginDrag must run first, and isDrag must be true.
        if (!_inDrag)
        {
            return;
        }
        if (!isDrag)
        {
            return;
        }
        SetDraggedPosition(eventData);
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        // With two active pointers the count is 2 and drags are ignored.
        if (_clickAxisFingerCount != 1)
        {
            return;
        }

        _delta = eventData.delta.magnitude;

        if (CanDragThumb)
        {
            thumbTransform.position = eventData.position;
        }

        // Drag gets the raw screen position before any clamping.
        if (Drag != null)
        {
            Drag(eventData.position);
        }
        
        Vector2 DraggingDir = Vector2.zero;
        if (UseUnityAxis)
        {
            // Dividing by the clamp radius gives components in [-1, 1]. With _skillRadius 60, a
            // thumb at (30, 40) has magnitude 50 and gives a direction of (0.5, 0.667).
            if (thumbTransform.localPosition.magnitude > _radius)
            {
                thumbTransform.localPosition = thumbTransform.localPosition.normalized * _radius;
            }
            DraggingDir = new Vector2(thumbTransform.localPosition.x / _radius, thumbTransform.localPosition.y / _radius);
        }
        else
        {
            // Reaching the outer edge clears _isPointerDown, which blocks a pending long press.
            if (thumbTransform.localPosition.magnitude > _skillRadius) //外圈边缘动态技能取消
            {
                _isPointerDown = false;
                thumbTransform.localPosition = thumbTransform.localPosition.normalized * _skillRadius;
            }
            DraggingDir = new Vector2(thumbTransform.localPosition.x / _skillRadius, thumbTransform.localPosition.y / _skillRadius);
        }

        // The call that first passes _dragRadius only sets _isInitDrag, so _draggingDir keeps its
        // old value until the next call.
        if (_isInitDrag)
        {
            _draggingDir = DraggingDir;
            // Every call beyond _dragRadius raises OnCancelSkill(false).
            if (thumbTransform.localPosition.magnitude > _dragRadius)
            {
                if (OnCancelSkill != null)
                {
                    OnCancelSkill(false);
                }
                _isFire = true;
            }
        }
        else
        {
            if (thumbTransform.localPosition.magnitude > _dragRadius)
            {
                _isInitDrag = true;
            }
        }
    }

    private void SetDraggedPosition(Vector2 dirV2)
    {
        if (_clickAxisFingerCount != 1)
        {
            return;
        }
        // Key input is scaled by _radius and then clamped: a diagonal (1, 1) reaches 1.414·r, is
        // cut back to r, and gives a direction of about (0.707, 0.707).
        thumbTransform.localPosition = new Vector3(dirV2.x * _radius, dirV2.y * _radius, 0);
        if (thumbTransform.localPosition.magnitude > _radius)
        {
            thumbTransform.localPosition = thumbTransform.localPosition.normalized * _radius;
        }

        _draggingDir = new Vector2(thumbTransform.localPosition.x / _radius, thumbTransform.localPosition.y / _radius);
    }

    #region MSG
    /// <summary>
    /// 设置是否能响应 IPointerClickHandler PointerDown PointerUp PointerDrag 暂停时会用到
    /// </summary>
    /// <param name="b"></param>
    public void SetEnable(bool b)
	{
		// Ignored while silent, so enabling raycasts cannot undo SetSlient(true).
		if (isSlient)
			return;
		thumbTransform.GetComponent<Image>().raycastTarget = b;
	}
      /// <summary>
    /// 设置是否能响应 PointerDown PointerUp PointerDrag
    /// </summary>
    /// <param name="b"></param>
    public void SetSlient(bool b)
    {
        isSlient = b;
        // Silencing resets and blocks raycasts. Unsilencing clears the return and reset flags, so
        // the thumb stops wherever the return left it.
        if(b)
        {
            ResetJoyStick();
        }
        else
        {
            _isReturnning = false;
            _inReset = false;
        }
        thumbTransform.GetComponent<Image>().raycastTarget = !b;
    }

    public void ResetMoveStick()
    {
        ResetJoyStick();
        // Unlike a plain ResetJoyStick, the next release takes the normal path and fires
        // onTouchEnd.
        _inReset = false;
    }

    //点击技能图标时摇杆复位 直接先隐藏然后复位成初始状态
    public void ResetJoyStick()
    {
        if (HideBgWhenNotActive)
        {
            bgImage.enabled = false;
        }

        _inDrag = false;
        // Fingers still down are dropped from the count; _inReset covers the release that follows.
        _clickAxisFingerCount = 0;
        _isInitDrag = false;
        _isReturnning = true;
        _inReset = true;
        // PlayerButtonEventReg.myPlayerCtrl must be set whenever this reset runs.
        CommonFunction.SetObjActive(PlayerButtonEventReg.myPlayerCtrl.AimAtTarget_T.gameObject, false);
        CommonFunction.SetObjActive(PlayerButtonEventReg.myPlayerCtrl.CircleAimRoot_T.gameObject, false);
    }

    #endregion

    #region EventSystem
    public Action<Vector2> Drag;
    #endregion

    public void OnDisable()
    {
        //主控角色切换时重置状态
        PlayerButtonEventReg.instance.skillCancel_T.gameObject.SetActive(false);
        thumbTransform.localPosition = Vector3.zero;
        if (!_isUnityAxis)
        {
            thumbTransform.gameObject.SetActive(false);
        }

        _isReturnning = false;
        _isInitDrag = false;
        _inDrag = false;
        _inReset = false;
        _clickAxisFingerCount = 0;
        isSlient = false;
        _frameCounter2 = 0;
        bgRectTrans = bgImage.GetComponent<RectTransform>();

        // After a disable, _radius becomes half the background width instead of the Awake fraction
        // (100 rather than 45.6 for width 200), and Awake does not run again on re-enable.
        _radius = bgRectTrans.sizeDelta.x * 0.5f;

        if (HideBgWhenNotActive)
        {
            bgImage.enabled = false;
        }

        bgRectTrans.localPosition = ResetPos;
        _draggingDir = Vector3.zero;
    }
}
