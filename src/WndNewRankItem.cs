/*
 * Fills one leaderboard row, either from a JSON entry or from the local player's stored nickname
 * and rank, and sends both through one private refresher. The refresher shows a medal object for
 * places "1" to "3" or the numeric text otherwise, and picks the rank icon from the rank table.
 */
using UnityEngine;
using UnityEngine.UI;


public class WndNewRankItem : BaseSubWndItem<WndNewRankItemMono>
{
	public WndNewRankItem()
	{
	}

	public override void Init(GameObject _baseWnd)
	{
		base.Init(_baseWnd);
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void Discard()
	{
		base.Discard();
	}

	public void OnUpdateData(JsonValue json)
	{
		string rankId = json.Get("RankId").GetString();
		string playerName = json.Get("PlayerName").GetString();
		int playerRank = json.Get("PlayerRank").GetInt();
		OnRefreshData(rankId, playerName, playerRank);
	}

	/// <summary>
	/// With null json the row shows the local player unplaced: place "-" takes the text branch, and
	/// the nickname and rank come from GameDataManager.
	/// </summary>
	public void OnUpdateSelfData(JsonValue json)
	{
		string rankId = "-";
		string playerName = GameDataManager.PlayerNickname;
		int playerRank = GameDataManager.PlayerRank;
		if (json != null)
		{
			rankId = json.Get("RankId").GetString();
			playerName = json.Get("PlayerName").GetString();
			playerRank = json.Get("PlayerRank").GetInt();
		}
		OnRefreshData(rankId, playerName, playerRank);
	}

	private void OnRefreshData(string _rankNum, string _playerName, int _playerRank)
	{
		// All four place indicators are hidden first so that a reused row never keeps a medal from
		// its previous data.
		CommonFunction.SetObjActive(mono.objRank_1, false);
		CommonFunction.SetObjActive(mono.objRank_2, false);
		CommonFunction.SetObjActive(mono.objRank_3, false);
		CommonFunction.SetObjActive(mono.txtRankNum.gameObject, false);
		if (_rankNum == "1")
		{
			CommonFunction.SetObjActive(mono.objRank_1, true);
		}
		else if (_rankNum == "2")
		{
			CommonFunction.SetObjActive(mono.objRank_2, true);
		}
		else if (_rankNum == "3")
		{
			CommonFunction.SetObjActive(mono.objRank_3, true);
		}
		else
		{
			CommonFunction.SetObjActive(mono.txtRankNum.gameObject, true);
			CommonFunction.SetText(mono.txtRankNum, _rankNum);
		}
		CommonFunction.SetText(mono.txtRankPlayerName, _playerName);
		// A rank the table doesn't resolve falls back to the last entry of refList, so the icon is
		// still set.
		RefNewRank dtByRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank);

		if (dtByRank == null)
		{
			dtByRank = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
		}

		if (dtByRank != null)
		{
			CommonFunction.SetIcon(mono.imgRankIcon, dtByRank.icon);
		}
		CommonFunction.SetText(mono.txtRankValue, _playerRank.ToString());
	}

}
