/*
 * Drives a ground aiming indicator for area skills, picking its shape from the rune's area action
 * type. CreatePointer instantiates a prefab for that shape, sizes it from the skill's Distance or
 * Speed, parents it under _rotateRoot, and hides _pointerRoot turned to the main camera's yaw.
 * Show, MoveLogic, AutoAim and UpdateLogic each switch on the same type on every call.
 * CreatePointer must therefore run first, because it sets _areaAction and _smallPointer.
 */
using UnityEngine;

public class Pointer_Area : PointerBase
{
    /// <summary>
    /// Set by an as-cast in CreatePointer; if ActionData is not an AreaRune it stays null and the
    /// first switch throws.
    /// </summary>
    AreaRune _areaAction;
    AreaPerformanceRune _areaPerf;
    public override void CreatePointer(PlayerCtrl ctrl , RuneSkillData runeSkillData)
    {
        base.CreatePointer(ctrl,runeSkillData);
        _skillDt = runeSkillData;
        _areaAction = runeSkillData.ActionData as AreaRune;
        _areaPerf = runeSkillData.PerformanceData as AreaPerformanceRune;
        // A Type outside these cases builds no prefab, so _smallPointer keeps whatever it held
        // before the reparenting below.
        switch ((AreaActionType)_areaAction.Type)
        {
            case AreaActionType.Circle:
                BuildCircle();
                break;
            case AreaActionType.Rectangle:
                BuildRetriangle();
                break;
            case AreaActionType.Sector:
                BuildSector();
                break;
            case AreaActionType.Square:
                BuildSquare();
                break;
            case AreaActionType.Triangle:
                BuildTriangle();
                break;
        }

        _smallPointer.transform.parent = _rotateRoot.transform;
        _smallPointer.transform.localPosition = Vector3.zero;
        _smallPointer.transform.localRotation = Quaternion.identity;
        _pointerRoot.gameObject.SetActive(false);
        // Only the camera's yaw is copied; pitch and roll stay zero.
        _pointerRoot.localRotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
    }
    public override void Show()
    {
        base.Show();
        // Circle has no case here, so it shows with only base.Show.
        switch ((AreaActionType)_areaAction.Type)
        {
            case AreaActionType.Sector:
            case AreaActionType.Rectangle:
                InitShow();
                break;
            case AreaActionType.Triangle:
            case AreaActionType.Square:
                ShowTargetArea();
                break;
        }
        
    }

    void ShowTargetArea()
    {
        var dir = _ctrl.characterAni.transform.forward;
        dir.y = 0;
        _rotateRoot.transform.rotation = Quaternion.LookRotation(dir);
        _rotateRoot.transform.position = _ctrl.transform.position;
        // Setting localPosition after position overrides it and leaves _rotateRoot at its parent's
        // origin; only the yaw from the flattened forward vector remains.
        _rotateRoot.transform.localPosition = Vector3.zero;
    }


    void BuildCircle()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
       MeshFan fan =  _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Distance;
        fan.angleDegree = 360;
        // 360 degrees with 100 segments closes the fan into a full disc of radius Distance.
        fan.segments = 100;
        _smallPointer.transform.localScale = Vector3.one;
        fan.Build();
    }
    void BuildTriangle()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/Triangle")) as GameObject;
        _smallPointer.SetActive(false);
        _smallPointer.gameObject.SetActive(true);
        Vector3 localScale = new Vector3(_skillDt.Distance * 0.392f, _skillDt.Distance * 0.392f, _skillDt.Distance * 0.392f);
        Vector3 localScale2 = new Vector3(_skillDt.Speed * 0.5f, _skillDt.Speed * 0.5f, _skillDt.Speed * 0.5f);
        // The uniform scale is half the skill's Speed, so a Speed of 4 gives a scale of 2.
        _smallPointer.transform.localScale = localScale2;
    }

    void BuildSquare()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/Square")) as GameObject;
        _smallPointer.SetActive(false);
        _smallPointer.gameObject.SetActive(true);
        Vector3 localScale = new Vector3(_skillDt.Distance * 0.392f, _skillDt.Distance * 0.392f, _skillDt.Distance * 0.392f);
        Vector3 localScale2 = new Vector3(_skillDt.Speed * 0.5f, _skillDt.Speed * 0.5f, _skillDt.Speed * 0.5f);
        // Uses the same half-Speed scale as the triangle.
        _smallPointer.transform.localScale = localScale2;
    }
    void BuildSector()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        // The sector's radius comes from Speed, not Distance, and it spans a fixed 90 degrees.
        fan.radius = _skillDt.Speed;
        fan.angleDegree = 90;
        _smallPointer.transform.localScale = Vector3.one;
        fan.Build();
    }

    void BuildRetriangle()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicRect")) as GameObject;
        RectMesh rect = _smallPointer.GetComponent<RectMesh>();
        rect.Length = _skillDt.Speed;
        // Length follows Speed while width is fixed at 0.6; no Build call is made here.
        rect.Width = 0.6f;
        _smallPointer.transform.localScale = Vector3.one;
    }



    public override void MoveLogic(Vector2 direction)
    {
        base.MoveLogic(direction);
        // Circle is never rotated. The yaw is the signed angle from up: direction (1,1) gives 45
        // and (-1,0) gives -90. An x of exactly 0 takes the negative branch, so (0,-1) gives -180.
        // Each call moves 30% of the way toward that yaw.
        if (_areaAction.Type != (int)AreaActionType.Circle)
        {
            float cross = 0;
            if (direction.x > 0) {
                cross = Vector2.Angle(direction, Vector2.up);
            }
            else {
                cross = -Vector2.Angle(direction, Vector2.up);
            }
            _rotateRoot.transform.localRotation = Quaternion.Lerp(_rotateRoot.transform.localRotation, Quaternion.Euler(new Vector3(0, cross,0)),0.3f);
        }
        // This case also slides _rotateRoot out by the stick vector times Distance. Direction
        // (0.5,0) with Distance 6 targets x=3, and each call closes 90% of the gap. The y value is
        // kept from the small pointer's local y.
        if (_areaAction.AreaType == 2)//SelfCircle
        {
            Vector3 moveDir = new Vector3(direction.x * _skillDt.Distance, _smallPointer.transform.localPosition.y, direction.y * _skillDt.Distance);
            _rotateRoot.transform.localPosition = Vector3.Lerp(_rotateRoot.transform.localPosition, moveDir,0.9f);
        }
    }

    public override void AutoAim(Transform targetT)
    {
        // Both the root and the target must be non-null, and Circle ignores auto-aim.
        if (_rotateRoot != null && targetT != null)
        {
            switch ((AreaActionType)_areaAction.Type)
            {
                case AreaActionType.Circle:
                    break;
                case AreaActionType.Sector:
                case AreaActionType.Rectangle:
                    AutoAimDirect(targetT);
                    break;
                case AreaActionType.Triangle:
                case AreaActionType.Square:
                    AutoAimTargetPos(targetT);
                    break;
            }
        }
    }

    public override void UpdateLogic()
    {
        base.UpdateLogic();
        if (_show)
        {
            // The scale is the inverse of the character's x scale, so a character at scale 2 gives
            // 0.5.
            _pointerRoot.localScale = Vector3.one * 1f / _ctrl.transform.localScale.x;
        }
        // Triangle and Square are not refreshed each frame. Circle and Sector resize their fan
        // with the press time, and Rectangle resizes its rect.
        switch((AreaActionType)_areaAction.Type)
        {
            case AreaActionType.Circle:
            case AreaActionType.Sector:
                UpdateSectorMesh(_ctrl.TrullyPressTime);
                break;
            case AreaActionType.Rectangle:
                UpdateRectMesh(_ctrl.TrullyPressTime);
                break;
        }
      
    }

  


}
