/*
 * Loads buff rows from the refSkillBuff asset and finds one by BuffId or by effect type. Add has
 * no try/catch, so a parse failure reaches the caller. Both lookups return the first match in load
 * order, so when several rows share a buffType only the earliest is reachable by type.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;
using SkillTrigger;

public class RefSkillBuffList : BaseRefDataSingleton<RefSkillBuffList>
{
	public List<RefSkillBuff> refList = new List<RefSkillBuff>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "refSkillBuff"; }
	}
	
	protected override void Add(string dt)
	{
        RefSkillBuff[] objs = JsonConvert.DeserializeObject<RefSkillBuff[]>(dt);

        refList.AddRange(objs);
    }
	
	//根据id获取数据源
	public RefSkillBuff GetRefSkillBuffById(int _id)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			if( refList[i].BuffId == _id)
			{
				return refList[i];
			}
		}
		
		return null;
	}
	
	//根据类型获取数据源
	public RefSkillBuff GetRefSkillBuffByType(SkillEffectType _buffType)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			if( refList[i].buffType == _buffType)
			{
				return refList[i];
			}
		}
		
		return null;
	}
}


//效果表(范围增益效果数据)
[Serializable]
public class RefSkillBuff
{
	public int id;
	/// <summary>
	/// Lookup by id compares this field, not the separate id field above.
	/// </summary>
	public int BuffId;
	public SkillEffectType buffType;
	public string buffName;
	public string buffIcon;
	public string buffEffect;
}
