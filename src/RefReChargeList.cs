/*
 * Loads recharge rows from the refReChargeList asset into refList. Add has no try/catch, so a
 * parse failure reaches the caller. InitLogout clears the list and the tempRef field.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class RefReChargeList : BaseRefDataSingleton<RefReChargeList>
{
	public List<RefRecharge> refList = new List<RefRecharge>();
	RefRecharge tempRef;
	public void InitLogout()
	{
		refList.Clear();
		tempRef = null;
	}
	
	protected override string AssetPath
	{
		get { return "refReChargeList"; }
	}
	
	protected override void Add(string dt)
	{
		RefRecharge[] objs = JsonConvert.DeserializeObject<RefRecharge[]>(dt);
		refList.AddRange(objs);
    }

}


public class RefRecharge
{
	public int Id;
	public int RechargeId;
	public int RechargeRmb;
	public string RechargeName;
	public int RechargeFirstExtraCrystal;
	public int RechargeExtraCrystal;
	public string RechargeFirstDes;
	public string RechargeDes;
}
