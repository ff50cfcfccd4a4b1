/*
 * Loads season rows from the refSeason asset and finds a season by id or by the day of a given
 * date. Add has no try/catch, so a parse failure reaches the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;
using SkillTrigger;

public class RefSeasonList : BaseRefDataSingleton<RefSeasonList>
{
	public List<RefSeason> refList = new List<RefSeason>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "refSeason"; }
	}
	
	protected override void Add(string dt)
	{
        RefSeason[] objs = JsonConvert.DeserializeObject<RefSeason[]>(dt);

        refList.AddRange(objs);
    }
	
	/// <summary>
	/// 根据赛季id获取赛季数据
	/// </summary>
	public RefSeason GetRefSeasonBySeasonId(int _seasonId)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			if( refList[i].SeasonId == _seasonId)
			{
				return refList[i];
			}
		}
		
		return null;
	}

    public RefSeason GetThisSeasonByServerTime(DateTime _date)
    {
		// Turning the date into a yyyyMMdd integer drops the time of day, so integer order matches
		// calendar-day order.
		int currdate = int.Parse(_date.ToString("yyyyMMdd"));
		for (int i = 0; i < refList.Count; i++)
		{
			RefSeason _t = refList[i];
			if( _t == null) continue;
			// StartTime's day is inclusive and EndTime's day exclusive, so a season no longer
			// matches on its end day. Convert.ToDateTime reads the strings with the current
			// culture and throws on text it cannot parse.
			if(int.Parse(Convert.ToDateTime(_t.StartTime).ToString("yyyyMMdd"))  <= currdate && int.Parse(Convert.ToDateTime(_t.EndTime).ToString("yyyyMMdd")) > currdate)
			{
				return _t;
			}
		}
		
		return null;
	}
}

[Serializable]
public class RefSeason
{
	public int SeasonId;
	public string StartTime;
	public string EndTime;
	public string SeasonName;
}
