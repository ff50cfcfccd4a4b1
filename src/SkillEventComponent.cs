/*
 * Turns a player's joystick input into rune-skill casts. Press, drag and release events for
 * direction aiming and circle aiming choose between the first two skill slots. Each cast checks
 * cooldown, cancel and attack state, then rotates the character and sends the cast as an RPC.
 * Awake takes PlayerCtrl from the same object, and Init must come afterwards to store the
 * SkillJsComponent and subscribe to level-up messages. OnUpdate is called from outside: it moves
 * the pointer and sends a charge RPC once press time turns positive.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public class SkillEventComponent : MonoBehaviour
{
	PlayerCtrl playerCtrl;
	/// <summary>
	/// Holds the last RotateBody started by ReadyFire or the slot-1 circle release, so the next one
	/// can stop it first.
	/// </summary>
	Coroutine _coroutine;

	public RefSkillInfo skillInfo;
	// comp中转
	SkillJsComponent skillJs;
	Quaternion targerQ;
	bool hasDrag;
	/// <summary>
	/// hasDrag_3 records a circle-aim drag, so the release leaves the aim target where it was
	/// dragged.
	/// </summary>
	bool hasDrag_3;

	/// <summary>
	/// Set by CanRemoveDebuff when the skill has a RemoveDeBuff effect. It lets input through while
	/// CanAttack is false, unless the player is stunned.
	/// </summary>
	bool _canRemoveDebuff;

	bool inAutoCountDownDelay;

	/// <summary>
	/// While true, every aim entry point returns at once.
	/// </summary>
	bool _continueSkill;

	RefSkill refSkill;

	public SkillEntity RuneSkill;

	public NORRIVIK_JoyStick joyStick;

	/// <summary>
	/// _clickDown marks a press in progress, and _clickTime holds its start for the quick-release
	/// check. _readyFire marks that this press has already fired or sent its charge.
	/// </summary>
	bool _clickDown ;
	float _clickTime;
	protected Vector3 pointerDir;//技能的方向
	/// <summary>
	/// True when pointerDir came from the body's forward; RotateBody then uses it as is, without
	/// adding the camera's yaw.
	/// </summary>
	protected bool _pointerDirChange;//pointerDir改变
	bool _readyFire;
	Vector3 searchTargetLastPos = Vector3.zero;

	public void Init(SkillJsComponent js)
	{
		skillJs = js;
		// Uses playerCtrl from Awake, so Init must come after Awake.
		playerCtrl.Notify.add<int>((ushort)FightMsg.LevelUp, WeaponLevelUp);
	}

	public void WeaponLevelUp(int level)
	{
		// Levels above 5 show the level-5 sprite, so level 7 loads Skill_5.
		level = Mathf.Min(5, level);
		WeaponData cfg = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataBySkillId(RuneSkill.RuneskillData.SkillId);
		if (cfg != null)
		{
			// The pooled effect is parented under the skill button and reset to its origin,
			// identity rotation and unit scale.
			GameObject go = GamePool.instance.GetGO("SkillLeveUp", true);
			go.transform.parent = skillJs.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			skillJs.SkillImageBg.sprite = CommonFunction.loadSprite("Skill_" + level);
		}
	}

	void CanRemoveDebuff()
	{
		// Rescans from false on each call and stops at this skill's first RemoveDeBuff effect.
		_canRemoveDebuff = false;
		var sel = playerCtrl.GetSelfSkillEffectList(skillInfo.skillId);
		var count = sel.Count;
		for (int i = 0; i < count; i++)
		{
			if (sel[i].effectType == SkillEffectType.RemoveDeBuff)
			{
				_canRemoveDebuff = true; 
				break;
			}
		}
	}

	// Use this for initialization
	void Awake()
	{	
		playerCtrl = GetComponent<PlayerCtrl>();
		if (playerCtrl == null)
		{
			DebugGame.LogError("技能组件未获得玩家控制器");
		}
	}

	bool CanUseSkill()
	{
		// Input passes the gates below if either CanAttack is true or this returns true. A
		// debuff-removing skill can therefore still start while attacks are blocked, but not while
		// the stun count is above zero.
		return _canRemoveDebuff && playerCtrl.playerStateNum[(int) PlayerState.Stun] <= 0;
	}

	public void TouchStartDirectionAimByRune(Vector2 vec)
	{
		if (_continueSkill)
			return;
		if (playerCtrl.CanAttack == false && CanUseSkill() == false) return;
		_clickDown = true;
		_readyFire = false;
		_clickTime = Time.time;
		// Starts from the body's facing with height dropped, so a release with no drag casts
		// straight ahead.
		pointerDir = playerCtrl.characterAni.transform.forward;
		pointerDir.y = 0;
		_pointerDirChange = true;
		skillCancel_TSetActiveByRune(true);
		playerCtrl.PressTime = playerCtrl.InitPressTime;
	}

	public void skillCancel_TSetActiveByRune(bool _bol)
	{
		PlayerButtonEventReg.instance.skillCancel_T.gameObject.SetActive(_bol);
		playerCtrl.Notify.broadcast((ushort)FightMsg.ActivePointer, _bol, RuneSkill.RuneskillData.SkillId);
	}

	public void InDirectionAimByRune(Vector2 direction)
	{
		// Death or a continuing skill drops the press, so the release then does nothing.
		if (playerCtrl.HasDead || _continueSkill)
		{
			_clickDown = false;
			return;
		}
		if (playerCtrl.CanAttack == false && CanUseSkill() == false) return;
		// A drag that arrives without a touch start begins the press itself.
		if (!_clickDown)
		{
			TouchStartDirectionAimByRune(Vector3.zero);
		}
		// Joystick x and y map to world x and z. Clearing _pointerDirChange makes RotateBody add
		// the camera's yaw to this direction.
		_pointerDirChange = false;
		pointerDir = new Vector3(direction.x, 0, direction.y);
		playerCtrl.Notify.broadcast((ushort)FightMsg.MovePointer, RuneSkill.RuneskillData.SkillId, direction);
	}

	public void TouchEndDirectionAimByRune(bool isFire)
	{
		if (!_clickDown)
			return;
		
		skillCancel_TSetActiveByRune(false);
		_clickDown = false;
		bool outCancel = true;
		
		// Slot 0 is the default. A release within 0.3 s, while the joystick reports its initial
		// drag, casts slot 1 and also skips the press-time check below.
		var curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills [0] as SkillEntity;
		if (Time.time - _clickTime <= 0.3f && joyStick._isInitDrag)
		{
			outCancel = false;
			curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[1] as SkillEntity;
		}

		skillCancel_TSetActiveByRune(false);
		// If the chosen slot is still cooling down, this hides the cast effects and turns off the
		// move skill if it was slot 1. It also resets the animator and press time.
		if (curSkill != null && curSkill.IsInCD())
		{//冷却时间
			if (playerCtrl.CastFx != null)
			{
				playerCtrl.ActiveReloadFx(false);
				playerCtrl.ActiveCastFx(false);
			}
			
			if (curSkill == (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[1])
			{
				playerCtrl.Notify.broadcast((ushort)FightMsg.UseMoveSkill, false);
			}
			
			playerCtrl.characterAni.SetInteger("SkillNum", 0);
			playerCtrl.PressTime = playerCtrl.InitPressTime;
			return;
		}
		
		// The cancel flag is consumed here, so one cancel drops only one release.
		if (PlayerButtonEventReg.instance.inSkillCancel)
		{
			//取消释放
			PlayerButtonEventReg.instance.inSkillCancel = false;
			return;
		}

		if (!playerCtrl.CanAttack && !CanUseSkill()) return;
		// A slot-0 release with no press time only fades the cast effect out.
		if (playerCtrl.TrullyPressTime <= 0 && outCancel)
		{
			playerCtrl.CastFxFadeout();
			return;
		}
		CharacterBaseCtrl skillTarget = null;
		// Only follow-type flying runes pick a target, searching within the skill's Distance.
		if (curSkill.RuneskillData.ActionData is FlyRuneData && (curSkill.RuneskillData.ActionData as FlyRuneData).Type == (int)FlyType.Follow)
		{
			skillTarget = SkillTools.GetSkillTarget(playerCtrl, (SkillTargetEnum) curSkill.RuneskillData.RuneFxData.SkillTarget, curSkill.RuneskillData.Distance, false);
		}
		playerCtrl.isAttack = true;
		// Direction casts send a zero position, and RotateBody sends the facing instead.
		StartCoroutine(RotateBody(curSkill, Vector3.zero, skillTarget));
		hasDrag = false;
	}

	IEnumerator Fire()
	{
		// Waits one physics step before launching. It then fires each first-level sub-skill that
		// has an Fx, facing the body's yaw, and starts the cooldown.
		yield return new WaitForFixedUpdate();
		if (playerCtrl.CastFx != null)
		{
			playerCtrl.ActiveReloadFx(false);
			playerCtrl.ActiveCastFx(false);
		}
		playerCtrl.PressTime = playerCtrl.InitPressTime;
		var subs = RuneSkill.SkillMain.SkillFirsts;
		var length = subs.Length;
		var forward = Quaternion.LookRotation(pointerDir) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
		for (int i = 0; i < length; i++)
		{
			if (subs[i].Fx != null)
			{
				subs[i].SkillTarget.StartEuler = Vector3.up * playerCtrl.characterAni.transform.eulerAngles.y;
				subs[i].Notify.broadcast((ushort)FightMsg.SkillLaunch, true);
			}
		}
		RuneSkill.GoToCD(true);
	}

	public void BeginCircleAimByRune()
	{
		if (_continueSkill)
			return;
		if (playerCtrl.CanAttack == false && CanUseSkill() == false) return;
		_clickDown = true;
		_clickTime = Time.time;
		// Clears any cancel state left on the pointer from a previous press.
		RuneSkill.Pointer.SetCancel (false);

		skillCancel_TSetActiveByRune(true);


		if (RuneSkill.RuneskillData.SkillType == RuneSkillType.Area)
		{
			// Area runes of type 4 or 5 search at 12; all others use the skill's Distance.
			// SearchSystem caps the radius at 12, so a Distance of 20 still searches 12.
			if ((RuneSkill.RuneskillData.ActionData as AreaRune).Type == 4 || (RuneSkill.RuneskillData.ActionData as AreaRune).Type == 5)
			{
				playerCtrl.Notify.broadcast((ushort)FightMsg.SearchEnemy, 12f);
			}
			else
			{
				playerCtrl.Notify.broadcast((ushort)FightMsg.SearchEnemy, RuneSkill.RuneskillData.Distance);
			}
		}
		else
		{
			playerCtrl.Notify.broadcast((ushort)FightMsg.SearchEnemy, RuneSkill.RuneskillData.Distance);
		}

		var searchTarget = playerCtrl.search_T.GetComponent<SearchSystem>().temp_T;
		var tarPos = playerCtrl.CircleAimRoot_T.GetComponent<SkillAimShow>().needChangeColorImageList[1].transform;

		playerCtrl.PressTime = playerCtrl.InitPressTime;
		PlayerButtonEventReg.instance.skillCancel_T.gameObject.SetActive(true);

	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void OnUpdate()
	{
		if (playerCtrl != null && _clickDown)
		{
			// This is sent on every call while pressed. The charge RPC is sent only while
			// _readyFire is false, and ReadyFire2 sets that flag.
			playerCtrl.Notify.broadcast((ushort)FightMsg.UpdatePointer, RuneSkill.RuneskillData.SkillId);
			if (playerCtrl.TrullyPressTime > 0 && !_readyFire)
			{
				ReadyFire2();
			}
		}
	}

	public void ReadyFire()
	{
		// Casts the chosen slot on the circle-aim path. After the cooldown and attack gates, it
		// marks the press fired, breaks invisibility, picks a target and a ground point, then
		// restarts RotateBody.
		SkillEntity curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[0] as SkillEntity;
		if (Time.time - _clickTime <= 0.3f && joyStick._isInitDrag)
		{
			curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[1] as SkillEntity;
		}

		playerCtrl.CircleAimRoot_T.gameObject.SetActive(false);
		if (curSkill != null && curSkill.IsInCD())
		{//冷却时间
			return;
		}

		if (playerCtrl.CanAttack == false && CanUseSkill() == false) return;
		_readyFire = true;
		playerCtrl.BreakIfInvisible();
		CharacterBaseCtrl skillTarget = null;
		// Follow-type balls and Appoint runes pick a target within 200 units.
		if (curSkill.RuneskillData.SkillType == RuneSkillType.Ball)
		{
			if ((curSkill.RuneskillData.ActionData as FlyRuneData).Type == (int)FlyType.Follow)
			{
				skillTarget = SkillTools.GetSkillTarget(playerCtrl, (SkillTargetEnum) curSkill.RuneskillData.RuneFxData.SkillTarget, 200, false);
			}
		}
		else if (curSkill.RuneskillData.SkillType == RuneSkillType.Appoint)
		{
			skillTarget = SkillTools.GetSkillTarget(playerCtrl, (SkillTargetEnum) curSkill.RuneskillData.RuneFxData.SkillTarget, 200, false);
		}

		Vector3 tarPos = Vector3.zero;
		// Area runes with AreaType 2, and Special runes with PointerType 2 or 6, aim at the small
		// pointer's position. All others send a zero position.
		if (curSkill.RuneskillData.SkillType == RuneSkillType.Area)
		{
			AreaRune data = curSkill.RuneskillData.ActionData as AreaRune;
			if (data != null && data.AreaType == 2)
			{
				tarPos = (curSkill.Pointer as Pointer_Area).SmallPointer.transform.position;
			}
		}
		else if (curSkill.RuneskillData.SkillType == RuneSkillType.Special)
		{
			SpecialRuneData data = curSkill.RuneskillData.ActionData as SpecialRuneData;
			if (data != null)
			{
				if (data.PointerType == 2 || data.PointerType == 6)
				{
					tarPos = (curSkill.Pointer as Pointer_Special).SmallPointer.transform.position;
				}
			}
		}

		// A move-but-rotate time lets the player keep moving during the cast; otherwise the player
		// is marked as attacking.
		if (curSkill.RuneskillData.GetMoveButRotateTime() > 0)
		{
			playerCtrl.canMoveButRotate = true;
		}
		else
		{
			playerCtrl.isAttack = true;
		}
		if (null != _coroutine)
		{
			StopCoroutine(_coroutine);
		}
		_coroutine = StartCoroutine(RotateBody(curSkill, tarPos, skillTarget));
	}

	public void TouchUpCircleAimByRune(bool isFire)
	{
		SkillEntity curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[0] as SkillEntity;
		// This release window is 0.2 s, against 0.3 s in ReadyFire and the direction release. The
		// slot is also picked before the press check.
		if (Time.time - _clickTime <= 0.2f && joyStick._isInitDrag)
		{
			curSkill = (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[1] as SkillEntity;
		}
		
		if (!_clickDown)
			return;
		
		_clickDown = false;
		// Without a drag, the aim target is moved to searchTargetLastPos.
		if (!hasDrag_3)
		{
			playerCtrl.CircleAimTarget_T.position = searchTargetLastPos;
		}
		hasDrag_3 = false;
		
		_readyFire = false;
		// Slot 1 repeats ReadyFire's checks and adds the cancel check.
		if (curSkill == (playerCtrl.SkillComponent as SkillComponent_Normal).Skills[1])
		{
			skillCancel_TSetActiveByRune(false);
			playerCtrl.CircleAimRoot_T.gameObject.SetActive(false);
			if (curSkill != null && curSkill.IsInCD())
			{//冷却时间
				return;
			}

			if (PlayerButtonEventReg.instance.inSkillCancel)
			{
				//取消释放
				PlayerButtonEventReg.instance.inSkillCancel = false;
				return;
			}

			if (playerCtrl.CanAttack == false && CanUseSkill() == false) return;
			playerCtrl.BreakIfInvisible();
			CharacterBaseCtrl skillTarget = null;
			if (curSkill.RuneskillData.SkillType == RuneSkillType.Ball)
			{
				if ((curSkill.RuneskillData.ActionData as FlyRuneData).Type == (int)FlyType.Follow)
				{
					skillTarget = SkillTools.GetSkillTarget(playerCtrl, (SkillTargetEnum) curSkill.RuneskillData.RuneFxData.SkillTarget, 200, false);
				}
			}
			else if (curSkill.RuneskillData.SkillType == RuneSkillType.Appoint)
			{
				skillTarget = SkillTools.GetSkillTarget(playerCtrl, (SkillTargetEnum) curSkill.RuneskillData.RuneFxData.SkillTarget, 200, false);
			}

			Vector3 tarPos = Vector3.zero;
			if (curSkill.RuneskillData.SkillType == RuneSkillType.Area)
			{
				AreaRune data = curSkill.RuneskillData.ActionData as AreaRune;
				if (data != null && data.AreaType == 2)
				{
					tarPos = (curSkill.Pointer as Pointer_Area).SmallPointer.transform.position;
				}
			}
			else if (curSkill.RuneskillData.SkillType == RuneSkillType.Special)
			{
				SpecialRuneData data = curSkill.RuneskillData.ActionData as SpecialRuneData;
				if (data != null)
				{
					if (data.PointerType == 2 || data.PointerType == 6)
					{
						tarPos = (curSkill.Pointer as Pointer_Special).SmallPointer.transform.position;
					}
				}
			}

			if (curSkill.RuneskillData.GetMoveButRotateTime() > 0)
			{
				playerCtrl.canMoveButRotate = true;
			}
			else
			{
				playerCtrl.isAttack = true;
			}
			if (null != _coroutine)
			{
				StopCoroutine(_coroutine);
			}
			_coroutine = StartCoroutine(RotateBody(curSkill, tarPos, skillTarget));
		}
		else
		{
			// The first slot's charge went out while the button was held (ReadyFire2), so it checks
			// only cancel, then tells every sub-skill to launch straight away.
			skillCancel_TSetActiveByRune(false);
			playerCtrl.CircleAimRoot_T.gameObject.SetActive(false);
			if (PlayerButtonEventReg.instance.inSkillCancel)
			{
				//取消释放
				PlayerButtonEventReg.instance.inSkillCancel = false;
				return;
			}

			var childrenSub = curSkill.SkillMain.SkillFirsts;

			foreach (var t in childrenSub)
			{
				t.Notify.broadcast((ushort)FightMsg.SkillLaunch, true);
			}
		}
	}

	void ReadyFire2()
	{
		// Setting _readyFire stops OnUpdate from sending this again. Position and target go out as
		// zero and "0", together with the body's yaw and the current press time.
		_readyFire = true;
		var result = playerCtrl.TrullyPressTime;
		playerCtrl.NetSync.SendRpcToServer("RPC_UseChargeSkill", RpcTarget.All, Vector3.zero, Vector3.up * playerCtrl.characterAni.transform.eulerAngles.y, "0", (SkillTargetEnum) RuneSkill.RuneskillData.RuneFxData.SkillTarget, result);
	}

	IEnumerator RotateBody(SkillEntity RuneSkill, Vector3 pos, CharacterBaseCtrl target)
	{
		// The RuneSkill parameter hides the field of the same name, so this coroutine acts on the
		// slot passed in. Joystick directions are relative to the camera, so the camera's yaw is
		// added; a direction taken from the body's forward is used as is.
		var forward = Quaternion.LookRotation(pointerDir) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
		if (_pointerDirChange)
			forward = Quaternion.LookRotation(pointerDir);
		playerCtrl.characterAni.transform.rotation = forward;
		// Waits one frame after turning the body before locking skills, setting timers and sending
		// the RPC.
		yield return 1;
		float time = RuneSkill.RuneskillData.GetMoveButRotateTime();
		// A locking skill silences all rune skills. Otherwise, a multi-step skill with a StepTime
		// gets a reuse window, and when it expires the cooldown starts.
		if (RuneSkill.RuneskillData.LockSkill())
		{
			PlayerButtonEventReg.instance.SilenceAllRuneSkill(true, string.Empty);
		}
		else if (RuneSkill.RuneskillData.StepTime > 0 && RuneSkill.HasMultiStep())
		{
			skillJs.SetReuseTime(RuneSkill.RuneskillData.StepTime, () => { RuneSkill.GoToCD(true); });
		}
		// With a move-but-rotate time, attacking ends now and rotation-only movement ends after
		// that many seconds, so 0.5 becomes a 500 ms timer. Otherwise, attacking ends after the
		// effect delay.
		if (time > 0)
		{
			playerCtrl.isAttack = false;
			TimerSystem.Inst.AddTimer((int) (time * 1000), () => { playerCtrl.canMoveButRotate = false; });
		}
		else
		{
			playerCtrl.canMoveButRotate = false;
			TimerSystem.Inst.AddTimer((int) (RuneSkill.RuneskillData.RuneFxData.Delay * 1000), () => { playerCtrl.isAttack = false; });
		}
		// Arguments in order are: skill id, ground point, yaw, target id or "0", target kind, 1,
		// and TrullyPressTime. TrullyPressTime is read before PressTime is reset below.
		object[] rpcParams = { RuneSkill.RuneskillData.SkillId, pos, Vector3.up * forward.eulerAngles.y, target == null ? "0" : target.OwnerID, (SkillTargetEnum) RuneSkill.RuneskillData.RuneFxData.SkillTarget, 1, playerCtrl.TrullyPressTime };
		if (playerCtrl.CastFx != null)
		{
			playerCtrl.ActiveReloadFx(false);
			playerCtrl.ActiveCastFx(false);
		}
		_readyFire = false;
		playerCtrl.PressTime = playerCtrl.InitPressTime;
		playerCtrl.SkillComponent.SkillEntityCharge.SkillSuccess();
		playerCtrl.NetSync.SendRpcToServer("RPC_UseSkill", RpcTarget.All, rpcParams);
	}

	public void InCircleAimByRune(Vector2 direction)
	{
		if (_continueSkill)
			return;
		
		// Marks a drag so the release keeps the dragged aim target.
		hasDrag_3 = true;

		playerCtrl.Notify.broadcast((ushort)FightMsg.MovePointer, RuneSkill.RuneskillData.SkillId, direction);
	}

	public void SetInCancel(bool cancel)
	{
		// Forwards the cancel state to this rune skill's pointer.
		RuneSkill.Pointer.SetCancel(cancel);
	}
}
