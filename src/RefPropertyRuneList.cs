using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;

/// <summary>
/// Rune property table; Add appends each JSON batch, so lookups see every batch loaded since the
/// last InitLogout.
/// </summary>
public class RefPropertyRuneList : BaseRefDataSingleton<RefPropertyRuneList>
{
	public List<PropertyRuneData> refList = new List<PropertyRuneData>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "PropertyRune"; }
	}

	/// <summary>
	/// A batch that fails to parse is dropped silently and earlier rows stay, so a bad file leaves
	/// the table short rather than failing.
	/// </summary>
	protected override void Add(string dt)
	{
        try
        {
            PropertyRuneData[] objs = JsonConvert.DeserializeObject<PropertyRuneData[]>(dt);

            // AddRange throws on a null array, which the catch also swallows, so a JSON literal
            // null adds nothing.
            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }
	

	/// <summary>
	/// Scans front to back despite the countdown: with max 3, i runs 2,1,0 and the index runs
	/// 0,1,2, so the first row with a duplicate id wins.
	/// </summary>
	public PropertyRuneData GetDataByID(int id)
	{
		for (int i = refList.Count, max = i; i-- > 0;)
			if (refList[max - i - 1].Id == id)
				return refList[max - i - 1];

		return null;
	}
}

/// <summary>
/// 符文属性数据
/// </summary>
[Serializable]
public class PropertyRuneData
{
	/// <summary>
	/// Id
	/// </summary>
	private int id;

	/// <summary>
	/// 附加伤害
	/// </summary>
	private float addDamage;

	/// <summary>
	/// 附加体积
	/// </summary>
	private float addScale;

	/// <summary>
	/// 附加范围
	/// </summary>
    private float addDistance;

	/// <summary>
	/// 附加速度
	/// </summary>
	private float addSpeed;

	/// <summary>
	/// 附加冷却
	/// </summary>
	private float addCooldown;

	/// <summary>
	/// 附加持续时间
	/// </summary>
	private float addDuration;

	/// <summary>
	/// 附加推力
	/// </summary>
    private float addThrust;


	/// <summary>
	/// Id
	/// </summary>		
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	/// <summary>
	/// 附加伤害
	/// </summary>
	public float AddDamage
	{
		get { return addDamage; }
		set { addDamage = value; }
	}
	/// <summary>
	/// 附加体积
	/// </summary>
	public float AddScale
	{
		get { return addScale; }
		set { addScale = value; }
	}
	/// <summary>
	/// 附加范围
	/// </summary>
    public float AddDistance
	{
        get { return addDistance; }
        set { addDistance = value; }
	}
	/// <summary>
	/// 附加速度
	/// </summary>
	public float AddSpeed
	{
		get { return addSpeed; }
		set { addSpeed = value; }
	}
	/// <summary>
	/// 附加冷却
	/// </summary>
	public float AddCooldown
	{
		get { return addCooldown; }
		set { addCooldown = value; }
	}
	/// <summary>
	/// 附加持续时间
	/// </summary>
	public float AddDuration
	{
		get { return addDuration; }
		set { addDuration = value; }
	}
	/// <summary>
	/// 附加推力
	/// </summary>
    public float AddThrust
	{
		get { return addThrust; }
        set { addThrust = value; }
	}

}
