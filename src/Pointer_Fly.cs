/*
 * Drives the aiming indicator for projectile skills, picking its mesh from the fly action type.
 * Line and Curve use the base line, Multiple uses a fan whose width grows with projectile Count,
 * and Follow and Around use a fixed-radius disc. CreatePointer builds the mesh, parents it under
 * _rotateRoot and hides _pointerRoot. Show, MoveLogic, AutoAim and UpdateLogic all read
 * _flyAction, so CreatePointer must run first.
 */
using UnityEngine;

public class Pointer_Fly : PointerBase
{
    protected GameObject _arrow;
    protected GameObject _curve;
    FlyRuneData _flyAction;
    /// <summary>
    /// Holds the fan angle from BuildMultiple; ShowSector restores it and UpdateSectorMesh adds to
    /// it.
    /// </summary>
    private float _defaulAngleDegree;
    public override void CreatePointer(PlayerCtrl ctrl , RuneSkillData runeSkillData)
    {
        base.CreatePointer(ctrl,runeSkillData);
        _flyAction = runeSkillData.ActionData as FlyRuneData;
        // The default case builds nothing, so the reparenting below relies on _smallPointer
        // already existing.
        switch ((FlyType)_flyAction.Type)
        {
            case FlyType.Line:
            case FlyType.Curve:
                BuildLine();
                break;
            case FlyType.Multiple:
                BuildMultiple();
                break;
            case FlyType.Follow:
            case FlyType.Around:
                BuildAround();
                break;
            default:
                break;
        }
     
        _smallPointer.transform.parent = _rotateRoot.transform;
        _smallPointer.transform.localPosition = Vector3.zero;
        _smallPointer.transform.localRotation = Quaternion.identity;
        _pointerRoot.gameObject.SetActive(false);
    }
    public override void Show()
    {
        base.Show();
        // Follow has no case here, so it shows with only base.Show.
        switch ((FlyType)_flyAction.Type)
        {
            case FlyType.Curve:
            case FlyType.Line:
                ShowLine();
                InitShow();
                break;
            case FlyType.Multiple:
                ShowSector();
                break;
            case FlyType.Around:
                ShowCircle();
                break;
        }
    }

    void ShowSector()
    {
       
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Distance;
        fan.angleDegree = _defaulAngleDegree;
        _smallPointer.transform.localScale = Vector3.one;
        // The fields are reset to their defaults, but Build is reached only through
        // UpdateSectorMesh, and only when InitPressTime is positive and a level-up applies.
        if (_ctrl.InitPressTime > 0)
        {
            UpdateSectorMesh(_ctrl.InitPressTime);

         
        }
    }

    void BuildMultiple()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Distance;
        // The fan gets 25 degrees per projectile, so a Count of 3 gives a 75-degree fan.
        fan.angleDegree = _flyAction.Count * 25;
        _defaulAngleDegree = fan.angleDegree;
        _smallPointer.transform.localScale = Vector3.one;
        fan.Build();
    }
    void BuildAround()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        // The radius is a fixed 2 rather than the skill's Distance.
        fan.radius = 2;
        fan.angleDegree = 360;
        fan.segments = 100;
        fan.Build();
    }

    public override void SetCancel(bool isCancel)
    {
        base.SetCancel(isCancel);
    }
    public override void MoveLogic(Vector2 direction)
    {
        base.MoveLogic(direction);
        // Sets the world rotation directly, with no easing: the stick heading on the ground plane
        // is composed with the camera's yaw.
        _rotateRoot.transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, 0 , direction.y)) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);

    }

    public override void AutoAim(Transform targetT)
    {
        // Around and Follow ignore auto-aim.
        switch ((FlyType)_flyAction.Type)
        {
            case FlyType.Curve:
            case FlyType.Line:
            case FlyType.Multiple:
                AutoAimDirect(targetT);
                break;
        }
    }


    /// <summary>
    /// 持续
    /// </summary>
    public override void UpdateLogic()
    {
        base.UpdateLogic();
        if (_show && !_ctrl.HasDead)
        {
            _pointerRoot.localScale = Vector3.one * 1f / _ctrl.transform.localScale.x;
        }

        if ((FlyType)_flyAction.Type == FlyType.Multiple)
        {
            UpdateSectorMesh(_ctrl.TrullyPressTime);
        }
        else if((FlyType)_flyAction.Type == FlyType.Around)
        {
            MeshFan fan = _smallPointer.GetComponent<MeshFan>();
            bool isUpdate = false;
            if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Distance))
            {
                isUpdate = true;
                // The base radius of 2 grows 20% per unit of press time, so a press time of 2.5
                // gives 3.
                fan.radius = 2 * (1 + _ctrl.TrullyPressTime * 0.2f);
            }
            if (isUpdate)
            {
                fan.Build();
            }
        }
      else if( (FlyType)_flyAction.Type == FlyType.Curve || (FlyType)_flyAction.Type == FlyType.Line)
        {
            UpdateRectMesh(_ctrl.TrullyPressTime);
        }
    }



    protected override void UpdateSectorMesh(float pressTime, bool changeAngle = true)
    {
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        bool isUpdate = false;
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Distance))
        {
            isUpdate = true;
            // A Distance of 10 with a press time of 2 gives a radius of 14.
            fan.radius = _skillDt.Distance * (1 + pressTime * 0.2f);
        }
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.ActionCount) && changeAngle)
        {
            isUpdate = true;
            // Past a press time of 4 the angle stays as last set, yet isUpdate is already true, so
            // the fan is still rebuilt. A default of 75 with a press time of 2 gives 125.
            if (pressTime <= 4)
            {
                fan.angleDegree = _defaulAngleDegree + 25f * pressTime;
            }
        }
        if (isUpdate)
        {
            fan.Build();
        }
    }
}
