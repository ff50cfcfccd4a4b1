/*
 * Loads rune rows from the Rune_List asset into refList and also sorts each row into one of four
 * typed lists by its runeType. The typed lists hold the same objects as refList, so a change made
 * to a row through one list is seen through the others. Lookup by item id scans refList in load
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;

public class RefRuneList : BaseRefDataSingleton<RefRuneList>
{
	public List<RefRune> refList = new List<RefRune>();
    public List<RefRune> ElementDataList = new List<RefRune>();  
    public List<RefRune> ActionList = new List<RefRune>();  
	public List<RefRune> BuffRuneList = new List<RefRune>();
    public List<RefRune> PropertyList = new List<RefRune>();
	
	/// <summary>
	/// The main list and the typed lists are cleared, so the table starts empty when it loads
	/// again.
	/// </summary>
	public void InitLogout()
	{
		refList.Clear();
		ElementDataList.Clear();
		ActionList.Clear();
		BuffRuneList.Clear();
		PropertyList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "Rune_List"; }
	}
	
	protected override void Add(string dt)
	{
        try
        {
            RefRune[] objs = JsonConvert.DeserializeObject<RefRune[]>(dt);

            for (int i = 0, max = objs.Length; i < max; i++)
            {
                RefRune data = objs[i];
                // runeType 1 goes to ElementDataList, 2 to BuffRuneList, 3 to ActionList and 4 to
                // PropertyList; any other value is kept only in refList.
                if (data.runeType == 1)
                    ElementDataList.Add(data);
                else if(data.runeType == 2)
                    BuffRuneList.Add(data);
				else if(data.runeType == 3)
                    ActionList.Add(data);
				else if(data.runeType == 4)
                    PropertyList.Add(data);
            }

            // refList is filled after the loop, so a null row that throws at data.runeType leaves
            // earlier rows in the typed lists while refList gets none of the batch.
            refList.AddRange(objs);
        }
        catch (Exception ex)
        {
        }
    }

	public RefRune GetDataByID(int _id)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			if( refList[i].itemId == _id)
			{
				return refList[i];
			}
		}
		
		return null;
	}
}


public class RefRune
{
	public int itemId;
	public string displayName;
	public string description;
	public string runeIcon;
	public VirtualCurrencyPrices virtualCurrencyPrices;
	public int runeValue;
	public int runeType;
	public int baseRune;
	public int quality;
}
