/*
 * Builds the runtime numbers of one rune skill (damage, cooldown, effect scale, distance, speed,
 * duration and buff lists) from configuration tables reached through BaseRefDataSingleton. One
 * constructor takes ready-made rune objects. The other takes ids: it loads the element and action
 * runes, the combined skill record, the performance and the effect data, and for special runes it
 * injects pointer and buff settings first. Both then build the start buffs and hit buffs and
 * compute the final figures, in that order. SetPropertyData and ResetPropertyData apply and remove
 * press-time bonuses. The bool and float helpers read type codes from the loaded action and
 * performance data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RuneSkillData
{
	/// <summary>
	/// Level-up kinds a skill can hold; values run from 1 to 6, and the integers of the table's
	/// LevelUp string are cast straight to this enum.
	/// </summary>
	public enum SkillLvlUp
	{
		Size = 1,
		Distance,
		Speed,
		PerfCount,
		ActionCount,
		Size2 = 6
	}

	public DamageType DamageType;

	public float Damage;

	public float CD;

	public float FxScale;

	public float Distance;

	public float Duration;

	public float Speed;

	public float InitDamage;

	public float InitCD;

	public float InitCritical;

	public float InitFxScale;

	public float InitDistance;

	public float InitDuration;

	public float InitSpeed;

	public float InitThrust;

	/// <summary>
	/// Knockback strength. GetFinalProperty resets it to InitThrust plus any AddThrust, and
	/// GetBuffList copies its current value into the knockback effect.
	/// </summary>
	public float Thrust;

	private string _skillId;

	private ElementRuneData _elementData;

	private RuneSkillType _skillType;

	/// <summary>
	/// Action rune id whose thousands part encodes the skill type (see ParseAction); only the id
	/// constructor sets it.
	/// </summary>
	private int _actionId;

	private int _performanceId;

	public float PointerWidth;

	private FunctionType _functionType;

	private ActionRuneDataBase _actionData;

	private BuffRuneData _buffRuneData;

	private float _stepTime;

	/// <summary>
	/// Level-up kinds read from the table's LevelUp string or set through SkillLvls; null means
	/// none. SetPropertyData and ResetPropertyData walk it.
	/// </summary>
	private RuneSkillData.SkillLvlUp[] _skillLvls;

	/// <summary>
	/// Special effect id. SetPropertyData rewrites it from its first four digits plus one step
	/// digit, and ResetPropertyData strips the last digit once the value reaches five digits.
	/// </summary>
	private int _specialId;

	private PerformanceRuneDataBase _performanceData;

	private PropertyRuneData _propertyData;

	private RuneFxData _runeFxData;

	/// <summary>
	/// On-hit effects; GetBuffList rebuilds this list each time it runs, and the last entry is
	/// always the knockback.
	/// </summary>
	private List<SkillEffect> _buffList = new List<SkillEffect>();

	/// <summary>
	/// Bonus summary built by GetFinalProperty; it holds zeros when there is no property data.
	/// </summary>
	private RuneSkillProperty _property;

	/// <summary>
	/// Effects applied when the skill starts, built once by GetStartBuffList. GetFinalProperty adds
	/// duration bonuses into these entries in place.
	/// </summary>
	private SkillEffect[] _startBuffList;

	public int ActionId
	{
		get
		{
			return this._actionId;
		}
	}

	public int PerformanceId
	{
		get
		{
			return this._performanceId;
		}
	}

	/// <summary>
	/// Write-only; callers can replace the level-up kinds without any recalculation, so
	/// SetPropertyData must run afterwards for them to take effect.
	/// </summary>
	public RuneSkillData.SkillLvlUp[] SkillLvls
	{
		set
		{
			this._skillLvls = value;
		}
	}

	public float StepTime
	{
		get
		{
			return this._stepTime;
		}
	}

	public int SpecialId
	{
		get
		{
			return this._specialId;
		}
	}

	public PropertyRuneData PropertyData
	{
		get
		{
			return this._propertyData;
		}
	}

	public SkillEffect[] StartBuffList
	{
		get
		{
			return this._startBuffList;
		}
	}

	public List<SkillEffect> BuffList
	{
		get
		{
			return this._buffList;
		}
	}

	public ElementRuneData ElementData
	{
		get
		{
			return this._elementData;
		}
	}

	public ActionRuneDataBase ActionData
	{
		get
		{
			return this._actionData;
		}
	}

	public BuffRuneData BuffRuneData
	{
		get
		{
			return this._buffRuneData;
		}
	}

	public PerformanceRuneDataBase PerformanceData
	{
		get
		{
			return this._performanceData;
		}
	}

	public RuneFxData RuneFxData
	{
		get
		{
			return this._runeFxData;
		}
	}

	public string SkillId
	{
		get
		{
			return this._skillId;
		}
	}

	public RuneSkillProperty Property
	{
		get
		{
			return this._property;
		}
	}

	public RuneSkillType SkillType
	{
		get
		{
			return this._skillType;
		}
	}

	public FunctionType FunctionType
	{
		get
		{
			return this._functionType;
		}
	}

	public RuneSkillData()
	{
	}

	/// <summary>
	/// Builds a skill from already-loaded rune objects. The action object must match the type:
	/// FlyRuneData for Ball, AreaRune for Area, AppointAction for Appoint and SpecialRuneData for
	/// Special, or the casts below give null and the member reads throw. fxDt must not be null,
	/// because GetFinalProperty reads its scale.
	/// </summary>
	public RuneSkillData(string skillId, ElementRuneData element, BuffRuneData buffRune, RuneSkillType type, FunctionType functionType, DamageType damageType, float damage, float cd, ActionRuneDataBase action, PerformanceRuneDataBase perf, RuneFxData fxDt, PropertyRuneData property, int special = 0)
	{
		this._skillId = skillId;
		this._elementData = element;
		this._buffRuneData = buffRune;
		this._skillType = type;
		this._functionType = functionType;
		this._actionData = action;
		this._performanceData = perf;
		this._runeFxData = fxDt;
		this._propertyData = property;
		this._specialId = special;
		// Step time is only defined on special action data.
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			this._stepTime = specialRuneData.StepTime;
		}
		// Start buffs must come before GetFinalProperty, which reads the first start buff's time
		// as the initial duration.
		this.GetStartBuffList();
		this.GetBuffList();
		this.GetFinalProperty();
		// Overwrites the Distance and Speed that GetFinalProperty just set. For Area the sizes are
		// multiplied by the effect scale, e.g. BigSize 4 and FxScale 1.5 give Distance 6.
		if (this._skillType == RuneSkillType.Ball)
		{
			FlyRuneData flyRuneData = this._actionData as FlyRuneData;
			this.Distance = flyRuneData.Distance;
			this.Speed = flyRuneData.Speed;
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			this.Distance = areaRune.BigSize * this.FxScale;
			this.Speed = areaRune.SmallSize * this.FxScale;
		}
		else if (this._skillType == RuneSkillType.Appoint)
		{
			AppointAction appointAction = this._actionData as AppointAction;
			this.Distance = appointAction.BigSize;
			this.Speed = 0f;
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData2 = this._actionData as SpecialRuneData;
			this.Distance = specialRuneData2.Pointer_CircleSize;
			// Pointer types 5 and 1 keep their raw small size; other pointer types are scaled by
			// FxScale. Duration takes the first start buff's time when one exists.
			if (specialRuneData2.PointerType != 5 && specialRuneData2.PointerType != 1)
			{
				this.Speed = specialRuneData2.Pointer_SmallSize * this.FxScale;
			}
			else
			{
				this.Speed = specialRuneData2.Pointer_SmallSize;
			}
			int num = this._startBuffList.Length;
			if (num > 0)
			{
				this.Duration = this._startBuffList[0].effectTime;
			}
		}
		// Damage and cooldown are set last, so they replace the Damage that GetFinalProperty may
		// have computed.
		this.DamageType = damageType;
		this.Damage = damage;
		this.InitDamage = damage;
		this.InitCD = cd;
		this.CD = cd;
	}

	/// <summary>
	/// Builds a skill from table ids. The element rune is loaded first because the combined skill
	/// record is keyed by both the action id and the element id. A missing element, action or
	/// record leaves a null, and the lookups below then throw.
	/// </summary>
	public RuneSkillData(string skillId, int action, int elementRune, int buffRune, int property)
	{
		this._skillId = skillId;
		this.ParseElement(elementRune);
		this._actionId = action;
		this.ParseAction();
		RefRuneSkillData dataByRuneSkillId = BaseRefDataSingleton<RefRuneSkillDataList>.Instance.GetDataByRuneSkillId(this._actionData.Id, this._elementData.Id);
		// Thrust is 8 here when GetBuffList builds the knockback effect below; GetFinalProperty
		// later resets it to 10.
		this.InitThrust = 8f;
		this.Thrust = this.InitThrust;
		this._functionType = (FunctionType)dataByRuneSkillId.FunctionType;
		this._performanceId = dataByRuneSkillId.PerformanceId;
		this.ParsePerformance();
		this.PointerWidth = dataByRuneSkillId.StartSize;
		// Special pointer and buff strings must be injected before GetStartBuffList and
		// GetBuffList parse them.
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			this._stepTime = specialRuneData.StepTime;
			this.ConfigSpecialData(dataByRuneSkillId, specialRuneData, (ElementType)this._elementData.Type);
		}
		if (!string.IsNullOrEmpty(dataByRuneSkillId.LevelUp))
		{
			// A LevelUp string such as "1|3" becomes the kinds Size and Speed.
			int[] ints = ValueParseTool.ToInts(dataByRuneSkillId.LevelUp, '|');
			this._skillLvls = new RuneSkillData.SkillLvlUp[ints.Length];
			for (int i = 0; i < ints.Length; i++)
			{
				this._skillLvls[i] = (RuneSkillData.SkillLvlUp)ints[i];
			}
		}
		this._specialId = dataByRuneSkillId.SpecialId;
		// The effect data must be loaded before GetFinalProperty, which reads its FxScale.
		this.ParseRuneFx();
		this.GetStartBuffList();
		this.GetBuffList();
		this.GetFinalProperty();
		if (this._skillType == RuneSkillType.Ball)
		{
			FlyRuneData flyRuneData = this._actionData as FlyRuneData;
			this.Distance = flyRuneData.Distance;
			this.Speed = flyRuneData.Speed;
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			this.Distance = areaRune.BigSize * this.FxScale;
			this.Speed = areaRune.SmallSize * this.FxScale;
		}
		else if (this._skillType == RuneSkillType.Appoint)
		{
			AppointAction appointAction = this._actionData as AppointAction;
			this.Distance = appointAction.BigSize;
			this.Speed = 0f;
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			// Same pointer rule as in the other constructor: types 5 and 1 keep their raw small
			// size, and others are scaled by FxScale.
			SpecialRuneData specialRuneData2 = this._actionData as SpecialRuneData;
			this.Distance = specialRuneData2.Pointer_CircleSize;
			if (specialRuneData2.PointerType != 5 && specialRuneData2.PointerType != 1)
			{
				this.Speed = specialRuneData2.Pointer_SmallSize * this.FxScale;
			}
			else
			{
				this.Speed = specialRuneData2.Pointer_SmallSize;
			}
			int num = this._startBuffList.Length;
			if (num > 0)
			{
				this.Duration = this._startBuffList[0].effectTime;
			}
		}
		this.DamageType = (DamageType)dataByRuneSkillId.DamageType;
		// GetFinalProperty has just assigned _property. With no property data its bonuses are
		// zero, so for example DamageValue 50.7 gives Damage 50, because the cast to int drops the
		// fraction.
		if (this._property != null)
		{
			this.Damage = (float)((int)(dataByRuneSkillId.DamageValue + this._property.AddDamage));
			this.CD = (float)((int)(dataByRuneSkillId.BaseCd + this._property.CdCoolDown));
		}
		// These base values feed later calls: GetFinalProperty derives Damage from InitDamage, and
		// SetPropertyData scales its damage bonus from it.
		this.InitDamage = dataByRuneSkillId.DamageValue;
		this.InitCD = dataByRuneSkillId.BaseCd;
		this.CD = this.InitCD;
	}

	/// <summary>
	/// Fills _startBuffList from two sources: the special rune's Start_ fields, and the buff rune's
	/// Function_ fields when the function type is Function. Each field is a '|'-separated list,
	/// read by the same index across all the lists.
	/// </summary>
	private void GetStartBuffList()
	{
		string[] array = null;
		string[] array2 = null;
		string[] array3 = null;
		string[] array4 = null;
		string[] array5 = null;
		string[] array6 = null;
		string[] array7 = null;
		string[] array8 = null;
		List<SkillEffect> list = new List<SkillEffect>();
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			// An empty or null type list skips the special source entirely. The other seven lists
			// are split without a null check, so they must be present whenever the type list is
			// set.
			if (!string.IsNullOrEmpty(specialRuneData.Start_BuffType))
			{
				array = specialRuneData.Start_BuffType.Split(new char[]
				{
					'|'
				});
				array2 = specialRuneData.Start_BuffTarget.Split(new char[]
				{
					'|'
				});
				array3 = specialRuneData.Start_BuffTime.Split(new char[]
				{
					'|'
				});
				array4 = specialRuneData.Start_BuffInterval.Split(new char[]
				{
					'|'
				});
				array5 = specialRuneData.Start_BuffDamageType.Split(new char[]
				{
					'|'
				});
				array6 = specialRuneData.Start_BuffValue.Split(new char[]
				{
					'|'
				});
				array7 = specialRuneData.Start_FxName.Split(new char[]
				{
					'|'
				});
				array8 = specialRuneData.Start_Superposition.Split(new char[]
				{
					'|'
				});
				// Type entries that are empty are skipped. Every other list needs at least as many
				// entries as the type list, or the indexing throws. Special start buffs always get
				// probability 100 and effect distance 4.
				for (int i = 0; i < array.Length; i++)
				{
					if (!array[i].Equals(string.Empty))
					{
						SkillEffect item = new SkillEffect
						{
							skillId = this._skillId,
							effectType = (SkillEffectType)ValueParseTool.ToInt(array[i]),
							buffTarget = (SkillEffect.BuffTargetType)ValueParseTool.ToInt(array2[i]),
							effectInterval = ValueParseTool.ToFloat(array4[i]),
							effectTime = ValueParseTool.ToFloat(array3[i]),
							effectDis = 4,
							damageType = (DamageType)ValueParseTool.ToInt(array5[i]),
							effectValue = ValueParseTool.ToFloat(array6[i]),
							buffProbability = 100f,
							FxName = array7[i],
							SuperpositionMax = ValueParseTool.ToInt(array8[i])
						};
						list.Add(item);
					}
				}
			}
		}
		// The buff-rune source reads every Function_ field without a null check, and unlike the
		// special source it takes its probability from the table.
		if (this._buffRuneData != null && this._functionType == FunctionType.Function)
		{
			array = this._buffRuneData.Function_BuffType.Split(new char[]
			{
				'|'
			});
			// The probability list is split only for this source, so it lives in a local array
			// rather than in the shared array variables.
			string[] array9 = this._buffRuneData.Function_BuffProbability.Split(new char[]
			{
				'|'
			});
			array2 = this._buffRuneData.Function_BuffTarget.Split(new char[]
			{
				'|'
			});
			array3 = this._buffRuneData.Function_BuffTime.Split(new char[]
			{
				'|'
			});
			array4 = this._buffRuneData.Function_BuffInterval.Split(new char[]
			{
				'|'
			});
			array5 = this._buffRuneData.Function_BuffDamageType.Split(new char[]
			{
				'|'
			});
			array6 = this._buffRuneData.Function_BuffValue.Split(new char[]
			{
				'|'
			});
			array7 = this._buffRuneData.Function_FxName.Split(new char[]
			{
				'|'
			});
			array8 = this._buffRuneData.Function_Superposition.Split(new char[]
			{
				'|'
			});
			for (int j = 0; j < array.Length; j++)
			{
				if (!array[j].Equals(string.Empty))
				{
					SkillEffect item2 = new SkillEffect
					{
						skillId = this._skillId,
						effectType = (SkillEffectType)ValueParseTool.ToInt(array[j]),
						buffTarget = (SkillEffect.BuffTargetType)ValueParseTool.ToInt(array2[j]),
						effectInterval = ValueParseTool.ToFloat(array4[j]),
						effectTime = ValueParseTool.ToFloat(array3[j]),
						effectDis = 4,
						damageType = (DamageType)ValueParseTool.ToInt(array5[j]),
						effectValue = ValueParseTool.ToFloat(array6[j]),
						buffProbability = ValueParseTool.ToFloat(array9[j]),
						FxName = array7[j],
						SuperpositionMax = ValueParseTool.ToInt(array8[j])
					};
					list.Add(item2);
				}
			}
		}
		// Becomes an empty array when neither source yields an entry, which the Length checks
		// elsewhere handle.
		this._startBuffList = list.ToArray();
	}

	/// <summary>
	/// Rebuilds the on-hit effect list from scratch. For special skills it first parses the Hit_
	/// fields, using the same index rules as the start list, then it always appends one knockback
	/// effect.
	/// </summary>
	public void GetBuffList()
	{
		string[] array = null;
		string[] array2 = null;
		string[] array3 = null;
		string[] array4 = null;
		string[] array5 = null;
		string[] array6 = null;
		string[] array7 = null;
		string[] array8 = null;
		string[] array9 = null;
		// A new list is assigned rather than the old one cleared, so any caller still holding the
		// old BuffList keeps the old effects.
		this._buffList = new List<SkillEffect>();
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (!string.IsNullOrEmpty(specialRuneData.Hit_BuffType))
			{
				array = specialRuneData.Hit_BuffType.Split(new char[]
				{
					'|'
				});
				array3 = specialRuneData.Hit_BuffTarget.Split(new char[]
				{
					'|'
				});
				array4 = specialRuneData.Hit_BuffTime.Split(new char[]
				{
					'|'
				});
				array5 = specialRuneData.Hit_BuffInterval.Split(new char[]
				{
					'|'
				});
				array6 = specialRuneData.Hit_BuffDamageType.Split(new char[]
				{
					'|'
				});
				array7 = specialRuneData.Hit_BuffValue.Split(new char[]
				{
					'|'
				});
				array8 = specialRuneData.Hit_FxName.Split(new char[]
				{
					'|'
				});
				array9 = specialRuneData.Hit_Superposition.Split(new char[]
				{
					'|'
				});
				for (int i = 0; i < array.Length; i++)
				{
					if (!array[i].Equals(string.Empty))
					{
						SkillEffect item = new SkillEffect
						{
							skillId = this._skillId,
							effectType = (SkillEffectType)ValueParseTool.ToInt(array[i]),
							buffTarget = (SkillEffect.BuffTargetType)ValueParseTool.ToInt(array3[i]),
							effectInterval = ValueParseTool.ToFloat(array5[i]),
							effectTime = ValueParseTool.ToFloat(array4[i]),
							effectDis = 4,
							damageType = (DamageType)ValueParseTool.ToInt(array6[i]),
							effectValue = ValueParseTool.ToFloat(array7[i]),
							buffProbability = 100f,
							FxName = array8[i],
							SuperpositionMax = ValueParseTool.ToInt(array9[i])
						};
						this._buffList.Add(item);
					}
				}
			}
		}
		// The knockback value is Thrust at the moment of the call. In SetPropertyData,
		// GetFinalProperty runs first, so pressTime 3 gives Thrust 10 + 6 = 16 and an effect value
		// of 16.
		SkillEffect item2 = new SkillEffect
		{
			effectTime = 1f,
			effectType = SkillEffectType.WarlockShove,
			SuperpositionMax = 1,
			effectInterval = 0.0001f,
			buffTarget = SkillEffect.BuffTargetType.Beatker,
			buffProbability = 100f,
			effectValue = this.Thrust,
			FxName = "HitBack"
		};
		this._buffList.Add(item2);
	}

	private void ParseElement(int rune1)
	{
		this._elementData = BaseRefDataSingleton<RefElementRuneList>.Instance.GetDataByID(rune1);
	}

	/// <summary>
	/// The skill type is the action id divided by 1000, so id 3012 gives type value 3. Only the
	/// Ball, Special and Area tables are looked up; any other type leaves _actionData unchanged.
	/// </summary>
	private void ParseAction()
	{
		this._skillType = (RuneSkillType)(this._actionId / 1000);
		if (this._skillType == RuneSkillType.Ball)
		{
			this._actionData = BaseRefDataSingleton<RefFlyRuneDataList>.Instance.GetDataByID(this._actionId);
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			this._actionData = BaseRefDataSingleton<RefSpecialRuneDataList>.Instance.GetDataByID(this._actionId);
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			this._actionData = BaseRefDataSingleton<RefAreaRuneList>.Instance.GetDataByID(this._actionId);
		}
	}

	/// <summary>
	/// Loads a buff rune only when the generic rune record exists and its runeType is 2. The buff
	/// data is then fetched by the record's baseRune id.
	/// </summary>
	private void ParseBuffRune(int rune)
	{
		RefRune dataByID = BaseRefDataSingleton<RefRuneList>.Instance.GetDataByID(rune);
		if (dataByID != null && dataByID.runeType == 2)
		{
			this._buffRuneData = BaseRefDataSingleton<RefBuffRuneDataList>.Instance.GetDataByID(dataByID.baseRune);
		}
	}

	/// <summary>
	/// Only Ball and Area have performance tables; other types keep their current performance data.
	/// </summary>
	private void ParsePerformance()
	{
		if (this._skillType == RuneSkillType.Ball)
		{
			this._performanceData = BaseRefDataSingleton<RefFlyPerformanceRuneList>.Instance.GetDataByID(this._performanceId);
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			this._performanceData = BaseRefDataSingleton<RefAreaPerformanceRuneList>.Instance.GetDataByID(this._performanceId);
		}
	}

	/// <summary>
	/// Same pattern as ParseBuffRune: runeType 4 marks a property rune, which is then resolved
	/// through baseRune.
	/// </summary>
	private void ParseProperty(int rune5)
	{
		RefRune dataByID = BaseRefDataSingleton<RefRuneList>.Instance.GetDataByID(rune5);
		if (dataByID != null && dataByID.runeType == 4)
		{
			this._propertyData = BaseRefDataSingleton<RefPropertyRuneList>.Instance.GetDataByID(dataByID.baseRune);
		}
	}

	/// <summary>
	/// Writes pointer settings and start or hit buff strings into the special action data, chosen
	/// by special rune type and element. Combinations not listed leave the data unchanged.
	/// </summary>
	private void ConfigSpecialData(RefRuneSkillData skillData, SpecialRuneData data, ElementType type)
	{
		// Jump, Control and Landmine are tested first; Sprint and Shield go through the inner
		// switch, and any other type writes nothing.
		SpecialRuneType type2 = (SpecialRuneType)data.Type;
		if (type2 != SpecialRuneType.Jump)
		{
			if (type2 != SpecialRuneType.Control)
			{
				if (type2 != SpecialRuneType.Landmine)
				{
					switch (type2)
					{
					case SpecialRuneType.Sprint:
						switch (type)
						{
						case ElementType.Light:
							data.SetPointer(5, 8f, 8f);
							// The integer parts are joined into one list, so 11 + "|" + 5 + "|" +
							// 19 becomes "11|5|19", which lines up with three entries in each
							// other list.
							data.SetStartBuff("0|0|0", 11 + "|" + 5 + "|" + 19, "0.8|0.8|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
							break;
						case ElementType.Dark:
							data.SetPointer(5, 8f, 8f);
							data.SetStartBuff("0|0|0", 11 + "|" + 5 + "|" + 19, "0.9|0.9|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
							break;
						case ElementType.Ice:
							data.SetPointer(5, 8f, 8f);
							data.SetStartBuff("0|0|0", 45 + "|" + 5 + "|" + 19, "0.8|0.8|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
							break;
						case ElementType.Fire:
							data.SetPointer(1, 8f, 8f);
							data.SetStartBuff("0|0|0", 11 + "|" + 5 + "|" + 19, "0.5|0.5|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
							break;
						case ElementType.Lightning:
							data.SetPointer(5, 8f, 8f);
							data.SetStartBuff("0|0|0", 11 + "|" + 5 + "|" + 19, "0.7|0.7|0.1", "0.01|-1|-1", "0|0|0", "12|0|0", "||", "1|1|1");
							data.SetHitBuff("1|0", 6 + "|" + 14, "0.2|0.5", "0.01|-1", "0|0", "20|0", "0|0", "1|1");
							break;
						}
						break;
					case SpecialRuneType.Shield:
						switch (type)
						{
						case ElementType.Light:
							data.SetPointer(3, 0f, 2f);
							data.SetStartBuff("0", "5", "4.5", "-1", "0", "1", "4001", "1");
							break;
						case ElementType.Dark:
							data.SetPointer(3, 0f, 2f);
							data.SetStartBuff("0|0", 22 + "|" + 46, "3|3", "-1|-1", "0|0", "1|1", "4002|", "1|1");
							break;
						case ElementType.Ice:
							// CanStop set here is what IsContinue, GetDuration,
							// GetContinueDuration and LockSkill read for this skill.
							data.CanStop = true;
							data.SetPointer(3, 0f, 2f);
							data.SetStartBuff("0|0|0", 26 + "|" + 5 + "|" + 21, "3|3|3", "-1|-1|0.5", "0|0|8", "1|1|0.05", "4003||", "1|1|1");
							break;
						case ElementType.Fire:
							data.SetPointer(3, 0f, 2f);
							data.SetStartBuff("0", "16", "3", "-1", "0", "0.5", string.Empty, "1");
							data.SetHitBuff("1", "6", "0.3", "0.01", "0", "12", string.Empty, "1");
							break;
						case ElementType.Lightning:
							data.SetPointer(3, 0f, 2f);
							data.SetStartBuff("0|0", 16 + "|" + 47, "3|3", "-1|-1", "0|0", "0.5|300001", "4005|", "1|1");
							break;
						}
						break;
					}
				}
				else
				{
					switch (type)
					{
					case ElementType.Light:
						data.SetPointer(3, 2f, 0f);
						data.SetHitBuff("1", "49", "2.5", "-1", "0", "0", "B_011", "1");
						break;
					case ElementType.Dark:
						data.SetPointer(3, 2f, 0f);
						data.SetHitBuff("1", "13", "2", "-1", "0", "0", "Passive_Silence_1", "1");
						break;
					case ElementType.Ice:
						data.SetPointer(3, 2f, 0f);
						data.SetHitBuff("1", "4", "2", "-1", "0", "0", string.Empty, "1");
						break;
					case ElementType.Fire:
						data.SetPointer(3, 2f, 0f);
						break;
					case ElementType.Lightning:
						data.SetPointer(3, 2f, 0f);
						data.SetHitBuff("1", "6", "0.3", "0.01", "0", "12", string.Empty, "1");
						break;
					}
				}
			}
			else
			{
				switch (type)
				{
				case ElementType.Light:
					data.SetPointer(1, 8f, 8f);
					data.SetHitBuff("1", "15", "0.2", "0.01", "0", "2", string.Empty, "1");
					break;
				case ElementType.Dark:
					data.SetPointer(2, 2f, 6f);
					data.SetHitBuff("1", "15", "0.2", "0.01", "0", "1.5", string.Empty, "1");
					break;
				case ElementType.Ice:
					data.SetPointer(1, 12f, 12f);
					data.SetHitBuff("1", "10", "1", "-1", "0", "15", "|", "1");
					break;
				case ElementType.Fire:
					data.SetPointer(4, 5f, 5f);
					// In two-entry lists such as "|Passive_Silence_1", the empty first slot still
					// counts as an entry, which keeps the indices aligned.
					data.SetHitBuff("1|1", 15 + "|" + 13, "1|1", "0.01|-1", "0|0", "15|0", "|Passive_Silence_1", "1|1");
					break;
				case ElementType.Lightning:
					data.SetPointer(1, 12f, 12f);
					data.SetHitBuff("0|0|0", 48 + "|" + 5 + "|" + 19, "-1|-1|0.1", "0.02|-1|-1", "0|0|0", "16|0|0", "||", "1|1|1");
					break;
				}
			}
		}
		else
		{
			switch (type)
			{
			case ElementType.Light:
				data.SetPointer(5, 2f, 5f);
				data.SetStartBuff("0|0|0", 5 + "|" + 51 + "|" + 19, "2|2|0.1", "-1|-1|-1", "0|0|0", "0|0|0", "||", "1|1|1");
				break;
			case ElementType.Dark:
				data.SetPointer(5, 2f, 7f);
				data.SetStartBuff("0|0|0", 5 + "|" + 51 + "|" + 19, "0.6|0.6|0.1", "-1|-1|-1", "0|0|0", "0|0|0", "||", "1|1|1");
				break;
			case ElementType.Ice:
				data.SetPointer(5, 2f, 5f);
				data.SetStartBuff("0|0|0", 14 + "|" + 5 + "|" + 19, "0.5|0.5|0.1", "-1|-1|-1", "0|0|0", "0|0|0", "||", "1|1|1");
				break;
			case ElementType.Fire:
				data.SetPointer(5, 5f, 5f);
				data.SetStartBuff("0|0|0", 14 + "|" + 5 + "|" + 19, "0.4|0.4|0.1", "-1|-1|-1", "0|0|0", "0|0|0", "||", "1|1|1");
				break;
			case ElementType.Lightning:
				data.SetPointer(5, 5f, 5f);
				data.SetStartBuff("0", "19", "0.1", "-1", "0", "0", string.Empty, "1");
				break;
			}
		}
	}

	/// <summary>
	/// Looks up effect data by the element name and a rune-kind name. Enum values are turned into
	/// names with ToString, so table keys must match those enum names.
	/// </summary>
	private void ParseRuneFx()
	{
		if (this._skillType == RuneSkillType.Ball)
		{
			string rune_Type = ((FlyType)(this._actionData as FlyRuneData).Type).ToString();
			// A fly performance of type 5 swaps the fly type name for "Dart" in the lookup.
			if ((this._performanceData as FlyPerformanceRuneData).Type == 5)
			{
				rune_Type = "Dart";
			}
			this._runeFxData = BaseRefDataSingleton<RefRuneFxDataList>.Instance.GetDataByRune(((ElementType)this._elementData.Type).ToString(), this._skillType.ToString(), rune_Type);
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			// Area lookups pass the area action type name, the area type and whether the
			// performance type is 5.
			this._runeFxData = BaseRefDataSingleton<RefRuneFxDataList>.Instance.GetDataByRune(((ElementType)this._elementData.Type).ToString(), ((AreaActionType)(this._actionData as AreaRune).Type).ToString(), (AreaType)(this._actionData as AreaRune).AreaType, areaPerformanceRune.Type == 5);
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			string rune_Type2 = ((SpecialRuneType)(this._actionData as SpecialRuneData).Type).ToString();
			this._runeFxData = BaseRefDataSingleton<RefRuneFxDataList>.Instance.GetDataByRune(((ElementType)this._elementData.Type).ToString(), this._skillType.ToString(), rune_Type2);
		}
	}

	/// <summary>
	/// Linear scan of the level-up kinds; a null list returns false.
	/// </summary>
	public bool HasLevelUp(RuneSkillData.SkillLvlUp type)
	{
		for (int i = (this._skillLvls != null) ? this._skillLvls.Length : 0, j = 0; j < i; j++)
		{
			if (this._skillLvls[j] == type)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Applies a charge bonus from press time, capped at 6. Damage and thrust bonuses always apply;
	/// the other bonuses depend on the level-up kinds. It then recomputes the final figures and
	/// rebuilds the hit buffs in that order. Each call replaces the property data with a fresh
	/// object.
	/// </summary>
	public void SetPropertyData(float pressTime)
	{
		this._propertyData = new PropertyRuneData();
		// With the cap, pressTime 9 counts as 6, giving AddThrust 12.
		pressTime = Mathf.Min(pressTime, 6f);
		float num = pressTime * 2f;
		// InitDamage 100 at pressTime 3 gives AddDamage 30, so GetFinalProperty yields Damage 100
		// * 0.5 + 30 = 80.
		this._propertyData.AddDamage = this.InitDamage * pressTime * 0.1f;
		this._propertyData.AddThrust = num;
		// A null level-up list counts as having none, as in HasLevelUp.
		for (int i = (this._skillLvls != null) ? this._skillLvls.Length : 0, j = 0; j < i; j++)
		{
			switch (this._skillLvls[j])
			{
			case RuneSkillData.SkillLvlUp.Speed:
				this._propertyData.AddSpeed = this.InitSpeed * pressTime * 0.1f;
				break;
			case RuneSkillData.SkillLvlUp.Size:
				// The scale bonus comes from the effect data's base FxScale: FxScale 2 at
				// pressTime 3 gives AddScale 2.7.
				this._propertyData.AddScale = this._runeFxData.FxScale * pressTime * 0.45f;
				break;
			case RuneSkillData.SkillLvlUp.Size2:
				break;
			case RuneSkillData.SkillLvlUp.Distance:
				this._propertyData.AddDistance = this.InitDistance * pressTime * 0.1f;
				break;
			case RuneSkillData.SkillLvlUp.PerfCount:
				if (this._specialId > 0)
				{
					// Keeps the first four digits, shifts them left one digit and adds step + 1. A
					// value with fewer than four digits makes Substring throw.
					this._specialId = int.Parse(this._specialId.ToString().Substring(0, 4));
					this._specialId *= 10;
					// The step is floor(round(pressTime) * 4 / 6), from 0 to 4: pressTime 3 gives
					// 2, so 12345 becomes 12343, and pressTime 6 gives 4.
					this._specialId += Mathf.FloorToInt(Mathf.Min((float)Mathf.RoundToInt(pressTime), 6f) * 4f / 6f) + 1;
				}
				else if (this._skillType == RuneSkillType.Ball)
				{
					// Offsets from the base performance id, so pressTime 3 with id 501 loads
					// performance 503.
					int id = this._performanceId + Mathf.FloorToInt(Mathf.Min((float)Mathf.RoundToInt(pressTime), 6f) * 4f / 6f);
					this._performanceData = BaseRefDataSingleton<RefFlyPerformanceRuneList>.Instance.GetDataByID(id);
				}
				break;
			case RuneSkillData.SkillLvlUp.ActionCount:
				if (this._specialId > 0)
				{
					this._specialId = int.Parse(this._specialId.ToString().Substring(0, 4));
					this._specialId *= 10;
					this._specialId += Mathf.FloorToInt(Mathf.Min((float)Mathf.RoundToInt(pressTime), 6f) * 4f / 6f) + 1;
				}
				else if (this._skillType == RuneSkillType.Ball)
				{
					int id2 = this._actionData.Id;
					// Offsets from the loaded action's id by step * 10, e.g. 1001 at pressTime 3
					// loads 1021; ResetPropertyData reloads the base action from _actionId.
					id2 += Mathf.FloorToInt(Mathf.Min((float)Mathf.RoundToInt(pressTime), 6f) * 4f / 6f) * 10;
					this._actionData = BaseRefDataSingleton<RefFlyRuneDataList>.Instance.GetDataByID(id2);
				}
				break;
			}
		}
		// GetFinalProperty must run before GetBuffList so the knockback effect picks up the new
		// Thrust.
		this.GetFinalProperty();
		this.GetBuffList();
	}

	/// <summary>
	/// Removes the press-time bonus: it drops the property data, restores the special id and
	/// reloads the base performance and action for the level-up kinds that replaced them, then
	/// recomputes the figures.
	/// </summary>
	public void ResetPropertyData()
	{
		this._propertyData = null;
		// Values of 10000 or more lose their last digit, e.g. 12343 becomes 1234.
		if (this._specialId / 10000 > 0)
		{
			this._specialId /= 10;
		}
		// ParsePerformance reloads from _performanceId and ParseAction reloads from _actionId, the
		// ids that SetPropertyData offset from.
		for (int i = (this._skillLvls != null) ? this._skillLvls.Length : 0, j = 0; j < i; j++)
		{
			switch (this._skillLvls[j])
			{
			case RuneSkillData.SkillLvlUp.PerfCount:
				this.ParsePerformance();
				break;
			case RuneSkillData.SkillLvlUp.ActionCount:
				this.ParseAction();
				break;
			}
		}
		// GetBuffList is not called here, so the hit list keeps the knockback value set by the
		// last SetPropertyData.
		this.GetFinalProperty();
	}

	/// <summary>
	/// Recomputes the display figures. It first resets scale, thrust, distance and speed to the
	/// loaded data's base values and records them as the Init values, then, if property data
	/// exists, adds its bonuses per skill type. Damage changes only in the bonus path.
	/// </summary>
	private void GetFinalProperty()
	{
		// The effect data must be loaded; it is dereferenced on every call.
		this.FxScale = this._runeFxData.FxScale;
		this.InitThrust = 10f;
		this.Thrust = this.InitThrust;
		this.InitFxScale = this.FxScale;
		if (this._skillType == RuneSkillType.Ball)
		{
			this.Distance = (this._actionData as FlyRuneData).Distance;
			this.Speed = (this._actionData as FlyRuneData).Speed;
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			this.Distance = (this._actionData as AreaRune).BigSize;
			this.Speed = (this._actionData as AreaRune).SmallSize;
		}
		else if (this._skillType == RuneSkillType.Appoint)
		{
			this.Distance = (this._actionData as AppointAction).BigSize;
			this.Speed = 0f;
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			this.Distance = (this._actionData as SpecialRuneData).Pointer_CircleSize;
			this.Speed = (this._actionData as SpecialRuneData).Pointer_SmallSize;
		}
		// The Init values are taken before any bonus is added, so SetPropertyData scales from base
		// figures.
		this.InitDistance = this.Distance;
		if (this._startBuffList.Length > 0)
		{
			this.InitDuration = this._startBuffList[0].effectTime;
		}
		this.InitSpeed = this.Speed;
		// Without property data the bonus summary is all zeros and Damage, Duration and the start
		// buff times are left as they are.
		if (this._propertyData == null)
		{
			this._property = new RuneSkillProperty(0f, 0f, 0f, 0f, 0f, 0f);
			return;
		}
		float addCooldown = this._propertyData.AddCooldown;
		float addDamage = this._propertyData.AddDamage;
		float addDuration = this._propertyData.AddDuration;
		float addDistance = this._propertyData.AddDistance;
		float addScale = this._propertyData.AddScale;
		float addSpeed = this._propertyData.AddSpeed;
		float addThrust = this._propertyData.AddThrust;
		this._property = new RuneSkillProperty(addCooldown, addDamage, addDuration, addScale, addDistance, addSpeed);
		if (this._skillType == RuneSkillType.Ball)
		{
			this.Distance = (this._actionData as FlyRuneData).Distance + addDistance;
			this.Speed = (this._actionData as FlyRuneData).Speed + addSpeed;
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			this.Distance = areaRune.BigSize + addDistance;
			// Area speed also scales with AddScale: SmallSize 2 with AddScale 0.9 gives 2 * 1.9 =
			// 3.8.
			this.Speed = (areaRune.SmallSize + addSpeed) * (1f + this._propertyData.AddScale);
		}
		else if (this._skillType == RuneSkillType.Appoint)
		{
			this.Distance = (this._actionData as AppointAction).BigSize + addDistance;
			this.Speed = 0f;
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			this.Distance = specialRuneData.Pointer_CircleSize + addDistance;
			// Pointer types 5, 1, 7 and 8 take only the speed bonus; other pointer types are also
			// multiplied by 1 + AddScale.
			if (specialRuneData.PointerType != 5 && specialRuneData.PointerType != 1 && specialRuneData.PointerType != 7 && specialRuneData.PointerType != 8)
			{
				this.Speed = (specialRuneData.Pointer_SmallSize + addSpeed) * (1f + this._propertyData.AddScale);
			}
			else
			{
				this.Speed = specialRuneData.Pointer_SmallSize + addSpeed;
			}
			int num = this._startBuffList.Length;
			// The duration bonus is added into the existing start buff entries, and Duration then
			// mirrors the first entry.
			for (int i = 0; i < num; i++)
			{
				this._startBuffList[i].effectTime += this._property.AddDuration;
			}
			if (num > 0)
			{
				this.Duration = this._startBuffList[0].effectTime;
			}
		}
		this.FxScale = this._runeFxData.FxScale + addScale;
		this.Thrust = this.InitThrust + addThrust;
		// Damage is half of InitDamage plus the bonus, e.g. 100 * 0.5 + 30 = 80.
		this.Damage = this.InitDamage * 0.5f + addDamage;
	}

	/// <summary>
	/// Lists the element id, skill type, action id and performance id, one per line; the
	/// performance data must be loaded.
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("形状符文id = " + this._elementData.Id);
		stringBuilder.Append("\n");
		stringBuilder.Append("类型符文id = " + this._skillType.ToString());
		stringBuilder.Append("\n");
		stringBuilder.Append("行为符文id = " + this._actionData.Id);
		stringBuilder.Append("\n");
		stringBuilder.Append("表现符文id = " + this._performanceData.Id);
		stringBuilder.Append("\n");
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Returns true for area action type 1, fly types 3 and 5, and special pointer types 3, 10 and
	/// 6; every other case returns false.
	/// </summary>
	public bool CheckUnNeedTurn()
	{
		if (this._skillType == RuneSkillType.Area)
		{
			return (this._actionData as AreaRune).Type == 1;
		}
		if (this._skillType == RuneSkillType.Ball)
		{
			FlyRuneData flyRuneData = this._actionData as FlyRuneData;
			return flyRuneData.Type == 3 || flyRuneData.Type == 5;
		}
		if (this._skillType != RuneSkillType.Special)
		{
			return false;
		}
		SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
		return specialRuneData.PointerType == 3 || specialRuneData.PointerType == 10 || specialRuneData.PointerType == 6;
	}

	/// <summary>
	/// Area runes with area type 1, action type 5 or 4 and performance type 2 give Count * 0.4, so
	/// Count 5 gives 2. Special type 6 gives Mutiple * MutipleInterval; anything else gives 0.
	/// </summary>
	public float GetMoveButRotateTime()
	{
		float result = 0f;
		AreaRune areaRune = this._actionData as AreaRune;
		AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
		if (areaRune != null && areaRune.AreaType == 1 && (areaRune.Type == 5 || areaRune.Type == 4) && areaPerformanceRune != null && areaPerformanceRune.Type == 2)
		{
			result = (float)areaPerformanceRune.Count * 0.4f;
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (specialRuneData.Type == 6)
			{
				result = (float)specialRuneData.Mutiple * specialRuneData.MutipleInterval;
			}
		}
		return result;
	}

	/// <summary>
	/// True for area type 1 with performance type 5, or for special runes whose CanStop is set.
	/// </summary>
	public bool IsContinue()
	{
		if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			return areaRune.AreaType == 1 && areaPerformanceRune.Type == 5;
		}
		if (this._skillType != RuneSkillType.Special)
		{
			return false;
		}
		SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
		return specialRuneData.CanStop;
	}

	/// <summary>
	/// Locks for the same area pattern as GetMoveButRotateTime, and additionally for area
	/// performance type 5, and for special type 2, or type 4 when CanStop is set.
	/// </summary>
	public bool LockSkill()
	{
		if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			if (areaRune != null && areaPerformanceRune != null && areaRune.AreaType == 1 && (areaRune.Type == 5 || areaRune.Type == 4) && (areaPerformanceRune.Type == 5 || areaPerformanceRune.Type == 2))
			{
				return true;
			}
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (specialRuneData.Type == 2)
			{
				return true;
			}
			if (specialRuneData.Type == 4 && specialRuneData.CanStop)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Special type 1 is the one treated as a jump.
	/// </summary>
	public bool IsJump()
	{
		return this._skillType == RuneSkillType.Special && (this._actionData as SpecialRuneData).Type == 1;
	}

	/// <summary>
	/// Area skills with performance type 5, and special types 1, 2, 4 and 5, cannot be reflected;
	/// everything else can.
	/// </summary>
	public bool CanReflect()
	{
		if (this._skillType == RuneSkillType.Area)
		{
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			if (areaPerformanceRune.Type == 5)
			{
				return false;
			}
		}
		else if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (specialRuneData.Type == 1 || specialRuneData.Type == 5 || specialRuneData.Type == 2 || specialRuneData.Type == 4)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Special runes with CanStop return the Duration kept by the constructors and
	/// GetFinalProperty. Area runes use the GetMoveButRotateTime count rule first, then the
	/// performance's own Duration for type 5. Otherwise the result is 0.
	/// </summary>
	public float GetDuration()
	{
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (specialRuneData.CanStop)
			{
				return this.Duration;
			}
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			if (areaRune != null && areaPerformanceRune != null)
			{
				if (areaRune.AreaType == 1 && (areaRune.Type == 5 || areaRune.Type == 4) && areaPerformanceRune.Type == 2)
				{
					return (float)areaPerformanceRune.Count * 0.4f;
				}
				if (areaPerformanceRune.Type == 5 && (areaRune.Type == 5 || areaRune.Type == 4))
				{
					return areaPerformanceRune.Duration;
				}
			}
		}
		return 0f;
	}

	/// <summary>
	/// Same as GetDuration minus the area count rule, so it is nonzero only for stoppable specials
	/// and area performance type 5 with action type 5 or 4.
	/// </summary>
	public float GetContinueDuration()
	{
		if (this._skillType == RuneSkillType.Special)
		{
			SpecialRuneData specialRuneData = this._actionData as SpecialRuneData;
			if (specialRuneData.CanStop)
			{
				return this.Duration;
			}
		}
		else if (this._skillType == RuneSkillType.Area)
		{
			AreaRune areaRune = this._actionData as AreaRune;
			AreaPerformanceRune areaPerformanceRune = this._performanceData as AreaPerformanceRune;
			if (areaRune != null && areaPerformanceRune != null && areaPerformanceRune.Type == 5 && (areaRune.Type == 5 || areaRune.Type == 4))
			{
				return areaPerformanceRune.Duration;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Always returns true.
	/// </summary>
	public bool CanDragThumb()
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// Copies values field by field. The lists, arrays and rune objects are assigned by reference,
	/// so both instances then share the buff lists. The action and performance ids, level-up kinds,
	/// Thrust, InitThrust and PointerWidth are not copied.
	/// </summary>
	public void CopyFrom(RuneSkillData dt)
	{
		this.DamageType = dt.DamageType;
		this.Damage = dt.Damage;
		this.CD = dt.CD;
		this.FxScale = dt.FxScale;
		this.Distance = dt.Distance;
		this.Duration = dt.Duration;
		this.Speed = dt.Speed;
		this.InitDamage = dt.InitDamage;
		this.InitCD = dt.InitCD;
		this.InitCritical = dt.InitCritical;
		this.InitFxScale = dt.InitFxScale;
		this.InitDistance = dt.InitDistance;
		this.InitDuration = dt.InitDuration;
		this.InitSpeed = dt.InitSpeed;
		this._skillId = dt.SkillId;
		this._elementData = dt.ElementData;
		this._skillType = dt.SkillType;
		this._functionType = dt.FunctionType;
		this._actionData = dt.ActionData;
		this._buffRuneData = dt.BuffRuneData;
		this._stepTime = dt.StepTime;
		this._specialId = dt.SpecialId;
		this._performanceData = dt.PerformanceData;
		this._propertyData = dt.PropertyData;
		this._runeFxData = dt.RuneFxData;
		this._property = dt.Property;
		this._startBuffList = dt.StartBuffList;
		this._buffList = dt.BuffList;
	}
}
