using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;
using SkillTrigger;

/// <summary>
/// Rune skill table, keyed by id or by an element and action pair.
/// </summary>
public class RefRuneSkillDataList : BaseRefDataSingleton<RefRuneSkillDataList>
{
	public List<RefRuneSkillData> refList = new List<RefRuneSkillData>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "RuneSkillData"; }
	}
	
	protected override void Add(string dt)
	{
        try
        {
            RefRuneSkillData[] objs = JsonConvert.DeserializeObject<RefRuneSkillData[]>(dt);

            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }
	

	/// <summary>
	/// Front to back scan; the first row with the id wins.
	/// </summary>
	public RefRuneSkillData GetDataByID(int id)
	{
		for (int i = refList.Count, max = i; i-- > 0;)
			if (refList[max - i - 1].Id == id)
				return refList[max - i - 1];

		return null;
	}

    /// <summary>
    /// Ids of eight characters or fewer are treated as a plain numeric row id; int.Parse throws on
    /// non digits, and a null id throws at Length.
    /// </summary>
    public RefRuneSkillData GetDataByRuneSkillId(string id)
    {
		if (id.Length <= 8)
		{
			return GetDataByID(int.Parse(id));
		}

        int len = refList.Count;
        // Longer ids are split by the parser into element, action and optional buff rune data,
        // which must not be null here or the comparison throws.
        RuneSkillData runeData = ParseSkillTxt.Instance.AddRuneSkillData(id);
        for (int i = 0; i < len; i++)
        {
            RefRuneSkillData data = refList[i];
			if (data.ElementId == runeData.ElementData.Id && data.ActionId == runeData.ActionData.Id)
            {
				// Writes the buff icon onto a copy of the row, so the shared table row keeps
				// its own icon for every later caller.
				if (runeData.BuffRuneData != null)
				{
					data = CopyRow(data);
					data.BuffIcon = "Skill_" + runeData.BuffRuneData.Id % 5000;
				}

                return data;
			}
        }

        return null;
    }
    /// <summary>
    /// Plain lookup by the pair without a buff icon change; the first match wins.
    /// </summary>
    public RefRuneSkillData GetDataByRuneSkillId(int actionId, int elementId)
    {
        for (int i = 0, max = refList.Count; i < max; i++)
        {
            RefRuneSkillData data = refList[i];
            if (data.ElementId == elementId && data.ActionId == actionId)
                return data;
        }

        return null;
    }

    private static RefRuneSkillData CopyRow(RefRuneSkillData row)
    {
        return JsonConvert.DeserializeObject<RefRuneSkillData>(JsonConvert.SerializeObject(row));
    }
}

[Serializable]
/// <summary>
/// RuneSkill_Data数据
/// </summary>
public class RefRuneSkillData
{
	/// <summary>
	/// Id
	/// </summary>
	private int id;

	/// <summary>
	/// 名称
	/// </summary>
	private string name;

	/// <summary>
	/// 描述
	/// </summary>
	private string desc;
	
	/// <summary>
	/// 功能类型
	/// </summary>
	private int functionType;

	/// <summary>
	/// 伤害类型
	/// </summary>
	private int damageType;

	/// <summary>
	/// 伤害值
	/// </summary>
	private float damageValue;

	/// <summary>
	/// 基础cd
	/// </summary>
	private float baseCd;

	/// <summary>
	/// 动作Id
	/// </summary>
	private int actionId;

	/// <summary>
	/// 元素Id
	/// </summary>
	private int elementId;

	/// <summary>
	/// 表现Id
	/// </summary>
	private int performanceId;

	/// <summary>
	/// 特效Id
	/// </summary>
	private int specialId;

	/// <summary>
	/// icon
	/// </summary>
	private string icon;

	/// <summary>
	/// 符文图标
	/// </summary>
	private string iconElement;

	/// <summary>
	/// 符文分解价格
	/// </summary>
	private int disenchantPrice;

	/// <summary>
	/// 推力
	/// </summary>
	private int thrust;

	/// <summary>
	/// 怒气
	/// </summary>
	private int anger;

	/// <summary>
	/// 施法震动延迟
	/// </summary>
	private float castShakeDelay;

	/// <summary>
	/// 施法震动时间
	/// </summary>
	private float castShakeTime;

	/// <summary>
	/// 施法震动力度
	/// </summary>
	private float castShakePower;

	/// <summary>
	/// 发射震动延迟
	/// </summary>
	private float fireShakeDelay;

	/// <summary>
	/// 发射震动时间
	/// </summary>
	private float fireShakeTime;

	/// <summary>
	/// 发射震动力度
	/// </summary>
	private float fireShakePower;

	/// <summary>
	/// 伤害震动延迟
	/// </summary>
	private float hitShakeDelay;

	/// <summary>
	/// 伤害震动时间
	/// </summary>
	private float hitShakeTime;

	/// <summary>
	/// 伤害震动力度
	/// </summary>
	private float hitShakePower;

	/// <summary>
	/// 标记
	/// </summary>
	private string tag;

	/// <summary>
	/// 增益图标
	/// </summary>
	private string buffIcon;

	/// <summary>
	/// 命中次数
	/// </summary>
	private int hitCount;

	/// <summary>
	/// 保留技能背景的层
	/// </summary>
	private string checkLayer;

	/// <summary>
	/// 升级属性
	/// </summary>
	private string levelUp;

	/// <summary>
	/// 开始尺寸
	/// </summary>
	private float startSize;

	/// <summary>
	/// Id		
	/// </summary>		
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	/// <summary>
	/// 名称		
	/// </summary>		
	public string Name
	{
		get { return name; }
		set { name = value; }
	}
	/// <summary>
	/// 描述		
	/// </summary>		
	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}
	/// <summary>
	/// 伤害类型		
	/// </summary>		
	public int DamageType
	{
		get { return damageType; }
		set { damageType = value; }
	}
	/// <summary>
	/// 伤害值		
	/// </summary>		
	public float DamageValue
	{
		get { return damageValue; }
		set { damageValue = value; }
	}
	/// <summary>
	/// 基础cd		
	/// </summary>		
	public float BaseCd
	{
		get { return baseCd; }
		set { baseCd = value; }
	}
	/// <summary>
	/// 动作Id		
	/// </summary>		
	public int ActionId
	{
		get { return actionId; }
		set { actionId = value; }
	}
	/// <summary>
	/// 元素Id		
	/// </summary>		
	public int ElementId
	{
		get { return elementId; }
		set { elementId = value; }
	}

	public string Icon
	{
		get { return icon; }
		set { icon = value; }
	}
	
	/// <summary>
	/// 符文图标		
	/// </summary>		
	public string IconElement
	{
		get { return iconElement; }
		set { iconElement = value; }
	}
	/// <summary>
	/// 符文分解价格		
	/// </summary>		
	public int DisenchantPrice
	{
		get { return disenchantPrice; }
		set { disenchantPrice = value; }
	}
	/// <summary>
	/// 功能类型		
	/// </summary>		
	public int FunctionType
	{
		get { return functionType; }
		set { functionType = value; }
	}
	/// <summary>
	/// 表现Id		
	/// </summary>		
	public int PerformanceId
	{
		get { return performanceId; }
		set { performanceId = value; }
	}
	/// <summary>
	/// 特效Id		
	/// </summary>		
	public int SpecialId
	{
		get { return specialId; }
		set { specialId = value; }
	}
	/// <summary>
	/// 推力		
	/// </summary>		
	public int Thrust
	{
		get { return thrust; }
		set { thrust = value; }
	}
	/// <summary>
	/// 怒气		
	/// </summary>		
	public int Anger
	{
		get { return anger; }
		set { anger = value; }
	}
	/// <summary>
	/// 施法震动延迟		
	/// </summary>		
	public float CastShakeDelay
	{
		get { return castShakeDelay; }
		set { castShakeDelay = value; }
	}
	/// <summary>
	/// 施法震动时间		
	/// </summary>		
	public float CastShakeTime
	{
		get { return castShakeTime; }
		set { castShakeTime = value; }
	}
	/// <summary>
	/// 施法震动力度		
	/// </summary>		
	public float CastShakePower
	{
		get { return castShakePower; }
		set { castShakePower = value; }
	}
	/// <summary>
	/// 发射震动延迟		
	/// </summary>		
	public float FireShakeDelay
	{
		get { return fireShakeDelay; }
		set { fireShakeDelay = value; }
	}
	/// <summary>
	/// 发射震动时间		
	/// </summary>		
	public float FireShakeTime
	{
		get { return fireShakeTime; }
		set { fireShakeTime = value; }
	}
	/// <summary>
	/// 发射震动力度		
	/// </summary>		
	public float FireShakePower
	{
		get { return fireShakePower; }
		set { fireShakePower = value; }
	}
	/// <summary>
	/// 伤害震动延迟		
	/// </summary>		
	public float HitShakeDelay
	{
		get { return hitShakeDelay; }
		set { hitShakeDelay = value; }
	}
	/// <summary>
	/// 伤害震动时间		
	/// </summary>		
	public float HitShakeTime
	{
		get { return hitShakeTime; }
		set { hitShakeTime = value; }
	}
	/// <summary>
	/// 伤害震动力度		
	/// </summary>		
	public float HitShakePower
	{
		get { return hitShakePower; }
		set { hitShakePower = value; }
	}
	/// <summary>
	/// 增益图标		
	/// </summary>		
	public string BuffIcon
	{
		get { return buffIcon; }
		set { buffIcon = value; }
	}
	/// <summary>
	/// 标记		
	/// </summary>		
	public string Tag
	{
		get { return tag; }
		set { tag = value; }
	}
	/// <summary>
	/// 命中次数		
	/// </summary>		
	public int HitCount
	{
		get { return hitCount; }
		set { hitCount = value; }
	}
	/// <summary>
	/// 保留技能背景的层		
	/// </summary>		
	public string CheckLayer
	{
		get { return checkLayer; }
		set { checkLayer = value; }
	}
	/// <summary>
	/// 升级属性		
	/// </summary>		
	public string LevelUp
	{
		get { return levelUp; }
		set { levelUp = value; }
	}
	/// <summary>
	/// 开始尺寸		
	/// </summary>		
	public float StartSize
	{
		get { return startSize; }
		set { startSize = value; }
	}
}
