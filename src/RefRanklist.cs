/*
 * Loads rank rows from the Rank_List asset and looks them up by points or by item id. After each
 * batch is appended, Add asks the main window, if one exists, to refresh the player's rank
 * display, so rank data that arrives after that window opens still reaches it. A batch that fails
 * to parse, or a failure inside that refresh, is swallowed by the catch. The three RefRank lookups
 * return null without reading any data.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;


public class RefRankList : BaseRefDataSingleton<RefRankList>
{
	public List<RefNewRank> refList = new List<RefNewRank>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "Rank_List"; }
	}
	
	protected override void Add(string dt)
	{
        try
        {
            RefNewRank[] objs = JsonConvert.DeserializeObject<RefNewRank[]>(dt);
            refList.AddRange(objs);
			if( WndNewMain.Instance != null)
			{
				WndNewMain.Instance.SetPlayerRankData();
			}
        }
        catch (Exception ex)
        {
        }
    }

	/// <summary>
	/// 根据竞技点获得当前段位
	/// </summary>
	public RefNewRank GetCurrRank(int _playerRank)
	{
		foreach (var rank in refList)
		{
			// Ranges are half-open: a row with lessExp 100 and upExp 200 matches points 100
			// through 199, while 200 falls to the next row. The first matching row in list order
			// wins, and points outside every range give null.
			if( rank.lessExp <= _playerRank && rank.upExp > _playerRank)
			{
				return rank;
			}
		}

		return null;
	}

	public RefNewRank GetNewRankByItemId(int _itemId)
	{
		foreach (var rank in refList)
		{
			// The first row with this itemId is returned; later duplicates are never reached.
			if( rank.itemId == _itemId)
			{
				return rank;
			}
		}
		
		return null;
	}

    public RefRank GetCurRank(int _curRank)
    {
        return null;
    }

    public RefRank GetCurLevelRank(int _curLvlRank)
    {
        return null;
    }

    public List<RefRank> GetLvlRankList()
    {
        return null;
    }
}

[Serializable]
public class RefRank
{
    public string rankSeasonNewRank = string.Empty;
    public int itemId;
    public int levelRank;
    public int smallLvlRank;
    public int firstScore;
    public int secondScore;
    public int thirdScore;
    public int curStarCount;
    public int starCount;
    public int enableProtectScore;
    public int updateProtectScore;
    public int addStarRank;
    public int deletStarRank;
    public string displayName;
    public string lvlStarRank;
    public string rankIconName;
    public string bigRankIcon;
    public string description;
    public string rankRewards;
}

[Serializable]
public class RefNewRank
{
	public int itemId;
	public string displayName;
	public string description;
	public string chinese2;
	public int lessExp;
	public int upExp;
	public string icon;
}
