/*
 * Shows the VIP offer window and handles its buy button. When the VIP flag is false, buying sets
 * the flag, broadcasts UIRefreshShopData so an open shop rebuilds, stores start and end dates ten
 * days apart as yyyyMMdd strings, and opens a reward of 200 "CT" currency. OnData fills the
 * captions and shows either the buy button or the already-bought marker.
 */
using UnityEngine;
using System;

public class WndNewVip : BaseWndSingleton<WndNewVip, WndNewVIPMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        CommonFunction.SetButtonClick(this.mono.btnBuy, delegate(GameObject obj)
        {
            MgrMusic.Instance.SoundPlayShot(3, 1);

            // Only a player whose flag is false gets through, so once the flag is set, clicking
            // buy does nothing.
            if (GameDataManager.GameDataIsVIP == (int)GameDataManager.VIP._FALSE)
            {
                GameDataManager.GameDataIsVIP = (int) GameDataManager.VIP._TRUE;
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show("OK");
                // The broadcast goes out right after the flag changes, so the shop's refresh
                // already sees the VIP state for hero 30027 and weapon 23.
                MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshShopData);

                GameDataManager.GameDataVipStartDate = DateTime.Now.ToString("yyyyMMdd");
                GameDataManager.GameDataVipEndDate = DateTime.Now.AddDays(10).ToString("yyyyMMdd");

                RewardNewInfo _returnInfo = new RewardNewInfo();
                _returnInfo.RewardType = "Currency";
                _returnInfo.RewardItemId = "CT";
                _returnInfo.RewardItemCount = 200;

                // The reward is only handed to the reward window; no balance is changed in this
                // method.
                BaseWndSingleton<WndNewReward, WndNewRewardMono>.Instance.OnData(_returnInfo);
            }
        });

        CommonFunction.SetButtonClick(this.mono.objClose, delegate(UnityEngine.GameObject obj)
        {
            OnClose();
        });
    }

    public override void OnOpen()
    {
        base.OnOpen();

        OnData();
    }

    public override void OnClose()
    {
        // The sound plays inside OnClose itself, so every close path plays it.
        MgrMusic.Instance.SoundPlayShot(3, 1);

        base.OnClose();
    }

    public void OnData()
    {
        CommonFunction.SetText(this.mono.txtVipTitle, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101101));
        CommonFunction.SetText(this.mono.txtItemDesc_1, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101102));
        CommonFunction.SetText(this.mono.txtItemDesc_2, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101102));
        CommonFunction.SetText(this.mono.txtItemDesc_3, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101102));

        CommonFunction.SetText(this.mono.txtItemName_1, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100803));
        // Both labels show the name of hero 30027.
        CommonFunction.SetText(this.mono.txtItemName_2, BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroNameByHeroId(30027));
        CommonFunction.SetText(this.mono.txtItemName_3, BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroNameByHeroId(30027));

        CommonFunction.SetText(this.mono.txtReward_Language_1, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101103));
        CommonFunction.SetText(this.mono.txtFree_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101104));
        CommonFunction.SetText(this.mono.txtFree_Language_2, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101105));
        CommonFunction.SetText(this.mono.txtReward_Language_2, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101106));

        CommonFunction.SetText(this.mono.txtTitleDesc_Language, CommonFunction.GetVIPDescString());

        CommonFunction.SetText(this.mono.txtBtnName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101107));
        CommonFunction.SetText(this.mono.txtBtnDescPrice_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101108));
        CommonFunction.SetText(this.mono.txtBtnHadName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101109));

        // Both are hidden first, then exactly one is shown, depending on the VIP flag.
        CommonFunction.SetObjActive(this.mono.btnBuy, false);
        CommonFunction.SetObjActive(this.mono.objHadBuy, false);

        if (GameDataManager.GameDataIsVIP == (int)GameDataManager.VIP._FALSE)
        {
            CommonFunction.SetObjActive(this.mono.btnBuy, true);
        }
        else
        {
            CommonFunction.SetObjActive(this.mono.objHadBuy, true);
        }
    }
}
