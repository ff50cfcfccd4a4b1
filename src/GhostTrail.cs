/*
 * Moves a pooled effect object in two phases once Init has run: an arc from a start point to an
 * end point over AnimTime seconds, then a homing flight toward a character over FlyTime seconds.
 * One timer, _time, drives both phases and is reset at the switch. Within one unit of the
 * character, the object attaches a hit effect, returns itself to the pool and gives the character
 * a health recovery effect.
 */
using UnityEngine;

public class GhostTrail : MonoBehaviour
{

	private Vector3 _startPos;
	private Vector3 _endPos;
	private CharacterBaseCtrl _flyTarget;
	private AnimationCurve _curve;
	private float _time;
	private Transform _trans;
	private Vector3 _pos;
	private bool _playAnima;
	public float AnimTime = 0.8f;
	public float FlyTime = 1;

	/// <summary>
	/// The curve peaks at 1 halfway through and is back to 0 by 0.8, so with AnimTime 0.8 the
	/// object is highest at 0.4 seconds.
	/// </summary>
	public void Init(Vector3 startPos, Vector3 endPos, CharacterBaseCtrl trans)
	{
		_trans = transform;
		_time = 0;
		_startPos = startPos;
		_endPos = endPos;
		_flyTarget = trans;
		_curve = new AnimationCurve();
		_curve.AddKey(0, 0);
		_curve.AddKey(0.5f, 1);
		_curve.AddKey(0.8f, 0);
		_curve.AddKey(1f, 0);
		_playAnima = true;
	}

	private void Update()
	{
		if (_playAnima)
		{
			_pos = Vector3.Lerp(_startPos, _endPos, _time / AnimTime);
			// Y is the curve value itself, not an offset from the start or end height.
			_pos.y = _curve.Evaluate(_time / AnimTime);
			_trans.position = _pos;
			if (_time >= AnimTime)
			{
				_time = 0;
				_playAnima = false;
			}
		}
		else
		{
			// The target is read every frame, so the path bends as the character moves. Lerp
			// clamps t, so after FlyTime the object sits on the target.
			_trans.position = Vector3.Lerp(_endPos, _flyTarget.transform.position, _time / FlyTime);
			if (Vector3.SqrMagnitude(_trans.position - _flyTarget.transform.position) < 1)
			{
				//命中动画
				if (_flyTarget.effectObj.transform.Find("Rune_baoqi") == null)
				{
					GameObject attachEffect = GamePool.instance.GetGO("Rune_baoqi", true);
					attachEffect.transform.SetParent(_flyTarget.effectObj.transform);
					attachEffect.transform.localScale = Vector3.one;
					attachEffect.transform.position = new Vector3(_flyTarget.transform.position.x, _flyTarget.bulletShotPoint_T.position.y, _flyTarget.transform.position.z);
					attachEffect.transform.rotation = _flyTarget.characterAni.transform.rotation;
				}
				GamePool.instance.RecycleGO(name, _trans);
				SkillEffect skillEffect_wind = new SkillEffect();
				skillEffect_wind.shoterID = 21.ToString();
				skillEffect_wind.buffTarget = SkillEffect.BuffTargetType.Atker;
				skillEffect_wind.effectType = SkillEffectType.RecoverHP;
				skillEffect_wind.effectTime = 0.8f;
				skillEffect_wind.effectInterval = 0.2f;
                skillEffect_wind.effectValue = 5;
				skillEffect_wind.damageType = DamageType.Fixed;
				skillEffect_wind.buffProbability = 100;
				skillEffect_wind.FxName = string.Empty;
				skillEffect_wind.SuperpositionMax = 999;
				_flyTarget.SkillEffectSelfCheck(new System.Collections.Generic.List<SkillEffect> { skillEffect_wind });
			}
		}
		_time += Time.deltaTime;
	}
}
