/*
 * Fills one row of a match-result list with the placement badge, the player's name, an experience
 * figure and a rank icon. SetData builds the whole row from a placement, an optional
 * PlayerPrivateData and a score. SetDataRefresh later redraws only the icon and name, using the
 * stored GameDataManager.PlayerRank. Rank icons come from the RefRankList table: the local player
 * gets the entry matching the score, while other players get an entry shifted randomly from it.
 * Init, Show, Hide and Discard only forward to BaseSubWndItem.
 */
using UnityEngine;

public class WndNewResultItem : BaseSubWndItem<WndNewResultItemMono>
{
    /// <summary>
    /// Placement last passed to SetData; it stays 10 until the first call.
    /// </summary>
    public int _currPlayerRank = 10;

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
    /// <summary>
    /// 设置结算界面item
    /// </summary>
    /// <param name="_rank">当前名次</param>
    /// <param name="_ppDt">玩家信息</param>
    /// <param name="_playerRank">玩家积分</param>
    public void SetData(int _rank, PlayerPrivateData _ppDt,int _playerRank)
    {
        _currPlayerRank = _rank;

        // All four placement markers are hidden first, so exactly one is re-enabled below even
        // when the row is reused for a different placement.
        CommonFunction.SetObjActive(mono.objRank_1, false);
        CommonFunction.SetObjActive(mono.objRank_2, false);
        CommonFunction.SetObjActive(mono.objRank_3, false);
        CommonFunction.SetObjActive(mono.txtOtherRankNum.gameObject, false);

        // The toggle object is shown only when the data's PlayerID equals
        // GameDataManager.PlayerID, so null player data always hides it.
        if (_ppDt != null && GameDataManager.PlayerID == _ppDt.PlayerID)
        {
            CommonFunction.SetObjActive(mono.objToggle, true);
        }
        else
        {
            CommonFunction.SetObjActive(mono.objToggle, false);
        }

        // Places 1 to 3 use dedicated badge objects. Any other value, including 0 or a negative,
        // is shown as text: for example, 7 displays "7".
        if (_rank == 1)
        {
            CommonFunction.SetObjActive(mono.objRank_1, true);
        }
        else if (_rank == 2)
        {
            CommonFunction.SetObjActive(mono.objRank_2, true);
        }
        else if (_rank == 3)
        {
            CommonFunction.SetObjActive(mono.objRank_3, true);
        }
        else
        {
            CommonFunction.SetObjActive(mono.txtOtherRankNum.gameObject, true);
            CommonFunction.SetText(mono.txtOtherRankNum, _rank.ToString());
        }

        if (_ppDt != null)
        {
            CommonFunction.SetText(mono.txtPlayerName, _ppDt.NickName);

            // The player's Rank, cast to int, is the level key for RefMedalRankLevelList. If no
            // entry matches, txtAddRank keeps whatever text it had before.
            RefMedalRankLevel _tempDt = BaseRefDataSingleton<RefMedalRankLevelList>.Instance.GetDtByLevel((int)_ppDt.Rank);
            if (_tempDt != null)
            {
                CommonFunction.SetText(mono.txtAddRank, _tempDt.exp.ToString());
            }

            if (_ppDt.PlayerID == GameDataManager.PlayerID)
            {
                // GetCurrRank maps the score to a rank entry. When it returns null, the last entry
                // of refList is used instead, which needs refList to be non-empty.
                RefNewRank _tempRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank);
                if (_tempRank == null)
                {
                    _tempRank = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
                }
                CommonFunction.SetObjActive(mono.imgRankIcon.gameObject, true);
                CommonFunction.SetIcon(mono.imgRankIcon, _tempRank.icon);
            }
            else
            {
                //暂时随机增减5个
                RefNewRank _tempRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank);
                int _tempItemId = 0;
                if (_tempRank == null)
                {
                    _tempRank = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
                    // The fallback last entry is used as it is, with no random offset.
                    _tempItemId = _tempRank.itemId;
                }
                else
                {
                    _tempItemId = _tempRank.itemId;

                    // Unity's integer Random.Range excludes its upper bound, so the offset runs
                    // from -5 to 5. The result is then clamped to 1..refList.Count: itemId 3 with
                    // -5 gives -2, which is raised to 1, and itemId Count-1 with +4 is lowered to
                    // Count.
                    int _randomNum = Random.Range(-5, 6);
                    _tempItemId += _randomNum;

                    if (_tempItemId <= 0)
                    {
                        _tempItemId = 1;
                    }
                    if (_tempItemId > BaseRefDataSingleton<RefRankList>.Instance.refList.Count)
                    {
                        _tempItemId = BaseRefDataSingleton<RefRankList>.Instance.refList.Count;
                    }
                    _tempRank = BaseRefDataSingleton<RefRankList>.Instance.GetNewRankByItemId(_tempItemId);
                }
                CommonFunction.SetObjActive(mono.imgRankIcon.gameObject, true);
                CommonFunction.SetIcon(mono.imgRankIcon, _tempRank.icon);
            }
        }
        else
        {
            // Without player data, the placement itself is the level key, and the name and rank
            // icon are cleared, so the slot shows only the badge and the experience value.
            RefMedalRankLevel _tempDt = BaseRefDataSingleton<RefMedalRankLevelList>.Instance.GetDtByLevel(_rank);
            if (_tempDt != null)
            {
                CommonFunction.SetText(mono.txtAddRank, _tempDt.exp.ToString());
            }

            CommonFunction.SetText(mono.txtPlayerName, string.Empty);


            CommonFunction.SetObjActive(mono.imgRankIcon.gameObject, false);
        }
    }

    /// <summary>
    /// 刷新结算界面item
    /// </summary>
    /// <param name="_ppDt">玩家信息</param>
    public void SetDataRefresh(PlayerPrivateData _ppDt)
    {
        if (_ppDt != null)
        {
            // The score here comes from GameDataManager.PlayerRank rather than a parameter, and
            // the random offset path is taken even for the local player. Placement badges and
            // txtAddRank keep what SetData drew, and null data changes nothing.
            RefNewRank _tempRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(GameDataManager.PlayerRank);
            int _tempItemId = 0;
            if (_tempRank == null)
            {
                _tempRank = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
                _tempItemId = _tempRank.itemId;
            }
            else
            {
                _tempItemId = _tempRank.itemId;

                int _randomNum = Random.Range(-5, 6);
                _tempItemId += _randomNum;

                if (_tempItemId <= 0)
                {
                    _tempItemId = 1;
                }
                if (_tempItemId > BaseRefDataSingleton<RefRankList>.Instance.refList.Count)
                {
                    _tempItemId = BaseRefDataSingleton<RefRankList>.Instance.refList.Count;
                }
                _tempRank = BaseRefDataSingleton<RefRankList>.Instance.GetNewRankByItemId(_tempItemId);
            }
            CommonFunction.SetObjActive(mono.imgRankIcon.gameObject, true);
            CommonFunction.SetIcon(mono.imgRankIcon, _tempRank.icon);

            CommonFunction.SetText(mono.txtPlayerName, _ppDt.NickName);
        }
    }
}
