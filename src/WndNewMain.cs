/*
 * Drives the main menu window. OnInit wires each button and the nickname field. Callers elsewhere
 * use the public Set... methods and OnShowAds to refresh rank, name, currency and which buttons
 * are visible. Most buttons play sound 3 and open another window singleton, and battle and shop
 * first check that their reference tables have rows. Nickname edits are filtered, stored in
 * GameDataManager and reported to MgrNewMain, and currency gains can play as a 2.3-second count-up
 * tween. Several methods toggle the same buttons (btnGetBattleBuff, btnCloseAds), so whichever
 * call runs last decides what shows.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WndNewMain : BaseWndSingleton<WndNewMain, WndNewMainMono>
{
    static private Callback callback;

    /// <summary>
    /// Binds every main-menu control to its handler. The handlers read GameDataManager when
    /// clicked, not when bound here, so they act on the data current at click time.
    /// </summary>
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        CommonFunction.SetButtonClick(mono.btnBattle, OnClickBattle);
        CommonFunction.SetButtonClick(mono.btnShop, OnClickShop);
        CommonFunction.SetButtonClick(mono.btnAddCurrency, OnClickAddCurrencyCT);
        CommonFunction.SetButtonClick(mono.btnSetting, OnClickSetting);
        CommonFunction.SetButtonClick(mono.btnLeaderboard, OnClickLeaderboard);
        CommonFunction.SetButtonClick(mono.btnCloseAds, OnClickCloseAds);
        CommonFunction.SetButtonClick(mono.btnVIP, OnClickVIP);

        // Runs when editing ends. An empty entry is rejected by writing the stored nickname back
        // into the field. Otherwise the text goes through WordsFilter with '*' as the mask
        // character, is saved as PlayerNickname and is echoed back so the field shows the masked
        // form, and MgrNewMain is then told through OnUpdatePlayerData(1).
        mono.inputFieldPlayerName.onEndEdit.AddListener((string name) =>
        {
            if (string.IsNullOrEmpty(name))
            {
                mono.inputFieldPlayerName.text = GameDataManager.PlayerNickname;
                return;
            }
            name = WordsFilter.instance.Filter(name, '*');
            GameDataManager.PlayerNickname = name;
            mono.inputFieldPlayerName.text = name;
            MgrNewMain.instance.OnUpdatePlayerData(1);
        });

        // Requests the buff through the common window. The button is hidden and hint 200106 shown
        // only inside the callback passed to AddBattleBuff, so the button stays visible until that
        // callback runs.
        CommonFunction.SetButtonClick(mono.btnGetBattleBuff, obj=>
        {
            BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.AddBattleBuff(() =>
            {
                CommonFunction.SetObjActive(mono.btnGetBattleBuff, false);
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200106));
            });
        });
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    /// <summary>
    /// When IsRemoveAds is 1 the close-ads button is hidden. The battle-buff button is shown only
    /// while LaunchManager reports no buff already taken from ads.
    /// </summary>
    public void OnShowAds(bool b)
    { 
        if( GameDataManager.IsRemoveAds == 1)
        {
            b = false;
            CommonFunction.SetObjActive(mono.btnCloseAds, false);
        }

        if (LaunchManager.instance.HadBattleBuffFormAds)
        {
            CommonFunction.SetObjActive(mono.btnGetBattleBuff, false);
        }
        else
        {
            CommonFunction.SetObjActive(mono.btnGetBattleBuff, true);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Fills the rank panel from the RefRankList entry for PlayerRank. The title is chosen by
    /// SystemLanguage: English uses description, Chinese2 uses chinese2, and Chinese or any other
    /// value uses displayName.
    /// </summary>
    public void SetPlayerRankData()
    {
        RefNewRank data = BaseRefDataSingleton<RefRankList>.Instance.GetCurrRank(GameDataManager.PlayerRank);
        if (data != null)
        {
            if (GameDataManager.SystemLanguage == "Chinese")
            {
                CommonFunction.SetText(mono.txtPlayerRank, data.displayName);
            }
            else if (GameDataManager.SystemLanguage == "English")
            {
                CommonFunction.SetText(mono.txtPlayerRank, data.description);
            }
            else if (GameDataManager.SystemLanguage == "Chinese2")
            {
                CommonFunction.SetText(mono.txtPlayerRank, data.chinese2);
            }
            else 
            {
                CommonFunction.SetText(mono.txtPlayerRank, data.displayName);
            }


            CommonFunction.SetText(mono.txtBattleName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100101));
            // Progress is PlayerRank against data.upExp. With rank 30 and upExp 100 the label
            // reads "30/100" and the bar fill is 0.3; the float casts keep the division from
            // truncating to 0.
            CommonFunction.SetText(mono.txtPlayerRankFill, GameDataManager.PlayerRank + "/" + data.upExp);
            mono.imgPlayerRankFill.fillAmount = (float)GameDataManager.PlayerRank / (float)data.upExp;
            CommonFunction.SetIcon(mono.imgPlayerRank, data.icon);
        }

        // Sits outside the null check, so the shop label is filled even when no rank entry is
        // found.
        CommonFunction.SetText(mono.txtShopName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100102));
    }

    /// <summary>
    /// Reloads the stored nickname into the field, then applies the read-only state, so both stay
    /// in step.
    /// </summary>
    public void SetPlayerName()
    {
        mono.inputFieldPlayerName.text = GameDataManager.PlayerNickname;
        OnSetInputNameReayOnly();
    }
    public void OnSetInputNameReayOnly()
    {
        // The field accepts edits only while LaunchManager's _isReadOnly flag is false.
        mono.inputFieldPlayerName.interactable = !LaunchManager.instance._isReadOnly;
    }

    /// <summary>
    /// Shows the single gold counter (btnChinaGold) and hides the combined diamond-and-gold button,
    /// although the diamond and gold texts are still filled. It also forces close-ads and VIP off
    /// and leaderboard and battle-buff on, overriding anything OnShowAds set earlier.
    /// </summary>
    public void SetCurrencyCT()
    {
        int diamond = GameDataManager.PlayerCurrencyCT;//钻石, 没有
        int gold = GameDataManager.PlayerCurrencyDT;//金币
        CommonFunction.SetObjActive(mono.btnDiamondAndGold,false);
        CommonFunction.SetObjActive(mono.btnChinaGold,true);
        CommonFunction.SetText(mono.txtChinaGold, gold.ToString());
        CommonFunction.SetText(mono.txtDiamond, diamond.ToString());
        CommonFunction.SetText(mono.txtGold, gold.ToString());

        CommonFunction.SetObjActive(mono.btnCloseAds, false);
        CommonFunction.SetObjActive(mono.btnLeaderboard, true);
        CommonFunction.SetObjActive(mono.btnVIP, false);
        CommonFunction.SetObjActive(mono.btnGetBattleBuff, true);
    }

    /// <summary>
    /// Counts the diamond text from _oldCurrency to _newCurrency over 2.3 seconds. DOTween drives
    /// the local _tempCurrency through the getter and setter lambdas, and OnUpdate writes each
    /// intermediate value, so going from 100 to 330 shows rising whole numbers ending at 330. The
    /// fly-diamond object stays visible until OnComplete hides it.
    /// </summary>
    public void SetCurrencyCT2(int _oldCurrency, int _newCurrency)
    {
        CommonFunction.SetObjActive(mono.objFlyDiamond,true);

        int _tempCurrency = _oldCurrency;
        mono.btnDiamondCurrency.GetComponent<EasyTween>().OpenObjectAnimation();
        DOTween.To(() => _tempCurrency, x => _tempCurrency = x, _newCurrency, 2.3f).OnUpdate(() =>
        {
            CommonFunction.SetText(mono.txtDiamond, _tempCurrency.ToString());
        }).OnComplete(() => {
            CommonFunction.SetObjActive(mono.objFlyDiamond, false);
        });
    }

    /// <summary>
    /// Same count-up as SetCurrencyCT2, but for the gold text, the EasyTween on btnChinaGold and
    /// objFlyGold_1.
    /// </summary>
    public void SetCurrencyCT3(int _oldCurrency, int _newCurrency)
    {
        CommonFunction.SetObjActive(mono.objFlyGold_1, true);

        int _tempCurrency = _oldCurrency;
        mono.btnChinaGold.GetComponent<EasyTween>().OpenObjectAnimation();
        DOTween.To(() => _tempCurrency, x => _tempCurrency = x, _newCurrency, 2.3f).OnUpdate(() =>
        {
            CommonFunction.SetText(mono.txtChinaGold, _tempCurrency.ToString());
        }).OnComplete(() => {
            CommonFunction.SetObjActive(mono.objFlyGold_1, false);
        });
    }

    /// <summary>
    /// Acts only when the weapon and position tables have rows. HandGuideLevel 0 sends the player
    /// to the guide panel; any other value opens the battle window.
    /// </summary>
    private void OnClickBattle(GameObject obj)
    {
        if (BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count > 0 &&
            BaseRefDataSingleton<RefPositionList>.Instance.refList.Count > 0)
        {
            MgrMusic.Instance.SoundPlayShot(3);
            if (GameDataManager.HandGuideLevel == 0)
            {
                BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.OnOpen();
            }
            else 
            {
                BaseWndSingleton<WndNewBattle, WndNewBattleMono>.Instance.OnOpen();
            }    
        }
    }

    /// <summary>
    /// Acts only when the hero and weapon tables have rows. After opening the shop it moves the
    /// common window's 3D background to (0, 550, 2000).
    /// </summary>
    private void OnClickShop(GameObject obj)
    {
        if (BaseRefDataSingleton<RefHeroList>.Instance.refList.Count > 0 &&
            BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count > 0)
        {
            MgrMusic.Instance.SoundPlayShot(3);
            BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance.OnOpen();
            BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.mono.obj3DBG.transform.localPosition = new Vector3(0.0f, 550.0f, 2000.0f);
        }
    }

    private void OnClickAddCurrencyCT(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);

        BaseWndSingleton<WndNewPurchase, WndNewPurchaseMono>.Instance.OnOpen();
    }

    private void OnClickSetting(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);

        BaseWndSingleton<WndNewSetting, WndNewSettingMono>.Instance.OnOpen();
    }

    private void OnClickLeaderboard(GameObject obj) 
    {
        MgrMusic.Instance.SoundPlayShot(3);

        BaseWndSingleton<WndNewRank, WndNewRankMono>.Instance.OnOpen();
    }

    private void OnClickCloseAds(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);

        BaseWndSingleton<WndNewConfirmation, WndNewConfirmationMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200107), () =>
        {
        });
    }

    private void OnClickVIP(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3);

        BaseWndSingleton<WndNewVip, WndNewVIPMono>.Instance.OnOpen();
    }
    // 一键解锁所有武器和皮肤
    private void OnUnLockAllSkinAndArms() 
    {
        // Adds each RefHeroList hero id the player lacks, as a string, and keeps the existing
        // entries and their order. Contains prevents duplicates, and the list is then assigned
        // back through the PlayerHeros property.
        List<string> playerHeros = GameDataManager.PlayerHeros;
        List<RefHero> heros_list = BaseRefDataSingleton<RefHeroList>.Instance.refList;
        foreach (RefHero refHero in heros_list)
        {
            if (!playerHeros.Contains(refHero.itemId.ToString()))
            {
                playerHeros.Add(refHero.itemId.ToString());
            }
        }

        GameDataManager.PlayerHeros = playerHeros;

        // Same merge for weapons, keyed by WeaponData.Id and assigned back through PlayerArmss.
        List<string> playerArms = GameDataManager.PlayerArmss;
        List<WeaponData> arms_list = BaseRefDataSingleton<RefWeaponList>.Instance.refList;
        foreach (WeaponData refHero in arms_list)
        {
            if (!playerArms.Contains(refHero.Id.ToString()))
            {
                playerArms.Add(refHero.Id.ToString());
            }
        }
        GameDataManager.PlayerArmss = playerArms;
        BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show("一键解锁所有皮肤和武器成功！");
    }
}
