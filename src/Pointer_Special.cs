/*
 * Drives the aiming indicator for special runes, picking its mesh from the rune's PointerType:
 * straight lines, discs, fans of several half-widths, or a group of angled rect lines.
 * CreatePointer builds the mesh, parents it under _rotateRoot, hides _pointerRoot and turns it to
 * the camera's yaw. Show then resets the mesh and reapplies any initial press time. MoveLogic
 * turns or slides _rotateRoot from stick input. UpdateLogic regrows radius, length, width or scale
 * from the controller's press time according to the skill's level-ups. Every step reads
 * _areaAction, so CreatePointer must run first.
 */
using UnityEngine;

public class Pointer_Special : PointerBase
{
    /// <summary>
    /// Set by an as-cast in CreatePointer; an action that is not SpecialRuneData leaves it null,
    /// and the first switch then throws.
    /// </summary>
    SpecialRuneData _areaAction;
    /// <summary>
    /// Holds the full fan angle from BuildMultiple; UpdateSectorMesh adds to it when the angle may
    /// change.
    /// </summary>
    private float _defaulAngleDegree;
    public override void CreatePointer(PlayerCtrl ctrl , RuneSkillData runeSkillData)
    {
        base.CreatePointer(ctrl, runeSkillData);
        _areaAction = runeSkillData.ActionData as SpecialRuneData;
        
        // Unlisted types build nothing, and the reparenting below needs _smallPointer to exist.
        // FixedSquare aims at a point as TargetCircle does (ReadyFire reads both the same way).
        switch ((PointerType)_areaAction.PointerType)
        {
            case PointerType.Arrow:
            case PointerType.Direct:
            case PointerType.FixedArrow:
                BuildLine();
                break;
            case PointerType.SelfCircle:
            case PointerType.TargetCircle:
            case PointerType.FixedSquare:
                BuildCircle();
                break;
            case PointerType.Sector:
                BuildSector();
                break;
            case PointerType.MutiArrow_Angle_8:
                BuildMultiple(8);
                break;
            case PointerType.MutiArrow_Angle_15:
                BuildMultiple(15);
                break;
            case PointerType.MutiArrow_Angle_45:
                BuildMutipleLine(45);
                break;
        }
       
        _smallPointer.transform.parent = _rotateRoot.transform;
        _smallPointer.transform.localPosition = Vector3.zero;
        _smallPointer.transform.localRotation = Quaternion.identity;
        _pointerRoot.gameObject.SetActive(false);
        // Only the camera's yaw is copied; pitch and roll stay zero.
        _pointerRoot.localRotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
    }

    void BuildMultiple(float angle)
    {
        int mutiple = _areaAction.Mutiple;
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Distance;
        // The argument is a half-width, so 15 gives a 30-degree fan and 8 gives 16.
        fan.angleDegree = angle*2;
        _defaulAngleDegree = fan.angleDegree;
        // Building is left to ShowDynamicSector, which Show calls.
        _smallPointer.transform.localScale = Vector3.one;
    }

    

    void BuildCircle()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        // This disc has radius Distance and is not built here. ShowTargetCircle rebuilds the
        // TargetCircle and FixedSquare versions with Speed as the radius.
        fan.radius = _skillDt.Distance;
        fan.angleDegree = 360;
        fan.segments = 100;
        _smallPointer.transform.localScale = Vector3.one;
    }
	
    public override void Show()
    {
        base.Show();
        switch ((PointerType)_areaAction.PointerType)
        {
            case PointerType.Direct:
            case PointerType.Arrow:
            case PointerType.FixedArrow:
                ShowLine();
                InitShow();
                break;
            case PointerType.Sector:
                // With no initial press, Sector is reshown as a 90-degree fan of radius Distance,
                // replacing the Speed radius and 45 degrees set in BuildSector.
                ShowDynamicSector(45);
                break;
            case PointerType.MutiArrow_Angle_15:
                ShowDynamicSector(15);
               
                break;
            case PointerType.MutiArrow_Angle_8:
                ShowDynamicSector(8);
                
                break;
            case PointerType.MutiArrow_Angle_45:
                ShowMutipleLine();
                break;
            case PointerType.SelfCircle:
                ShowCircle();
                break;
            // TargetCircle and FixedSquare redraw the disc at radius Speed, unlike SelfCircle's
            // Distance-sized disc from BuildCircle.
            case PointerType.TargetCircle:
            case PointerType.FixedSquare:
                ShowTargetCircle();
                break;
        }
    }
    /// <summary>
    /// The body is empty and base.SetCancel is not called, so cancelling leaves this pointer
    /// unchanged here.
    /// </summary>
    public override void SetCancel(bool isCancel)
    {
    }
    void ShowTargetCircle()
    {
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Speed;
        fan.angleDegree =360;
        fan.segments = 100;
        _smallPointer.transform.localScale = Vector3.one;
        fan.Build();
    }
    void ShowDynamicSector(float angle)
    {
        // A fresh press resets the fan to Distance and twice the given half-angle. A carried-over
        // press time goes through UpdateSectorMesh with the angle held fixed. InitShow runs in
        // both cases.
        if (_ctrl.InitPressTime == 0)
        {
            MeshFan fan = _smallPointer.GetComponent<MeshFan>();
            fan.radius = _skillDt.Distance;
            fan.angleDegree = angle*2;
            _smallPointer.transform.localScale = Vector3.one;
            fan.Build();
        }
        else
        {
            UpdateSectorMesh(_ctrl.InitPressTime, false);
        }
        
        InitShow();
    }

    void BuildMutipleLine(float angle)
    {
        // An empty parent whose children are the angled rect lines; it has no RectMesh of its own.
        _smallPointer = new GameObject("Group");
        
      
        for (int i = 0; i < _areaAction.Mutiple; i++)
        {
            // Offsets are centred on the integer Mutiple/2. With angle 45, Mutiple 3 gives -45, 0
            // and 45, and Mutiple 4 gives -90, -45, 0 and 45. A Mutiple of 0 builds no lines.
            BuildLine_Angle((i - _areaAction.Mutiple / 2)* angle);
        }
      
    }

    void ShowMutipleLine()
    {
        // With no initial press, every child is reset to Distance and PointerWidth and the group
        // scale to one. Otherwise the press time is applied at once.
        if (_ctrl.InitPressTime == 0)
        {
            int cnt = _smallPointer.transform.childCount;
            for (int i = 0; i < cnt; i++)
            {
                RectMesh rect = _smallPointer.transform.GetChild(i).GetComponent<RectMesh>();
                rect.Length = _skillDt.Distance;
                rect.Width = _skillDt.PointerWidth;
                rect.Build();
            }
            _smallPointer.transform.localScale = Vector3.one;
           
        }
        else
        {
            UpdateMutipleLine(_ctrl.InitPressTime);
        }
    }

    /// <summary>
    /// Applies level-ups to each child line. Distance stretches the length by 20% per unit of press
    /// time, so a Distance of 8 at a press time of 2 gives 11.2.
    /// </summary>
    void UpdateMutipleLine(float pressTime)
    {
        int cnt = _smallPointer.transform.childCount;
        for (int i = 0; i < cnt; i++)
        {
            RectMesh rect = _smallPointer.transform.GetChild(i).GetComponent<RectMesh>();
            bool isUpdate = false;
            if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Distance))
            {
                isUpdate = true;
                rect.Length = _skillDt.Distance * (1 + pressTime * 0.2f);
            }
            // Width and group scale change only when the rune's PointerType is Direct, Sector or
            // Arrow. For any other type isUpdate is still set, so the child is rebuilt.
            if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size) || _skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
            {
                isUpdate = true;
                bool hasWidth = false;
                SpecialRuneData skill = _skillDt.ActionData as SpecialRuneData;
                hasWidth = skill.PointerType == (int)PointerType.Direct || skill.PointerType == (int)PointerType.Sector
                || skill.PointerType == (int)PointerType.Arrow;
                
                if (hasWidth)
                {
                    rect.Width = _skillDt.PointerWidth;
                    // Size takes precedence over Size2: a press time of 3 gives a scale of 1.3
                    // under Size and 1.6 under Size2. The same group scale is written once per
                    // child.
                    if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size))
                    {
                        _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.1f);
                    }
                    else if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
                    {
                        _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.2f);
                    }
                }
                
            }
            if (isUpdate)
            {
                rect.Build();
            }
        }
    }

    void BuildLine_Angle(float angle)
    {
        GameObject smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicRect")) as GameObject;
        RectMesh rect = smallPointer.GetComponent<RectMesh>();
        rect.Length = _skillDt.Distance;
        rect.Width = _skillDt.PointerWidth;
        // Each line hangs under the group with only a yaw rotation, so all lines start at the
        // group's origin.
        smallPointer.transform.parent = _smallPointer.transform;
        smallPointer.transform.localRotation = Quaternion.Euler(new Vector3(0, angle, 0));
        smallPointer.transform.localPosition = Vector3.zero;
        _smallPointer.transform.localScale = Vector3.one;
        rect.Build();
    }

    void BuildSector()
    {
        _smallPointer = Object.Instantiate(Resources.Load("ZX_Skill/Pointer/DynamicSector")) as GameObject;
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        fan.radius = _skillDt.Speed;
        // The radius comes from Speed and the angle is fixed at 45. Neither is built here, and
        // Show replaces both.
        fan.angleDegree = 45;
        _smallPointer.transform.localScale = Vector3.one;
    }


    public override void MoveLogic(Vector2 direction)
    {
        base.MoveLogic(direction);
        // Arrow and FixedArrow are not listed, so this override does not rotate them. The yaw is
        // the signed angle from up: direction (1,1) gives 45 and (-1,0) gives -90, and an x of
        // exactly 0 takes the negative branch. Each call eases 30% toward that yaw.
        if(_areaAction.PointerType == (int)PointerType.SelfCircle 
            || _areaAction.PointerType == (int)PointerType.Direct
            || _areaAction.PointerType == (int)PointerType.MutiArrow_Angle_15
          || _areaAction.PointerType == (int)PointerType.MutiArrow_Angle_8
          || _areaAction.PointerType == (int)PointerType.MutiArrow_Angle_45
          || _areaAction.PointerType == (int)PointerType.Sector

          || _areaAction.PointerType == (int)PointerType.TargetCircle
          || _areaAction.PointerType == (int)PointerType.FixedSquare)
        {
            float cross = 0;
            if (direction.x > 0)
            {
                cross = Vector2.Angle(direction, Vector2.up);
            }
            else
            {
                cross = -Vector2.Angle(direction, Vector2.up);
            }
            _rotateRoot.transform.localRotation = Quaternion.Lerp(_rotateRoot.transform.localRotation, Quaternion.Euler(new Vector3(0, cross, 0)), 0.3f);
        }
        if (_areaAction.PointerType == (int)PointerType.SelfCircle)//SelfCircle
        {
            // Direction (0.5,-0.5) with a Distance of 6 targets local x=3 and z=-3, and each call
            // closes 90% of the gap. The y value is kept from the small pointer's local y.
            Vector3 moveDir = new Vector3(direction.x * _skillDt.Distance, _smallPointer.transform.localPosition.y, direction.y * _skillDt.Distance);
            _rotateRoot.transform.localPosition = Vector3.Lerp(_rotateRoot.transform.localPosition, moveDir, 0.9f);
        }
    }

    public override void UpdateLogic()
    {
        if (_show && !_ctrl.HasDead)
        {
            // The scale is the inverse of the character's x scale, so a scale of 2 gives 0.5; this
            // is skipped once the character has died.
            _pointerRoot.localScale = Vector3.one * 1f / _ctrl.transform.localScale.x;
        }
        base.UpdateLogic();
        // Only MutiArrow_Angle_8 lets press time widen the fan. FixedArrow and FixedSquare are not
        // refreshed each frame.
        switch ((PointerType)_areaAction.PointerType)
        {
            case PointerType.SelfCircle:
            case PointerType.TargetCircle:
            case PointerType.Sector:
            case PointerType.MutiArrow_Angle_15:
                UpdateSectorMesh(_ctrl.TrullyPressTime, false);
                break;
            case PointerType.MutiArrow_Angle_8:
                UpdateSectorMesh(_ctrl.TrullyPressTime,true);
                break;
            case PointerType.MutiArrow_Angle_45:
                UpdateMutipleLine(_ctrl.TrullyPressTime);
                break;
            case PointerType.Arrow:
            case PointerType.Direct:
                UpdateRectMesh(_ctrl.TrullyPressTime);
                break;
        }
    }

    protected override void UpdateSectorMesh(float pressTime, bool changeAngle = true)
    {
        MeshFan fan = _smallPointer.GetComponent<MeshFan>();
        bool isUpdate = false;
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Distance))
        {
            isUpdate = true;
            fan.radius = _skillDt.Distance * (1 + pressTime * 0.2f);
        }
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size) || _skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
        {
            // The scale change alone does not set isUpdate, since it moves the transform rather
            // than the mesh.
            bool hasSize = _areaAction.PointerType == (int)PointerType.Direct
                            || _areaAction.PointerType == (int)PointerType.Arrow;
            if (hasSize)
            {
                if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size))
                {
                    _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.1f);
                }
                else if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
                {
                    _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.2f);
                }

            }
            
        }
        // PerfCount widens the fan by 8 degrees per unit of press time, up to a press time of 4.
        // MutiArrow_Angle_8 starts at 16, so a press time of 3 gives 40. Past 4 the angle is held,
        // but the fan still rebuilds.
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.PerfCount) && changeAngle)
        {
            isUpdate = true;
            if (pressTime <= 4)
            {
                fan.angleDegree = _defaulAngleDegree + 8f * pressTime;
            }
        }
        if (isUpdate)
        {
            fan.Build();
        }
    }
    protected override void UpdateRectMesh(float pressTime)
    {
        RectMesh rect = _smallPointer.GetComponent<RectMesh>();
        bool isUpdate = false;
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Distance))
        {
            isUpdate = true;
            rect.Length = _skillDt.Distance * (1 + pressTime * 0.2f);
        }
        if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size) || _skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
        {
            isUpdate = true;
            // Direct and Arrow keep the base PointerWidth and grow through the group scale. Any
            // other type widens the rect itself by 30% per unit of press time, so a PointerWidth
            // of 1 at a press time of 2 gives 1.6.
            bool hasWidth = _areaAction.PointerType == (int)PointerType.Direct || _areaAction.PointerType == (int)PointerType.Arrow;
            if (hasWidth)
            {
                rect.Width = _skillDt.PointerWidth;
                if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size))
                {
                    _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.1f);
                }
                else if (_skillDt.HasLevelUp(RuneSkillData.SkillLvlUp.Size2))
                {
                    _smallPointer.transform.localScale = Vector3.one * (1 + pressTime * 0.2f);
                }
            }
            else
            {
                rect.Width = _skillDt.PointerWidth * (1 + pressTime * 0.3f);
            }
        }
       
        if (isUpdate)
        {
            rect.Build();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AutoAim(Transform targetT)
    {
        // Both the root and the target must be non-null, and SelfCircle and FixedArrow ignore
        // auto-aim.
        if (_rotateRoot != null && targetT != null)
        {
            switch ((PointerType)_areaAction.PointerType)
            {
                case PointerType.Arrow:
                case PointerType.Sector:
                case PointerType.Direct:
                case PointerType.MutiArrow_Angle_15:
                case PointerType.MutiArrow_Angle_8:
                case PointerType.MutiArrow_Angle_45:
                    AutoAimDirect(targetT);
                    break;
                case PointerType.SelfCircle:
                    break;
                case PointerType.TargetCircle:
                case PointerType.FixedSquare:
                    AutoAimTargetPos(targetT);
                    break;
            }
        }
        
    }
}
