/*
 * Shows the end-of-match results screen. It resets shared audio, input and ad state, lays out ten
 * placement rows from the match's player list, and for the local player's row updates task
 * progress, the winning streak, the stored rank value and the reward amount. The reward lives in
 * _addCurrency: SetDataInit writes it and both button handlers read it, so SetDataInit must run
 * before either button is used. A rank change is shown by a delayed chain that flies an icon from
 * the player's row to the rank bar and then tweens the bar and its label.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WndNewResult : BaseWndSingleton<WndNewResult, WndNewResultMono>
{
    /// <summary>
    /// Reward for this match. It is 0 until the local player's row is found with a rank-level
    /// entry, and it is also the amount handed to the lottery after an ad.
    /// </summary>
    private int _addCurrency;
    /// <summary>
    /// Rows are created once and kept across results, so later calls reuse them by index instead of
    /// instantiating again.
    /// </summary>
    private List<WndNewResultItem> itemList;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        itemList = new List<WndNewResultItem>();
        CommonFunction.SetButtonClick(mono.objReturn, OnClickReturn);
        CommonFunction.SetButtonClick(mono.objAdsToLottery, OnClickAdsToLottery);
    }

    /// <summary>
    /// Reused rows are hidden on every open so that a previous match's results aren't visible
    /// before SetDataInit fills them.
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Hide();
        }
        _addCurrency = 0;
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Rows are built only from a non-empty list; with an empty list only the header, the rank bar
    /// and the ad button are refreshed, and the rank panel stays hidden.
    /// </summary>
    public void SetDataInit(List<PlayerPrivateData> _dataList)
    {
        MgrMusic.Instance.ResetIsOn();
        MgrMusic.Instance.BGMPlay(0, 1);
        LaunchManager.instance._isReadOnly = false;
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.OnSetInputNameReayOnly();
        _addCurrency = 0;
        LaunchManager.instance.HadBattleBuffFormAds = false;
        BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.OnShowModel(false);
        CommonFunction.SetObjActive(mono.objAdsToLottery, false);
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.OnShowAds(true);
        CommonFunction.SetText(mono.txtRankNum, string.Empty);
        CommonFunction.SetObjActive(mono.objRankPanel, false);
        CommonFunction.SetObjActive(mono.objFlyGrailshine, false);
        CommonFunction.SetText(mono.txtRank_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100401));
        CommonFunction.SetText(mono.txtAdsTips_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100602));
        CommonFunction.SetText(mono.txtReturnName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100603));
        CommonFunction.SetText(mono.txtAdsToLottery_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100604));
        CommonFunction.SetText(mono.txtTips_1_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100705));
        CommonFunction.SetText(mono.txtTips_2_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100706));
        CommonFunction.SetText(mono.txtTipsNum, string.Empty);


        // The bar first shows the stored rank before this match's change, and the later tween
        // starts from this value.
        int _playerRank = GameDataManager.PlayerRank;
        RefNewRank dtByRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank);
        // A rank value the table doesn't resolve falls back to the last entry of refList.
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
            // Fill is the rank over the tier's upExp; for example 30 of 50 gives 0.6, and the
            // label reads "30/50".
            mono.imgRankFill.fillAmount = _playerRank / (float)dtByRank.upExp;
            CommonFunction.SetText(mono.txtRankFill, _playerRank + "/" + dtByRank.upExp);
        }

        _addCurrency = 0;
        CommonFunction.SetText(mono.txtAddCurrency, "+" + _addCurrency);

        List<PlayerPrivateData> dataList = _dataList;
        if (dataList.Count > 0)
        {
            int oldCount = dataList.Count;
            int itemCount = itemList.Count;

            // _playerRank2 is shared by all rows, so once the local player's row changes it, every
            // later slot receives the new value.
            int _playerRank2 = GameDataManager.PlayerRank;

            // Ten slots are laid out for places 1 to 10. A slot with no player whose Rank matches
            // still gets a row, with null data.
            for (int i = 0; i < 10; i++)
            {
                PlayerPrivateData data = null;
                // Only the first entry with a given Rank is used, and entries ranked outside 1 to
                // 10 are never shown.
                for (int j = 0; j < dataList.Count; j++)
                {
                    if ((int)dataList[j].Rank == i + 1)
                    {
                        data = dataList[j];
                        break;
                    }
                }
                WndNewResultItem tempItemScript = null;
                // A slot beyond the rows made so far gets a new row cloned from objItem under
                // objGrid; existing rows are shown and refilled in place.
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

                // Everything below runs only for the local player's row, matched by PlayerID;
                // other rows are only displayed.
                if (data != null && GameDataManager.PlayerID == data.PlayerID)
                {
                    BattleResultInfo _info = new BattleResultInfo((int)data.Rank, data);

                    // English builds ordinals directly, and because only places 1 to 10 reach
                    // here, "th" covers 4 to 10. Other languages format the place into a localized
                    // template.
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

                    // Task progress is reported on every result for the local player; the numeric
                    // arguments are passed to MgrGameDataLogin as they stand.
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
                        // A win raises the streak by one, up to 15, so 15 stays 15. Any other
                        // place lowers it only while it is above 1, so 1 stays 1.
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
                    // Without a rank-level entry for this place, no rank change, rank panel or
                    // animation happens, and the reward stays 0.
                    if (_rankLevelInfo != null)
                    {
                        _addCurrency = int.Parse(_rankLevelInfo.rewards);
                        CommonFunction.SetText(mono.txtAddCurrency, "+" + _addCurrency);
                        // The tip shows the larger of four times the reward and the reward plus
                        // 30; for example a reward of 5 gives 35, and a reward of 20 gives 80.
                        int _tipsNum1 = _addCurrency * 4;
                        int _tipsNum2 = _addCurrency + 30;
                        if (_tipsNum2 > _tipsNum1)
                        {
                            CommonFunction.SetText(mono.txtTipsNum, _tipsNum2.ToString());
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtTipsNum, _tipsNum1.ToString());
                        }

                        CommonFunction.SetObjActive(mono.objRankPanel, true);

                        // There are two copies of the starting rank because each tween below
                        // drives its own captured variable, one for the fill and one for the
                        // label.
                        int _tempPlayerRank = _playerRank2;
                        int _tempPlayerRank2 = _playerRank2;

                        // exp can be negative, and the sum is clamped at 0; for example 5 with exp
                        // -8 gives 0 rather than -3.
                        _playerRank2 += _rankLevelInfo.exp;
                        if (_playerRank2 < 0)
                        {
                            _playerRank2 = 0;
                        }

                        // The new rank is stored before any animation runs, so the stored value is
                        // final even if the tween never plays.
                        GameDataManager.PlayerRank = _playerRank2;
                        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.SetPlayerRankData();

                        // The tier is looked up again for the new rank so that the name, icon and
                        // upExp match the value after the match.
                        RefNewRank dtByRank2 = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(_playerRank2);
                        if (dtByRank2 == null)
                        {
                            dtByRank2 = BaseRefDataSingleton<RefRankList>.Instance.refList[BaseRefDataSingleton<RefRankList>.Instance.refList.Count - 1];
                        }

                        if (dtByRank2 != null)
                        {
                            MgrGameDataLogin.Instance.OnRefreshTaskData(2, 1, dtByRank2.itemId);

                            // MaxRankLevel only rises here: it is replaced when the new tier's
                            // itemId is greater and left alone otherwise.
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
                                // After the timer, the row's icon is shown and moved to the rank
                                // bar over one second. On completion the icon hides and the shine
                                // appears.
                                CommonFunction.SetObjActive(tempItemScript.mono.objFlyGrail, true);

                                tempItemScript.mono.objFlyGrail.transform.DOMove(mono.imgRankFill.transform.position, 1f).OnComplete(() =>
                                {
                                    CommonFunction.SetObjActive(tempItemScript.mono.objFlyGrail, false);
                                    CommonFunction.SetObjActive(mono.objFlyGrailshine, true);

                                    //结算段位UI 有数值变化再走动画

                                    if (_tempPlayerRank != _playerRank2)
                                    {
                                        // The bar animates only when the rank value changed. An
                                        // exp from -4 to 4 uses 0.5 seconds, larger changes use 1
                                        // second, and the EasyTween is given the same duration.
                                        float count = 1;
                                        if (_rankLevelInfo.exp <= 4 && _rankLevelInfo.exp >= -4)
                                        {
                                            count = 0.5f;
                                        }

                                        mono.objFillAni.GetComponent<EasyTween>().SetAnimatioDuration(count);
                                        mono.objFillAni.GetComponent<EasyTween>().OpenObjectAnimation();

                                        // The fill tweens linearly from the old rank to the new
                                        // one against dtByRank2.upExp; for example 30 to 38 with
                                        // upExp 50 moves the fill from 0.6 to 0.76.
                                        DOTween.To(() => _tempPlayerRank, x => _tempPlayerRank = x, _playerRank2, count).SetEase(Ease.Linear).
                                                                            OnUpdate(() =>
                                                                            {
                                                                                mono.imgRankFill.fillAmount = _tempPlayerRank / (float)dtByRank2.upExp;
                                                                            });

                                        // The label tween runs in parallel with the same duration
                                        // and end value, so the text and the bar finish together.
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
                        _addCurrency = 0;
                        CommonFunction.SetText(mono.txtAddCurrency, "+" + _addCurrency);
                    }

                    // MgrNewMain refreshes rank data after the player's row whether or not a
                    // rank-level entry was found.
                    MgrNewMain.instance.OnUpdatePlayerRankData();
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
    /// Returning queues the match reward with the current _addCurrency, even when it is 0. It then
    /// closes the window, shows the model again and lets MgrGameDataLogin present the queued
    /// rewards.
    /// </summary>
    private void OnClickReturn(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);
        RewardNewInfo tempRewardInfo = new RewardNewInfo();
        tempRewardInfo.RewardType = "Currency";
        tempRewardInfo.RewardItemId = "DT";
        tempRewardInfo.RewardItemCount = _addCurrency;
        MgrGameDataLogin.Instance._rewardQueue.Enqueue(tempRewardInfo);
        OnClose();
        BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.OnShowModel(true);
        MgrGameDataLogin.Instance.DelayShowReward();

    }

    private void OnClickAdsToLottery(GameObject obj)
    {
        // Clicks do nothing without a reward, so the lottery is never opened with 0.
        if (_addCurrency == 0)
        {
            return;
        }
        MgrMusic.Instance.SoundPlayShot(3);
        // The button hides and the lottery opens only in the callback passed to ShowRewardVideo,
        // with the same reward amount.
        AdsManager.instance.ShowRewardVideo(() =>
        {
            CommonFunction.SetObjActive(mono.objAdsToLottery, false);
            BaseWndSingleton<WndNewLottery, WndNewLotteryMono>.Instance.OnSetData(_addCurrency);
        });
    }
}
