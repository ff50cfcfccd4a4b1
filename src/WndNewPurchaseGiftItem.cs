/*
 * Drives one gift panel of the purchase window. Show fills it through OnData, which looks up the
 * gift by the prefab's itemId and fills reward widgets from its rewards string. While the gift is
 * unbought, it also shows price, localized name and a countdown. The countdown is OnShowTimes,
 * which re-arms itself through OnRefreshTimes and TimerSystem while objTimes is active. When the
 * gift is already bought, the purchase window is asked to redo its selection instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WndNewPurchaseGiftItem : BaseSubWndItem<WndNewPurchaseGiftItemMono>
{
    public override void Init(UnityEngine.GameObject _baseWnd)
    {
        base.Init(_baseWnd);

        CommonFunction.SetButtonClick(mono.btnBuy, obj =>
        {
            MgrMusic.Instance.SoundPlayShot(3);

            RefNewGift data = BaseRefDataSingleton<RefGiftList>.Instance.GetRefNewGiftByItemId(mono.itemId);
            if (data != null)
            {
            }
        });
    }

    /// <summary>
    /// Every Show refreshes content, so a shown panel reflects the current purchase state.
    /// </summary>
    public override void Show()
    {
        base.Show();

        OnData();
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
    /// When itemId has no RefGiftList entry, the panel is only hidden.
    /// </summary>
    public void OnData()
    {
        RefNewGift data = BaseRefDataSingleton<RefGiftList>.Instance.GetRefNewGiftByItemId(mono.itemId);
        if (data != null)
        {
            // rewards is a ';'-separated list of TYPE|value pairs. For example, "CT|100;Hero|5"
            // sets txtCT_1 to 100 and shows hero 5's icon and name. An entry without '|' throws
            // IndexOutOfRangeException, and unknown types are skipped.
            string[] datalist = data.rewards.Split(';');
            foreach (var rewardData in datalist)
            {
                string[] rewardDatas = rewardData.Split('|');
                string dataType = rewardDatas[0];
                string dataValue = rewardDatas[1];
                // Each widget is null-checked, so prefabs lacking some of these fields can share
                // this class; a missing widget just skips that reward.
                switch (dataType)
                {
                    case "ADS":
                        if (mono.txtAds_Language != null)
                        {
                            CommonFunction.SetText(mono.txtAds_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100803));
                        }
                        break;
                    case "CT":
                        if (mono.txtCT_1 != null)
                        {
                            CommonFunction.SetText(mono.txtCT_1, dataValue);
                        }
                        break;
                    case "CT2":
                        if (mono.txtCT_2 != null)
                        {
                            CommonFunction.SetText(mono.txtCT_2, dataValue);
                        }
                        break;
                    case "Hero":
                        // int.Parse throws on a non-numeric id. An id with no hero entry leaves
                        // the hero widgets as they were.
                        RefHero currRefHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(int.Parse(dataValue));
                        if (currRefHero != null)
                        {
                            if (mono.imgHeroIcon != null)
                            {
                                CommonFunction.SetIcon(mono.imgHeroIcon, currRefHero.heroIcon);
                            }

                            if (mono.txtHeroName != null)
                            {
                                // English uses description, Chinese2 uses chinese2, and Chinese or
                                // any other value uses displayName.
                                if (GameDataManager.SystemLanguage == "Chinese")
                                {
                                    CommonFunction.SetText(mono.txtHeroName, currRefHero.displayName);
                                }
                                else if (GameDataManager.SystemLanguage == "English")
                                {
                                    CommonFunction.SetText(mono.txtHeroName, currRefHero.description);
                                }
                                else if (GameDataManager.SystemLanguage == "Chinese2")
                                {
                                    CommonFunction.SetText(mono.txtHeroName, currRefHero.chinese2);
                                }
                                else 
                                {
                                    CommonFunction.SetText(mono.txtHeroName, currRefHero.displayName);
                                }
                            }
                        }
                        break;
                    case "Arms":
                        // Weapons follow the same language rule with Name, Desc and Chinese.
                        WeaponData currArms = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(int.Parse(dataValue));
                        if (currArms != null)
                        {
                            if (mono.imgArmsIcon != null)
                            {
                                CommonFunction.SetIcon(mono.imgArmsIcon, currArms.IconName);
                            }

                            if (mono.txtArmsName != null)
                            {
                                if (GameDataManager.SystemLanguage == "Chinese")
                                {
                                    CommonFunction.SetText(mono.txtArmsName, currArms.Name);
                                }
                                else if (GameDataManager.SystemLanguage == "English")
                                {
                                    CommonFunction.SetText(mono.txtArmsName, currArms.Desc);
                                }
                                else if (GameDataManager.SystemLanguage == "Chinese2")
                                {
                                    CommonFunction.SetText(mono.txtArmsName, currArms.Chinese);
                                }
                                else
                                {
                                    CommonFunction.SetText(mono.txtArmsName, currArms.Name);
                                }
                            }
                        }
                        break;
                }
            }

            // Both start hidden and are reopened only in the unbought branches, so a bought gift
            // shows no price or countdown from this method.
            CommonFunction.SetObjActive(mono.objTimes, false);
            CommonFunction.SetObjActive(mono.btnBuy, false);
            // Switches on the gift's own id, not on which panel this is. The three cases differ
            // only in which SystemGiftBuyTime they test.
            switch (data.id)
            {
                case 1:
                    if (GameDataManager.SystemGiftBuyTime1 > 0)
                    {
                        // Already bought: the purchase window reruns its selection, which hides
                        // all gifts and may show a different one.
                        BaseWndSingleton<WndNewPurchase, WndNewPurchaseMono>.Instance.OnData();
                    }
                    else
                    {
                        CommonFunction.SetObjActive(mono.btnBuy, true);
                        // data.itemId must name a PayItemType member, or Enum.Parse throws. The
                        // price text comes from GameDataManager for that member.
                        CommonFunction.SetText(mono.txtBuyPrice, GameDataManager.GetPurchaseItemPriceString((PayItemType)Enum.Parse(typeof(PayItemType), data.itemId)));
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        
                        CommonFunction.SetObjActive(mono.objTimes, true);
                        CommonFunction.SetText(mono.txtTimes_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100804));
                        CommonFunction.SetText(mono.txtGiftTips_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100808));
                        // Starts the countdown loop at once, so the text is filled before the
                        // first timer tick.
                        OnShowTimes();
                    }
                    break;
                case 2:
                    if (GameDataManager.SystemGiftBuyTime2 > 0)
                    {
                        BaseWndSingleton<WndNewPurchase, WndNewPurchaseMono>.Instance.OnData();
                    }
                    else
                    {
                        CommonFunction.SetObjActive(mono.btnBuy, true);
                        CommonFunction.SetText(mono.txtBuyPrice, GameDataManager.GetPurchaseItemPriceString((PayItemType)Enum.Parse(typeof(PayItemType), data.itemId)));
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        
                        CommonFunction.SetObjActive(mono.objTimes, true);
                        CommonFunction.SetText(mono.txtTimes_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100804));
                        CommonFunction.SetText(mono.txtGiftTips_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100808));
                        OnShowTimes();
                    }
                    break;
                case 3:
                    if (GameDataManager.SystemGiftBuyTime3 > 0)
                    {
                        BaseWndSingleton<WndNewPurchase, WndNewPurchaseMono>.Instance.OnData();
                    }
                    else
                    {
                        CommonFunction.SetObjActive(mono.btnBuy, true);
                        CommonFunction.SetText(mono.txtBuyPrice, GameDataManager.GetPurchaseItemPriceString((PayItemType)Enum.Parse(typeof(PayItemType), data.itemId)));
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(mono.txtGiftName, data.displayName);
                        }
                        
                        CommonFunction.SetObjActive(mono.objTimes, true);
                        CommonFunction.SetText(mono.txtTimes_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100804));
                        CommonFunction.SetText(mono.txtGiftTips_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100808));
                        OnShowTimes();
                    }
                    break;
            }
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Schedules the next OnShowTimes after 1000 timer units only while objTimes is active.
    /// activeSelf reads the object's own flag, so the loop ends once objTimes itself is
    /// deactivated.
    /// </summary>
    public void OnRefreshTimes()
    {
        if (mono.objTimes.activeSelf)
        {
            TimerSystem.Inst.AddTimer(1000, OnShowTimes);
        }
    }

    /// <summary>
    /// Counts down to the end of the current 24-hour period measured from SystemRegisterDate.
    /// Example: 90000 seconds since registration gives 90000 % 86400 = 3600, so 82800 remain and
    /// the text shows 23 and 0 with unit words from entries 100805 and 100806.
    /// </summary>
    private void OnShowTimes()
    {
        string timeString = string.Empty;
        int nowTime = CommonFunction.GetTime(System.DateTime.Now);
        int betweenTime = nowTime - GameDataManager.SystemRegisterDate;
        int todayTime = betweenTime % 86400;
        todayTime = 86400 - todayTime;
        // Above 3600 seconds the text is hours and minutes; at 3600 or less it is minutes and
        // seconds. Exactly 3600 shows 60 and 0, and 125 shows 2 and 5.
        if (todayTime > 3600)
        {
            int hour = todayTime / 3600;
            int minute = (todayTime % 3600) / 60;
            timeString = hour + string.Empty + BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100805) + string.Empty + minute + string.Empty + BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100806);
        }
        else
        {
            int minute = todayTime / 60;
            int second = todayTime % 60;
            timeString = minute + string.Empty + BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100806) + string.Empty + second + string.Empty + BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100807);
        }

        CommonFunction.SetText(mono.txtTimes, timeString);
        // Each call re-arms the timer, which makes this a self-repeating loop.
        OnRefreshTimes();
    }
}
