/*
 * Loads season pass level rows from the SeasonPassLvl_List asset and returns either the row for a
 * level or the next row above it with isNext set. Both lookups scan refList in load order.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;
using SkillTrigger;

public class RefSeasonPassLvlList : BaseRefDataSingleton<RefSeasonPassLvlList>
{
	public List<RefSeasonPassLvl> refList = new List<RefSeasonPassLvl>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "SeasonPassLvl_List"; }
	}
	
	protected override void Add(string dt)
	{
        RefSeasonPassLvl[] objs = JsonConvert.DeserializeObject<RefSeasonPassLvl[]>(dt);

        refList.AddRange(objs);
    }
	
	/// <summary>
	/// 根据赛季通行证的等级数据
	/// </summary>
	public RefSeasonPassLvl GetSeasonPassLvlInfoByLvl(int _lvl)
	{
		foreach (var item in refList)
		{
			// itemId serves as the level number in this lookup.
			if( item.itemId == _lvl)
			{
				return item;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// 根据赛季通行证的等级数据
	/// </summary>
	public RefSeasonPassLvl GetNextSeasonPassLvlInfoByLvl(int _lvl)
	{
		foreach (var item in refList)
		{
			// Returns the first row in list order with a higher itemId and isNext equal to 1; the
			// list is not sorted, so this is the nearest such level only if rows load in ascending
			// itemId order.
			if( item.itemId > _lvl && item.isNext == 1)
			{
				return item;
			}
		}
		
		return null;
	}
}

[Serializable]
public class RefSeasonPassLvl
{
	public int itemId;
	public string displayName;
	public string description;
	public int exp;
	public string rewards;
	public int isNext;
}
