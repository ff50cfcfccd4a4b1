/*
 * Loads refresh-cost rows from the refRefreshCostList asset and returns the normal trade refresh
 * cost for a given refresh count.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class RefRefreshCostList : BaseRefDataSingleton<RefRefreshCostList>
{
	public List<RefRefreshCost> refList = new List<RefRefreshCost>();
	RefRefreshCost tempRef;
	public void InitLogout()
	{
		refList.Clear();
		tempRef = null;
	}
	
	protected override string AssetPath
	{
		get { return "refRefreshCostList"; }
	}
	
	protected override void Add(string dt)
	{
		RefRefreshCost[] objs = JsonConvert.DeserializeObject<RefRefreshCost[]>(dt);
		refList.AddRange(objs);
    }

	public int GetNormalTradeRefreshCost(int _times)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			if( refList[i].Times == _times)
			{
				return refList[i].NormalTradeRefreshCost;
			}
		}

		// -1 signals that no row has the requested Times value; when several rows share it, the
		// first in load order wins.
		return -1;
	}
}


public class RefRefreshCost
{
	public int Id;
	public int Times;
	public int NormalTradeRefreshCost;
}
