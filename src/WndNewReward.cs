/*
 * Shows a single reward popup and applies currency rewards to the player's totals. OnData hides
 * both icons, writes the reward count, then branches on RewardType. Skins and weapons are looked
 * up by numeric id and named in the current system language. The two currency ids add to
 * GameDataManager's balance at once and spawn a coin or diamond clone that flies to the main
 * window's counter before a broadcast refreshes it. Both close controls go through OnClose, which
 * calls MgrGameDataLogin.DelayShowReward after the base close.
 */
using UnityEngine;
using DG.Tweening;

public class WndNewReward : BaseWndSingleton<WndNewReward, WndNewRewardMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        // The close button and the background object both route to OnClose, so either triggers the
        // same sound and follow-up call.
        CommonFunction.SetButtonClick(mono.btnClose, delegate(GameObject obj)
        {
            OnClose();
        });
        CommonFunction.SetButtonClick(mono.objCloseBg, delegate(GameObject obj)
        {
            OnClose();
        });
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3, 1.0f);

        base.OnClose();
        DebugGame.Log("关闭奖励界面！", DebugColor.Blue);

        // Called only after base.OnClose has run for this window.
        MgrGameDataLogin.Instance.DelayShowReward();
    }

    public void OnData(RewardNewInfo _rewardInfo)
    {
        if (_rewardInfo != null)
        {
            // Both count labels receive the same RewardItemCount. Both icons are then hidden, so
            // only the branch matching RewardType re-enables one; an unknown type or currency id
            // leaves both hidden.
            CommonFunction.SetText(mono.txtRewardCount, _rewardInfo.RewardItemCount + string.Empty);
            CommonFunction.SetText(mono.txtCurrencyCount, _rewardInfo.RewardItemCount + string.Empty);

            CommonFunction.SetObjActive(mono.imgRewardIcon.gameObject, false);
            CommonFunction.SetObjActive(mono.imgCurrencyIcon.gameObject, false);
            switch (_rewardInfo.RewardType)
            {
                case "Skin":
                    // int.Parse throws FormatException if RewardItemId is not numeric. An id with
                    // no matching hero skips the whole branch, so no sound, icon, name or
                    // main-window update happens.
                    RefHero _tempHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(int.Parse(_rewardInfo.RewardItemId));
                    if (_tempHero != null)
                    {
                        //通知主界面更新数据
                        MgrNewMain.instance.OnUpdatePlayerData(4, null);

                        MgrMusic.Instance.SoundPlayShot(103, 1.0f);
                        CommonFunction.SetObjActive(mono.imgRewardIcon.gameObject, true);
                        CommonFunction.SetIcon(mono.imgRewardIcon, _tempHero.heroIcon);
                        // The name field depends on SystemLanguage: "English" uses description,
                        // "Chinese2" uses chinese2, and "Chinese" or any other value uses
                        // displayName.
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempHero.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempHero.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempHero.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempHero.displayName);
                        }
                    }
                    break;
                case "Arms":
                    WeaponData _tempData = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(int.Parse(_rewardInfo.RewardItemId));
                    if (_tempData != null)
                    {
                        MgrNewMain.instance.OnUpdatePlayerData(5, null);

                        MgrMusic.Instance.SoundPlayShot(103, 1.0f);
                        CommonFunction.SetObjActive(mono.imgRewardIcon.gameObject, true);
                        CommonFunction.SetIcon(mono.imgRewardIcon, _tempData.IconName);

                        // Same language mapping as for skins, using Name, Desc and Chinese.
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempData.Name);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempData.Desc);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempData.Chinese);
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtRewardName, _tempData.Name);
                        }
                    }
                    break;
                case "Currency":
                    if (_rewardInfo.RewardItemId == "DT")
                    {
                        MgrMusic.Instance.SoundPlayShot(101, 1.0f);
                        mono.imgCurrencyIcon.transform.localPosition = new Vector3(0, 0, -1200);
                        CommonFunction.SetObjActive(mono.imgCurrencyIcon.gameObject, true);
                        CommonFunction.SetIcon(mono.imgCurrencyIcon, "Icon_Gold");
                        CommonFunction.SetText(mono.txtRewardName, string.Empty);

                        // The balance is stored before the animation starts, and the old and new
                        // totals are captured for the later broadcast. For example, holding 100
                        // with a reward of 50 stores 150 and later broadcasts (100, 150).
                        int _currencyDT = GameDataManager.PlayerCurrencyDT;
                        int _tempCurrencyDT = _currencyDT;
                        _currencyDT += _rewardInfo.RewardItemCount;
                        GameDataManager.PlayerCurrencyDT = _currencyDT;

                        MgrNewMain.instance.OnUpdatePlayerData(2, null);

                        // The clone is parented to objParentFlyGold and reset to the local origin
                        // and unit scale, so it starts from that anchor whatever the template's
                        // own transform is.
                        GameObject modelFlyGold = GameObject.Instantiate(mono.objDotweenCurrency);
                        modelFlyGold.transform.SetParent(mono.objParentFlyGold.transform);
                        modelFlyGold.transform.localPosition = new Vector3(0, 0, 0);
                        modelFlyGold.transform.localScale = new Vector3(1, 1, 1);

                        //设置DOMove动画
                        TimerSystem.Inst.AddTimer(100, delegate()
                        {
                            Transform _targetTr = null;
                            _targetTr = BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.mono.txtChinaGold.transform;

                            if (_targetTr != null)
                            {
                                modelFlyGold.transform.DOMove(_targetTr.position, 1.0f).OnComplete(delegate()
                                {
                                    GameObject.Destroy(modelFlyGold);
                                    //发广播
                                    MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonCurrency3, _tempCurrencyDT, _currencyDT);
                                });
                            }
                        });
                    }
                    else if (_rewardInfo.RewardItemId == "CT")
                    {
                        MgrMusic.Instance.SoundPlayShot(102, 1.0f);
                        mono.imgCurrencyIcon.transform.localPosition = new Vector3(0, 0, -1200);
                        CommonFunction.SetObjActive(mono.imgCurrencyIcon.gameObject, true);
                        CommonFunction.SetIcon(mono.imgCurrencyIcon, "Icon_Diamond");
                        CommonFunction.SetText(mono.txtRewardName, string.Empty);

                        // Same flow as the gold branch, using the diamond balance, template,
                        // target label and broadcast type.
                        int _currencyCT = GameDataManager.PlayerCurrencyCT;
                        int _tempCurrencyCT = _currencyCT;
                        _currencyCT += _rewardInfo.RewardItemCount;
                        GameDataManager.PlayerCurrencyCT = _currencyCT;

                        MgrNewMain.instance.OnUpdatePlayerData(3, null);

                        GameObject modelFlyDiamond = GameObject.Instantiate(mono.objDiamondCurrency);
                        modelFlyDiamond.transform.SetParent(mono.objParentFlyGold.transform);
                        modelFlyDiamond.transform.localPosition = new Vector3(0, 0, 0);
                        modelFlyDiamond.transform.localScale = new Vector3(1, 1, 1);

                        //设置DOMove动画
                        TimerSystem.Inst.AddTimer(100, delegate()
                        {
                            Transform _targetTr = null;
                            _targetTr = BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.mono.txtDiamond.transform;

                            if (_targetTr != null)
                            {
                                modelFlyDiamond.transform.DOMove(_targetTr.position, 1.0f).OnComplete(delegate()
                                {
                                    GameObject.Destroy(modelFlyDiamond);
                                    //发广播
                                    MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonCurrency2, _tempCurrencyCT, _currencyCT);
                                });
                            }
                        });
                    }
                    break;
            }

        }

        // Runs even when the reward info is null, so the OK label is always set from language
        // entry 100501.
        CommonFunction.SetText(mono.txtOK_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100501));
    }
}
