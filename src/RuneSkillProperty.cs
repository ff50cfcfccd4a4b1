/*
 * Holds six float modifiers for a rune skill: cooldown reduction, added damage, duration, effect
 * scale, distance and speed. They are set once in the constructor and are read-only afterwards.
 */
using UnityEngine;

public class RuneSkillProperty
{
	private float _cdCoolDown; //cd冷却减少的时间
	private float _addDamage;//增加的伤害
	private float _addFxScale;//增加的范围
	private float _addDistance;//增加的距离
	private float _addSpeed;//增加的速度
	private float _addDuration;//增加持续时间
	
	/// <summary>
	/// The parameter order differs from the field order. Duration comes third here, so callers must
	/// pass addDuration before addFxScale.
	/// </summary>
	public RuneSkillProperty(float cdCoolDown, float addDamage, float addDuration, float addFxScale, float addDistance, float addSpeed)
	{
		_cdCoolDown = cdCoolDown;
		_addDamage = addDamage;
		_addFxScale = addFxScale;
		_addDistance = addDistance;
		_addSpeed = addSpeed;
		_addDuration = addDuration;
	}

	public float CdCoolDown
	{
		get
		{
			return _cdCoolDown;
		}
	}

	public float AddDamage
	{
		get
		{
			return _addDamage;
		}
	}

	public float AddFxScale
	{
		get
		{
			return _addFxScale;
		}
	}

	public float AddDistance
	{
		get
		{
			return _addDistance;
		}
	}

	public float AddSpeed
	{
		get
		{
			return _addSpeed;
		}
	}

	public float AddDuration 
	{
		get
		{
			return _addDuration;
		}
	}
}
