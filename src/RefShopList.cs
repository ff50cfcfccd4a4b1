/*
 * Loads shop rows from the Shop_List asset and finds one by its string item id. The tag lookup
 * returns null without reading any data, and a batch that fails to parse is dropped by the catch.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;
using SkillTrigger;

public class RefShopList : BaseRefDataSingleton<RefShopList>
{
	public List<RefNewShop> refList = new List<RefNewShop>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "Shop_List"; }
	}
	
	protected override void Add(string dt)
	{
        try
        {
            RefNewShop[] objs = JsonConvert.DeserializeObject<RefNewShop[]>(dt);

            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }
	
	/// <summary>
	/// 根据tagId 获取商店数据
	/// </summary>
	public RefShop GetRefShopByTagId(int _tagId)
	{
		return null;
	}
	
	/// <summary>
	/// 根据itemId 获取商店数据
	/// </summary>
	public RefNewShop GetRefNewShopByItemId(string _id)
	{
		foreach (var item in refList)
		{
			// String == compares ordinally, so case and surrounding spaces must match exactly; a
			// null argument matches a row whose itemId is null.
			if( item.itemId == _id)
			{
				return item;
			}
		}
		
		return null;
	}
}

[Serializable]
public class RefShop
{
	public string itemId;
	public string displayName;
	public string description;
	public string eliteShopItemList;
	public string randomShopItemList;
	public string runeData;
}

[Serializable]
public class RefNewShop
{
	/// <summary>
	/// itemId is a string here, unlike the integer ids used by most other tables.
	/// </summary>
	public string itemId;
	public string displayName;
	public string description;
	public string free;
	public int count;
}
