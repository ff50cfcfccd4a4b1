using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;

/// <summary>
/// Rune effect table; Add swallows parse failures and keeps earlier batches.
/// </summary>
public class RefRuneFxDataList : BaseRefDataSingleton<RefRuneFxDataList>
{
	public List<RuneFxData> refList = new List<RuneFxData>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "RuneFxData"; }
	}
	
	protected override void Add(string dt)
	{
        try
        {
            RuneFxData[] objs = JsonConvert.DeserializeObject<RuneFxData[]>(dt);

            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }
	

	/// <summary>
	/// Same front to back walk as the other tables: the first matching id wins.
	/// </summary>
	public RuneFxData GetDataByID(int id)
	{
		for (int i = refList.Count, max = i; i-- > 0;)
			if (refList[max - i - 1].Id == id)
				return refList[max - i - 1];

		return null;
	}

    /// <summary>
    /// All three strings must match exactly with ordinal, case sensitive equality; the first
    /// matching row wins.
    /// </summary>
    public RuneFxData GetDataByRune(string element, string skillType, string action)
    {
        for (int i = refList.Count, max = i; i-- > 0;)
			if (refList[max - i - 1].Element == element &&
				refList[max - i - 1].RuneSkillType == skillType &&
				refList[max - i - 1].Action == action)
				return refList[max - i - 1];

		return null;
    }
    
	/// <summary>
	/// Picks an AoeTag from the area and channel state, then returns the first row matching
	/// element, action and that tag.
	/// </summary>
	public RuneFxData GetDataByRune(string element, string action, AreaType areaType, bool isChannel)
    {
        string tag = "Normal";
        // Channelled skills use SelfChannel or TargetChannel; any other area type keeps Normal.
        if (isChannel)
        {
            if (areaType == AreaType.SelfArea)
                tag = "SelfChannel";
            else if (areaType == AreaType.TargetArea)
                tag = "TargetChannel";
        }
        else if (action == AreaActionType.Rectangle.ToString() && tag == "Normal" && areaType == AreaType.TargetArea)
        {
            tag = "TargetArea";
        }

        // Returns null if nothing matches, including when the tag chosen has no row for this
        // element and action.
        int len = refList.Count;
		for (int i = 0; i < len; i++)
        {
            RuneFxData data = refList[i];
            if (data.Element == element &&
                data.Action == action &&
                data.AoeTag == tag)
                return data;
        }

		return null;
    }
}

[Serializable]
/// <summary>
/// RuneFx_Data数据
/// </summary>
public class RuneFxData
{
	/// <summary>
	/// Id
	/// </summary>
	private int id;

	/// <summary>
	/// 元素类型
	/// </summary>
	private string element;

	/// <summary>
	/// 符文技能类型
	/// </summary>
	private string runeSkillType;

	/// <summary>
	/// 动作类型
	/// </summary>
	private string action;

    /// <summary>
    /// 范围特效类型
    /// </summary>
    private string aoeTag;

    /// <summary>
	/// 施法者特效
	/// </summary>
	private string cast;

	/// <summary>
	/// 投射物特效
	/// </summary>
	private string projectile;

    /// <summary>
	/// 命中者特效
	/// </summary>
	private string hit;

    /// <summary>
    ///充能特效
    /// </summary>
	private string chargeFx;

    /// <summary>
	/// 命中者特效延迟
	/// </summary>
	private float fxDelay;

    /// <summary>
	/// 命中者特效大小
	/// </summary>
	private float fxScale;

	/// <summary>
	/// 延迟
	/// </summary>
	private float delay;

	/// <summary>
	/// 动画
	/// </summary>
	private string animation;

	/// <summary>
	/// 出生点
	/// </summary>
	private string position;

	/// <summary>
	/// 技能目标 1是敌人，2是自己
	/// </summary>
	private int skillTarget;
	
	/// <summary>
	/// 出生音效
	/// </summary>
	private string fxSound;
	
    /// <summary>
    /// 命中音效
    /// </summary>
    private string hitSound;

	/// <summary>
	/// Newtonsoft may use this constructor when building rows, binding JSON fields to parameters by
	/// name; Id, Element and the other unlisted fields are set through properties afterwards.
	/// </summary>
	public RuneFxData(string cast, string projectile, string hit, float delay, float fxDelay, string animation, string position,
		int skillTarget, float fxScale = 1)
	{
		this.cast = cast;
		this.projectile = projectile;
		this.hit = hit;
		this.delay = delay;
		this.fxDelay = fxDelay;
		this.animation = animation;
		this.position = position;
		this.skillTarget = skillTarget;
		this.fxScale = fxScale;
	}

	/// <summary>
	/// Id
	/// </summary>		
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	/// <summary>
	/// 元素类型
	/// </summary>
	public string Element
	{
		get { return element; }
		set { element = value; }
	}
	/// <summary>
	/// 符文技能类型
	/// </summary>
	public string RuneSkillType
	{
		get { return runeSkillType; }
		set { runeSkillType = value; }
	}
	/// <summary>
	/// 动作类型
	/// </summary>
	public string Action
	{
		get { return action; }
		set { action = value; }
	}
	/// <summary>
	/// 施法者特效
	/// </summary>
	public string Cast
	{
		get { return cast; }
		set { cast = value; }
	}
	/// <summary>
	/// 投射物特效
	/// </summary>
	public string Projectile
	{
		get { return projectile; }
		set { projectile = value; }
	}
    /// <summary>
	/// 命中者特效
	/// </summary>
	public string Hit
	{
		get { return hit; }
		set { hit = value; }
	}

	/// <summary>
	/// 延迟
	/// </summary>
	public float Delay
	{
		get { return delay; }
		set { delay = value; }
	}
	/// <summary>
	/// 动画
	/// </summary>
	public string Animation
	{
		get { return animation; }
		set { animation = value; }
	}
	/// <summary>
	/// 出生点
	/// </summary>
	public string Position
	{
		get { return position; }
		set { position = value; }
	}

	/// <summary>
	/// 技能目标 1是敌人，2是自己
	/// </summary>
	public int SkillTarget
	{
		get { return skillTarget; }
		set { skillTarget = value; }
	}

    /// <summary>
    /// 范围特效类型
    /// </summary>
    public string AoeTag
    {
        get { return aoeTag; }
        set { aoeTag = value; }
    }

    /// <summary>
	/// 命中者特效延迟
	/// </summary>
	public float FxDelay
	{
		get { return fxDelay; }
		set { fxDelay = value; }
	}

    /// <summary>
	/// 命中者特效大小
	/// </summary>
	public float FxScale
	{
		get { return fxScale; }
		set { fxScale = value; }
	}
	
	/// <summary>
	/// 出生音效
	/// </summary>
	public string FxSound
	{
		get { return fxSound; }
		set { fxSound = value; }
	}

	/// <summary>
	/// 命中音效
	/// </summary>
	public string HitSound
	{
		get { return hitSound; }
		set { hitSound = value; }
	}

    /// <summary>
	/// 充能特效
	/// </summary>
	public string ChargeFx
	{
		get { return chargeFx; }
		set { chargeFx = value; }
	}
}
