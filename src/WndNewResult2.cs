/*
 * Shows the in-room results screen. It lays out ten placement rows, and for the local player's row
 * it updates task progress, the winning streak, the stored rank and the reward amount, then
 * animates the rank bar. OnOpen and OnClose only toggle the root object and hide rows. _isReturn
 * and MyGameManager._notLeaveRoom hold the player in the room until Return is pressed once.
 * SetDataRefresh lets later player data update matching rows after the screen is built, and the ad
 * path opens the lottery instead of leaving.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class WndNewResult2 : BaseWndSingleton<WndNewResult2, WndNewResultMono>
{
    /// <summary>
    /// Reward for this match. SetDataInit sets it and both buttons read it; it is 2 when the
    /// player's place has no rank-level entry.
    /// </summary>
    private int _addCurrency;
    /// <summary>
    /// Rows persist across results and are reused by index.
    /// </summary>
    private List<WndNewResultItem> itemList;
    /// <summary>
    /// Set on the first Return click so that the reward is queued and the room left only once per
    /// results screen; SetDataInit clears it.
    /// </summary>
    private bool _isReturn = false;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        itemList = new List<WndNewResultItem>();

        CommonFunction.SetButtonClick(mono.objReturn, OnClickReturn);
        CommonFunction.SetButtonClick(mono.objAdsToLottery, OnClickAdsToLottery);

    }

    /// <summary>
    /// This only activates the root object and hides old rows; SetDataInit must follow to fill
    /// them.
    /// </summary>
    public override void OnOpen()
    {
        CommonFunction.SetObjActive(mono.gameObject, true);

        foreach (WndNewResultItem item in itemList)
        {
            item.Hide();
        }
        _addCurrency = 0;
    }

    public override void OnClose()
    {
        CommonFunction.SetObjActive(mono.gameObject, false);
    }

    /// <summary>
    /// _notLeaveRoom stays true from here until the first Return click clears it.
    /// </summary>
    public void SetDataInit(List<PlayerPrivateData> _dataList)
    {
        MyGameManager.Instance._notLeaveRoom = true;
        _isReturn = false;
        _addCurrency = 0;
        LaunchManager.instance.HadBattleBuffFormAds = false;
        // The ad button stays hidden until every row and the reward are computed at the end of
        // this method.
        CommonFunction.SetObjActive(mono.objAdsToLottery, false);

        CommonFunction.SetText(mono.txtRankNum, string.Empty);
        CommonFunction.SetObjActive(mono.objRankPanel, false);
        CommonFunction.SetObjActive(mono.objFlyGrailshine, false);
        CommonFunction.SetText(mono.txtRank_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100401));
        CommonFunction.SetText(mono.txtAdsTips_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100602));
        CommonFunction.SetText(mono.txtReturnName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100603));
        CommonFunction.SetText(mono.txtAdsToLottery_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100604));

        int _playerRank = GameDataManager.PlayerRank;
        // The bar first shows the stored rank before the match's change. A rank the table doesn't
        // resolve uses the last entry of refList.
        RefNewRank dtByRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank);
        if (dtByRank == null)
        {
            dtByRank = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
        }

        if (dtByRank != null)
        {
            if (GameDataManager.SystemLanguage == "Chinese")
            {
                CommonFunction.SetText(mono.txtRankName, dtByRank.displayName);
            }
            else if (GameDataManager.SystemLanguage == "English")
            {
                CommonFunction.SetText(mono.txtRankName, dtByRank.description);
            }
            else if (GameDataManager.SystemLanguage == "Chinese2")
            {
                CommonFunction.SetText(mono.txtRankName, dtByRank.chinese2);
            }
            else
            {
                CommonFunction.SetText(mono.txtRankName, dtByRank.displayName);
            }
            CommonFunction.SetIcon(mono.imgRankIcon, dtByRank.icon);
            // For example, rank 30 with upExp 50 gives a fill of 0.6 and the label "30/50".
            mono.imgRankFill.fillAmount = _playerRank / (float)dtByRank.upExp;
            CommonFunction.SetText(mono.txtRankFill, _playerRank + "/" + dtByRank.upExp);
        }

        List<PlayerPrivateData> dataList = _dataList;
        if (dataList.Count > 0)
        {
            int oldCount = dataList.Count;
            int itemCount = itemList.Count;

            // All rows share this value, so slots after the local player's slot receive the rank
            // after this match's change.
            int _playerRank2 = GameDataManager.PlayerRank;

            // Ten slots for places 1 to 10 are filled. Each gets the first entry whose Rank equals
            // the place, or null when none does.
            for (int i = 0; i < 10; i++)
            {
                PlayerPrivateData data = null;
                for (int j = 0; j < dataList.Count; j++)
                {
                    if ((int)dataList[j].Rank == i + 1)
                    {
                        data = dataList[j];
                        break;
                    }
                }
                WndNewResultItem tempItemScript = null;
                // A new row is cloned from objItem into objGrid only when the slot index passes
                // the rows made so far.
                if (i > itemCount - 1)
                {
                    GameObject tempObj = CommonFunction.GetItemWnd(mono.objGrid, mono.objItem.gameObject);
                    WndNewResultItem tempItem = new WndNewResultItem();
                    tempItem.Init(tempObj);
                    tempItem.SetData(i + 1, data, _playerRank2);
                    tempItem.Show();
                    itemList.Add(tempItem);
                    tempItemScript = tempItem;
                }
                else
                {
                    itemList[i].Show();
                    itemList[i].SetData(i + 1, data, _playerRank2);
                    tempItemScript = itemList[i];
                }

                // Only the local player's row, matched by PlayerID, drives the rank, tasks and
                // reward below.
                if (data != null && GameDataManager.PlayerID == data.PlayerID)
                {
                    BattleResultInfo _info = new BattleResultInfo((int)data.Rank, data);

                    // Ordinal suffixes are built only for English, and places 4 to 10 all get
                    // "th".
                    if (GameDataManager.SystemLanguage == "English")
                    {
                        if ((int)data.Rank == 1)
                        {
                            CommonFunction.SetText(mono.txtRankNum, "1st");
                        }
                        else if ((int)data.Rank == 2)
                        {
                            CommonFunction.SetText(mono.txtRankNum, "2nd");
                        }
                        else if ((int)data.Rank == 3)
                        {
                            CommonFunction.SetText(mono.txtRankNum, "3rd");
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtRankNum, string.Format("{0}th", data.Rank.ToString()));
                        }
                    }
                    else
                    {
                        CommonFunction.SetText(mono.txtRankNum, string.Format(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100601), data.Rank.ToString()));
                    }

                    // Task progress calls take numeric arguments passed as they stand; the kill
                    // count is reported only when it is above zero.
                    MgrGameDataLogin.Instance.OnRefreshTaskData(1, 2, 1);

                    if (_info.battleRank == 1)
                    {
                        MgrGameDataLogin.Instance.OnRefreshTaskData(1, 4, 1);
                        if (_info.battleKillNum == 0)
                        {
                            MgrGameDataLogin.Instance.OnRefreshTaskData(1, 6, 1);
                        }
                        if (LaunchManager.instance.GameTime > 0 && LaunchManager.instance.GameTime < 45f)
                        {
                            MgrGameDataLogin.Instance.OnRefreshTaskData(1, 7, 1);
                        }
                        // A win raises the streak to at most 15. Any other place lowers it only
                        // while it is above 1, so 1 stays 1.
                        if (GameDataManager.BattleWinningStreak < 15)
                        {
                            GameDataManager.BattleWinningStreak++;
                        }

                    }
                    else
                    {
                        if (GameDataManager.BattleWinningStreak > 1)
                        {
                            GameDataManager.BattleWinningStreak--;
                        }
                    }

                    if (_info.battleKillNum > 0)
                    {
                        MgrGameDataLogin.Instance.OnRefreshTaskData(1, 3, _info.battleKillNum);
                    }

                    //刷新结算动画
                    RefMedalRankLevel _rankLevelInfo = BaseRefDataSingleton<RefMedalRankLevelList>.Instance.GetDtByLevel(_info.battleRank);
                    // When the place has a rank-level entry, its rewards string becomes the reward
                    // and its exp changes the stored rank.
                    if (_rankLevelInfo != null)
                    {
                        _addCurrency = int.Parse(_rankLevelInfo.rewards);
                        CommonFunction.SetText(mono.txtAddCurrency, "+" + _addCurrency);
                        CommonFunction.SetObjActive(mono.objRankPanel, true);

                        // Separate copies of the old rank feed the fill tween and the label tween,
                        // and each tween writes its own captured variable.
                        int _tempPlayerRank = _playerRank2;
                        int _tempPlayerRank2 = _playerRank2;

                        // Negative exp can take the rank below zero, so it is clamped; for example
                        // 3 with exp -6 becomes 0.
                        _playerRank2 += _rankLevelInfo.exp;
                        if (_playerRank2 < 0)
                        {
                            _playerRank2 = 0;
                        }

                        // The new rank is stored at once, before the delayed animation, so it
                        // holds even if the animation never plays.
                        GameDataManager.PlayerRank = _playerRank2;

                        RefNewRank dtByRank2 = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank2);
                        if (dtByRank2 == null)
                        {
                            dtByRank2 = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
                        }

                        if (dtByRank2 != null)
                        {
                            // MaxRankLevel is raised to the new tier's itemId only when that is
                            // higher, so it never drops here.
                            MgrGameDataLogin.Instance.OnRefreshTaskData(2, 1, dtByRank2.itemId);

                            int _temp = GameDataManager.MaxRankLevel;
                            if (_temp < dtByRank2.itemId)
                            {
                                int _change = dtByRank2.itemId - _temp;
                                _temp = dtByRank2.itemId;
                                GameDataManager.MaxRankLevel = _temp;
                            }

                            if (GameDataManager.SystemLanguage == "Chinese")
                            {
                                CommonFunction.SetText(mono.txtRankName, dtByRank2.displayName);
                            }
                            else if (GameDataManager.SystemLanguage == "English")
                            {
                                CommonFunction.SetText(mono.txtRankName, dtByRank2.description);
                            }
                            else if (GameDataManager.SystemLanguage == "Chinese2")
                            {
                                CommonFunction.SetText(mono.txtRankName, dtByRank2.chinese2);
                            }
                            else
                            {
                                CommonFunction.SetText(mono.txtRankName, dtByRank2.displayName);
                            }
                            CommonFunction.SetIcon(mono.imgRankIcon, dtByRank2.icon);

                            //飞动画

                            TimerSystem.Inst.AddTimer(100, () =>
                            {

                                // After the timer, the player's row icon flies to the rank bar in
                                // one second, then hides while the shine shows.
                                CommonFunction.SetObjActive(tempItemScript.mono.objFlyGrail, true);

                                tempItemScript.mono.objFlyGrail.transform.DOMove(mono.imgRankFill.transform.position, 1f).OnComplete(() =>
                                {
                                    CommonFunction.SetObjActive(tempItemScript.mono.objFlyGrail, false);
                                    CommonFunction.SetObjActive(mono.objFlyGrailshine, true);

                                    //结算段位UI 有数值变化再走动画

                                    if (_tempPlayerRank != _playerRank2)
                                    {
                                        // Duration is 0.5 seconds when exp is between -4 and 4
                                        // inclusive and 1 second otherwise, so exp 6 takes 1
                                        // second. The log and the EasyTween use the same value.
                                        float count = 1;
                                        if (_rankLevelInfo.exp <= 4 && _rankLevelInfo.exp >= -4)
                                        {
                                            count = 0.5f;
                                        }

                                        DebugGame.Log("动画执行时间：" + count + "，升级奖杯数：" + _rankLevelInfo.exp, DebugColor.Blue);

                                        mono.objFillAni.GetComponent<EasyTween>().SetAnimatioDuration(count);
                                        mono.objFillAni.GetComponent<EasyTween>().OpenObjectAnimation();

                                        // Both tweens run linearly from the old rank to the new
                                        // one; for example 30 to 38 with upExp 50 moves the fill
                                        // from 0.6 to 0.76.
                                        DOTween.To(() => _tempPlayerRank, x => _tempPlayerRank = x, _playerRank2, count).SetEase(Ease.Linear).
                                                                            OnUpdate(() =>
                                                                            {

                                                                                mono.imgRankFill.fillAmount = _tempPlayerRank / (float)dtByRank2.upExp;
                                                                            });

                                        DOTween.To(() => _tempPlayerRank2, x => _tempPlayerRank2 = x, _playerRank2, count).SetEase(Ease.Linear).
                                                                            OnUpdate(() =>
                                                                            {
                                                                                CommonFunction.SetText(mono.txtRankFill, _tempPlayerRank2 + "/" + dtByRank2.upExp);
                                                                            });
                                    }
                                });
                            });
                        }
                    }
                    else
                    {
                        // Without a rank-level entry the stored rank stays as it is and the reward
                        // is set to 2.
                        _addCurrency = 2;
                        CommonFunction.SetText(mono.txtAddCurrency, "+" + _addCurrency);
                    }
                }
            }

            for (int i = oldCount; i < itemCount; i++)
            {
                itemList[i].Hide();
            }
        }
        CommonFunction.SetObjActive(mono.objAdsToLottery, true);
    }

    /// <summary>
    /// Updates every row whose _currPlayerRank equals the incoming data's Rank. Any number of rows
    /// can match, and when none does nothing changes.
    /// </summary>
    public void SetDataRefresh(PlayerPrivateData _data)
    {
        foreach (WndNewResultItem item in itemList)
        {
            if (item._currPlayerRank == (int)_data.Rank)
            {
                item.SetDataRefresh(_data);
            }
        }
    }

    /// <summary>
    /// The click sound plays on every press, but the reward is queued and the leave is scheduled
    /// only on the first press.
    /// </summary>
    private void OnClickReturn(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);
        if (_isReturn)
        {
            return;
        }
        MyGameManager.Instance._notLeaveRoom = false;
        _isReturn = true;
        RewardNewInfo tempRewardInfo = new RewardNewInfo();
        tempRewardInfo.RewardType = "Currency";
        tempRewardInfo.RewardItemId = "DT";
        tempRewardInfo.RewardItemCount = _addCurrency;
        MgrGameDataLogin.Instance._rewardQueue.Enqueue(tempRewardInfo);

        // SetGameOverDelegate runs right away, while LeaveRoom waits for a 500 timer delay.
        LaunchManager.instance.SetGameOverDelegate();
        TimerSystem.Inst.AddTimer(500, MyGameManager.Instance.LeaveRoom);
    }

    /// <summary>
    /// The lottery receives the current _addCurrency. The results root and the ad button are hidden
    /// only once the video callback runs.
    /// </summary>
    private void OnClickAdsToLottery(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);
        AdsManager.instance.ShowRewardVideo(() =>
        {
            CommonFunction.SetObjActive(mono.objAdsToLottery, false);
            CommonFunction.SetObjActive(mono.gameObject, false);

            BaseWndSingleton<WndNewLottery2, WndNewLotteryMono>.Instance.OnSetData(_addCurrency);
        });
    }
}
