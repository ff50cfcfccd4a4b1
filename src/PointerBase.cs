/*
 * Builds and drives the ground indicators a player uses to aim skills. CreatePointer puts a root
 * one unit below the player with a child rotate root, and subclasses attach their meshes or
 * sprites to these two transforms. Show, OnMove, OnUpdate and Hide move the pointer through Start,
 * Moving and End, and the shared _show flag gates input and per-frame work. While shown, OnUpdate
 * also counts press time on the PlayerCtrl and switches the animator into the charged attack. The
 * protected helpers size line or circle meshes from the skill data, grow them with press time when
 * the skill has the matching level-ups, and turn or move the rotate root toward a target.
 */
using UnityEngine;

public abstract class PointerBase
{
	/// <summary>
	/// Show sets Start, OnMove sets Moving and Hide sets End; this class only writes the value and
	/// never reads it back.
	/// </summary>
	public enum PointerState
	{
		Start = 0,
		Moving = 1,
		End = 2,
	}

	public enum PointerType
	{
		Arrow = 1, //方向型
		TargetCircle = 2, //目标周围
		SelfCircle = 3,	//自身周围
		Sector = 4,	//扇型
		Direct = 5,	//准心区域
		FixedSquare = 6,//定点区域
		MutiArrow_Angle_15 = 7,//15度临近线型1
		MutiArrow_Angle_8 = 8,//15度临近线型2
		MutiArrow_Angle_45 = 9,//45度临近线型
		FixedArrow = 10,//FixedArrow
	}


	protected bool _isAuto;
	/// <summary>
	/// Gates OnMove and OnUpdate; only Show sets it true and Hide clears it.
	/// </summary>
	protected bool _show;
	protected RuneSkillData _skillDt;
	/// <summary>
	/// Set by BuildLine or by a subclass; UpdateLogic and the mesh update methods call GetComponent
	/// on it, so it must exist before they run.
	/// </summary>
	protected GameObject _smallPointer;
	protected Transform _pointerRoot;
	/// <summary>
	/// Child of _pointerRoot at local zero; the aim helpers rotate or reposition it while the root
	/// keeps its own local transform.
	/// </summary>
	protected Transform _rotateRoot;
	protected SpriteRenderer _circle;

	protected PlayerCtrl _ctrl;

	protected PointerState _pointerState;

	private FxProperty _fxProperty;
	private bool _ready;
	private bool _ready1;
	private bool _ready2;
	private bool _ready3;
	private bool _ready4;

	public abstract void AutoAim (Transform target);

	public GameObject SmallPointer{ get { return _smallPointer; } }
	public Transform RotateRoot { get { return _rotateRoot; } }

	public virtual void CreatePointer (PlayerCtrl ctrl, RuneSkillData runeSkillData)
	{
		_ctrl = ctrl;
		_skillDt = runeSkillData;
		// The root is parented to the player, one unit below its origin with no local rotation, so
		// the pointer follows the player. Subclasses must call this base first because they parent
		// their visuals to _pointerRoot and _rotateRoot.
		_pointerRoot = new GameObject ("PointerSkill_1").transform;
		_pointerRoot.parent = ctrl.transform;
		_pointerRoot.localPosition = Vector3.up * -1;
		_pointerRoot.localRotation = Quaternion.Euler (0, 0, 0);

		_rotateRoot = new GameObject ("RotateRoot").transform;
		_rotateRoot.SetParent(_pointerRoot);
		_rotateRoot.transform.localPosition = Vector3.zero;
		_rotateRoot.transform.localRotation = Quaternion.identity;
	}

	public virtual void Hide ()
	{
		_isAuto = false;
		_show = false;
		_ctrl.UsingSkill = false;

		// Deactivating the root hides every child visual at once, whatever each child's own active
		// flag is.
		_pointerRoot.gameObject.SetActive (false);
        _pointerState = PointerState.End;
        //播放完被动技能动作
        if (_ctrl.characterAni!=null)
        {
            // Clears the SkillNum value that OnUpdate sets to 6; the null check lets a character
            // without an animator still hide.
            _ctrl.characterAni.SetInteger("SkillNum", 0);
        }
	}

	public virtual void Show ()
	{
		_show = true;
		_ctrl.UsingSkill = true;
		// The reload effect is turned on only when the player has a cast effect; OnUpdate turns it
		// off again once charging passes its threshold.
		if (_ctrl.CastFx != null)
			_ctrl.ActiveReloadFx (true);
        _pointerState = PointerState.Start;
	}

	protected void ActiveSprite (bool active)
	{
		// GetComponentsInChildren without includeInactive skips renderers on inactive objects, so
		// sprites under a deactivated child keep their current enabled flag.
		SpriteRenderer[] srs = _pointerRoot.GetComponentsInChildren<SpriteRenderer> ();
		for (int i = 0, listNum = srs.Length; i < listNum; i++) {
			srs [i].enabled = active;
		}
	}

	public virtual void SetCancel(bool isCancel)
	{
	}

	public void OnMove(Vector2 direct)
	{
		// Input while hidden is ignored, so movement before Show or after Hide neither changes the
		// state nor rotates the character.
		if (_show) {
			_pointerState = PointerState.Moving;
			MoveLogic (direct);
		}
	}

	public void OnUpdate ()
	{
		if (_show) {
			_ctrl.PressTime += Time.deltaTime;
			// The test reduces to PressTime - InitPressTime > 0.15. With InitPressTime 0, the
			// charged attack starts about 0.15 seconds after Show. Checking SkillNum for 6 fires
			// the Attack trigger only once per charge, because later frames already see 6.
			if (_ctrl.PressTime - _ctrl.InitPressTime - 0.35f > -0.2f) {
				_ctrl.ActiveReloadFx (false);
				if (_ctrl.characterAni.GetInteger ("SkillNum") != 6) {
					_ctrl.characterAni.SetTrigger("Attack");
					_ctrl.characterAni.SetInteger ("SkillNum", 6);
				}
			}
			// The cast effect turns on once the true press time passes 0.2 seconds.
			if (_ctrl.TrullyPressTime > 0.2f)
				_ctrl.ActiveCastFx (true);
			// The clamp holds PressTime at 6.35 at most, so holding longer adds nothing.
			_ctrl.PressTime = Mathf.Min(_ctrl.PressTime, 6.35f);
		}
	}


	#region 蓄力减速的移动逻辑

	public virtual void MoveLogic (Vector2 direction)
	{
		// The character faces the stick direction combined with the main camera's yaw, so input is
		// read relative to the view; only the heading changes because the input vector has no
		// height.
		_ctrl.characterAni.transform.rotation = Quaternion.LookRotation (new Vector3 (direction.x, 0, direction.y)) * Quaternion.Euler (0, Camera.main.transform.eulerAngles.y, 0);
	}

	public virtual  void UpdateLogic ()
	{
		DrawMeshBase[] drawes = _smallPointer.GetComponentsInChildren<DrawMeshBase> ();
		for (int i = 0; i < drawes.Length; i++) {
			Vector3 clr = Vector3.zero;
			// Vector3.Lerp clamps its factor to 0..1, so the tint moves from the first color to
			// the second over six seconds of true press time and then stays there. At 3 seconds it
			// is (231, 216.5, 110) / 255, always with alpha 0.59.
			clr = Vector3.Lerp(new Vector3(207,206,220),new Vector3(255,227,0),_ctrl.TrullyPressTime / 6);
			drawes [i].SetColor (new Color (clr.x / 255, clr.y / 255, clr.z / 255, 0.59f));
		}
	}
	#endregion


	#region 平面3d技能指示器构建
	protected void BuildLine ()
	{
		// Loads the rect prefab from Resources and sizes it to the skill's reach and width; it is
		// not parented here, so the caller attaches it.
		_smallPointer = Object.Instantiate (Resources.Load ("ZX_Skill/Pointer/DynamicRect")) as GameObject;
		RectMesh rect = _smallPointer.GetComponent<RectMesh> ();
		rect.Length = _skillDt.Distance;
		rect.Width = _skillDt.PointerWidth;
		_smallPointer.transform.localScale = Vector3.one;
		rect.Build ();
	}

	protected void ShowLine ()
	{
		RectMesh rect = _smallPointer.GetComponent<RectMesh> ();
		// An InitPressTime of 0 means no charge is carried in, so the line is rebuilt at base
		// size; otherwise UpdateRectMesh sizes it from that charge.
		if (_ctrl.InitPressTime == 0) {
			rect.Length = _skillDt.Distance;
			rect.Width = _skillDt.PointerWidth;
			_smallPointer.transform.localScale = Vector3.one;
			rect.Build ();
		} else {
			UpdateRectMesh (_ctrl.InitPressTime);
		}
	}

	protected void ShowCircle ()
	{
		MeshFan circle = _smallPointer.GetComponent<MeshFan> ();
		if (_ctrl.InitPressTime == 0) {
			circle.radius = _skillDt.Distance;
			// A full 360 degree fan with 100 segments and a radius equal to the skill distance.
			circle.angleDegree = 360;
			circle.segments = 100;
			_smallPointer.transform.localScale = Vector3.one;
			circle.Build ();
		} else {
			UpdateSectorMesh (_ctrl.InitPressTime, true);
		}
	}

	protected void InitShow ()
	{
		// Height is dropped so the rotate root turns only around the vertical axis.
		Vector3 pos = _ctrl.characterAni.transform.forward;
		pos.y = 0;
		_rotateRoot.transform.rotation = Quaternion.LookRotation (pos);
		_smallPointer.transform.localScale = Vector3.one;
	}

	protected void AutoAimDirect (Transform targetT)
	{
		if (targetT == null)
			return;
		
		// y is cleared after normalizing, so the vector can be shorter than one; LookRotation only
		// needs its direction.
		Vector3 direct = (targetT.position - _ctrl.transform.position).normalized;
		direct.y = 0;
		_rotateRoot.transform.rotation = Quaternion.LookRotation (direct);
		_ctrl.characterAni.transform.rotation = Quaternion.LookRotation (new Vector3 (direct.x, 0, direct.z));
	}


	/// <summary>
	/// 扇形
	/// </summary>
	protected virtual void UpdateSectorMesh (float pressTime, bool changeAngle = true)
	{
		MeshFan circle = _smallPointer.GetComponent<MeshFan> ();
		bool needBuild = false;
		if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Distance)) {
			needBuild = true;
			// Radius grows 20% per second of press, for example Distance 5 held 2 seconds gives 7.
			circle.radius = _skillDt.Distance * (1f + pressTime * 0.2f);
		}
		if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.ActionCount) && changeAngle) {
			needBuild = true;
			// Adds 25 degrees per second of press to the current angle, for example +50 at 2
			// seconds; above 4 seconds the angle is left as it is.
			if (pressTime <= 4f)
				circle.angleDegree += 25f * pressTime;
		}
		if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size) || _skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size2)) {
			
			bool sizeUp = false;
			// Only Area skills with AreaType 1, or Special skills with PointerType 4 or 3, scale
			// the whole object; Size wins over Size2 when both are present.
			if (_skillDt.SkillType == RuneSkillType.Area) {
				AreaRune ar = _skillDt.ActionData as AreaRune;
				sizeUp = (ar.AreaType == 1);
			} else if (_skillDt.SkillType == RuneSkillType.Special) {
				SpecialRuneData spData = _skillDt.ActionData as SpecialRuneData;
				sizeUp = (spData.PointerType ==4||spData.PointerType == 3);
			}
			if (sizeUp) {
				if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size)) {
					_smallPointer.transform.localScale = Vector3.one*(1f + pressTime * 0.1f);
				} else if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size2)) {
					_smallPointer.transform.localScale = Vector3.one*(1f + pressTime * 0.2f);
				}
			}
		}
		// Scale changes act through the transform and need no rebuild, so the mesh is rebuilt only
		// when radius or angle changed.
		if (needBuild)
			circle.Build ();
	}

	/// <summary>
	/// 矩形
	/// </summary>
	protected virtual void UpdateRectMesh (float pressTime)
	{
		RectMesh rect = _smallPointer.GetComponent<RectMesh> ();
		bool needBuild = false;
		if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Distance)) {
			needBuild = true;
			rect.Length = _skillDt.Distance * (1f + pressTime * 0.2f);
		}
		if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size) || _skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size2)) {
			bool sizeUp = false;
			// Set for any Size level-up, so the mesh is rebuilt even for Area skills whose
			// AreaType is not 1 and whose sizes stay unchanged.
			needBuild = true;
			if(_skillDt.SkillType == RuneSkillType.Area){
				AreaRune ar = _skillDt.ActionData as AreaRune;
				sizeUp = (ar.AreaType == 1);
			}else{
				// Non-Area skills widen instead: width 2 held 1 second gives 2.6.
				rect.Width = _skillDt.PointerWidth * (1f + pressTime * 0.3f); 
			}
			if (sizeUp) {
				// AreaType 1 keeps the base width and grows through transform scale, so the width
				// is not scaled twice.
				rect.Width = _skillDt.PointerWidth; 
				if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size)) {
					_smallPointer.transform.localScale = Vector3.one*(1f + pressTime * 0.1f);
				} else if (_skillDt.HasLevelUp (RuneSkillData.SkillLvlUp.Size2)) {
					_smallPointer.transform.localScale = Vector3.one*(1f + pressTime * 0.2f);
				}
			}
		}
		if (needBuild)
			rect.Build ();
	}

	protected void AutoAimTargetPos (Transform targetT)
	{
		if (targetT == null)
			return;
		// The target is projected to the player's height, so the range test is horizontal.
		Vector3 pos = new Vector3 (targetT.position.x, _ctrl.transform.position.y, targetT.position.z);
		Vector3 aimedPos = Vector3.zero;
			//方向带高度
		if (Vector3.Distance (pos, _ctrl.transform.position) > _skillDt.Distance) {
			Vector3 direction = (pos - _ctrl.transform.position).normalized;
			Vector3 tmpPos = _ctrl.transform.position + direction * _skillDt.Distance;
			aimedPos = new Vector3 (tmpPos.x, 0.07f, tmpPos.z);
		} else {
			aimedPos = new Vector3 (pos.x, 0.07f, pos.z);
		}
            Vector3 direct = (pos - _ctrl.transform.position).normalized;
		direct.y = 0;
		// The character faces the real target even when the marker point was clamped.
		_ctrl.characterAni.transform.rotation = Quaternion.LookRotation (new Vector3 (direct.x, 0, direct.z));

            // Here the rotate root is moved to the aimed point, not rotated.
            if (_rotateRoot != null)
                _rotateRoot.transform.position = aimedPos;
	}

	#endregion
}
