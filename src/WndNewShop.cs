/*
 * A shop window with two tabs, "Skin" for heroes and "Arms" for weapons, plus WndNewShopItem for
 * each grid cell. The shop keeps shared state in _currSelectType and the two selected items.
 * Opening seeds the selection from the player's equipped hero and weapon, opens on Skin, and
 * subscribes OnDataBak to the UIRefreshShopData broadcast. OnDataBak rebuilds the active tab's
 * grid from pooled widgets. Clicking a cell calls back into this singleton's OnClickSelectItem or
 * OnClickSelectItem2, which fill the unlock, quest and price panels and move the highlight. The
 * purchase buttons check ownership and balance, then hand the item to the confirm-purchase window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class WndNewShop : BaseWndSingleton<WndNewShop, WndNewShopMono>
{
    /// <summary>
    /// Pooled cell widgets for the Skin grid. They are created on demand, reused on every refresh
    /// and never removed, so surplus cells are only hidden; armsList below does the same for the
    /// Arms grid.
    /// </summary>
    private List<WndNewShopItem> heroList;
    private List<WndNewShopItem> armsList;

    /// <summary>
    /// The currently selected hero and weapon. They are public because WndNewShopItem._onClick
    /// reads them to detect a repeat click on the item that is already selected.
    /// </summary>
    public RefHero _thisBuyItemHero;
    public WeaponData _thisBuyItemWeapon;

    /// <summary>
    /// 皮肤（Skin）、武器（Arms）
    /// </summary>
    public string _currSelectType = string.Empty;

    /// <summary>
    /// Must run before OnOpen, because OnDataBak and the grid builders use the two widget lists
    /// created here.
    /// </summary>
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        heroList = new List<WndNewShopItem>();
        armsList = new List<WndNewShopItem>();

        _thisBuyItemHero = null;
        _thisBuyItemWeapon = null;

        CommonFunction.SetButtonClick(this.mono.btnClose, OnClickClose);
        CommonFunction.SetButtonClick(this.mono.btnUnlockPurchaseGold, OnClickBuyItem);
        CommonFunction.SetButtonClick(this.mono.btnUnlockPurchaseDiamond, OnClickBuyItem2);

        // Clicking the tab that is already active returns early, so the grid is not rebuilt;
        // switching tabs sets the type first, because OnDataBak branches on it.
        CommonFunction.SetButtonClick(this.mono.objToggle_1, (GameObject obj) =>
        {
            if (_currSelectType == "Skin")
            {
                return;
            }
            _currSelectType = "Skin";
            OnDataBak();
        });

        CommonFunction.SetButtonClick(this.mono.objToggle_2, (GameObject obj) =>
        {
            if (_currSelectType == "Arms")
            {
                return;
            }
            _currSelectType = "Arms";
            OnDataBak();
        });
    }

    public override void OnOpen()
    {
        base.OnOpen();

        // Any UIRefreshShopData broadcast, such as the one WndNewVip sends after setting the VIP
        // flag, re-runs OnDataBak on the active tab; OnClose removes this subscription.
        MgrBroadCast.ReginBroadCast(BroadCastType.UIRefreshShopData, OnDataBak);

        // The stored ids go through int.Parse, which throws if they are not numeric strings; an id
        // with no matching entry leaves the selection to whatever the lookup returns.
        _thisBuyItemHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(int.Parse(GameDataManager.PlayerBattleHero));
        _thisBuyItemWeapon = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(int.Parse(GameDataManager.PlayerBattleHeroArms));

        // The window always opens on the Skin tab, whichever tab was active when it last closed.
        _currSelectType = "Skin";
        OnDataBak();
    }

    public override void OnClose()
    {
        // This broadcast is sent before base.OnClose; the unsubscribe and the resets of the other
        // windows follow afterwards.
        MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonHero);

        base.OnClose();

        MgrBroadCast.UnReginBroadCast(BroadCastType.UIRefreshShopData);
        // Moves the common window's 3D background to a fixed local position and tells the main
        // window to show its ads again.
        BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.mono.obj3DBG.transform.localPosition = new Vector3(0, 50, 2000);
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.OnShowAds(true);
    }

    private void OnClickClose(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);

        OnClose();
    }

    /// <summary>
    /// The params signature lets this method serve as the broadcast callback; its arguments are
    /// ignored. It hides both scrolls and both tab backgrounds, then shows only the active tab's
    /// pair.
    /// </summary>
    private void OnDataBak(params object[] _temp)
    {
        CommonFunction.SetObjActive(this.mono.objScrollSkin, false);
        CommonFunction.SetObjActive(this.mono.objScrollArms, false);
        CommonFunction.SetObjActive(this.mono.objToggleBg_1, false);
        CommonFunction.SetObjActive(this.mono.objToggleBg_2, false);

        // With an empty type, neither grid is shown, but the detail panels below are still hidden
        // and the captions are still set.
        if (!string.IsNullOrEmpty(_currSelectType))
        {
            if (_currSelectType == "Skin")
            {
                List<string> heroList = GameDataManager.PlayerHeros;

                // If the selected hero is now in the owned list, it becomes the equipped hero
                // before the grid is built, so the grid's select marker follows it.
                if (_thisBuyItemHero != null)
                {
                    if (heroList.Contains(_thisBuyItemHero.itemId.ToString()))
                    {
                        GameDataManager.PlayerBattleHero = _thisBuyItemHero.itemId.ToString();
                    }
                }

                CommonFunction.SetObjActive(this.mono.objScrollSkin, true);
                CommonFunction.SetObjActive(this.mono.objToggleBg_1, true);

                OnSetHerosData();
            }
            else
            {
                List<string> armsList = GameDataManager.PlayerArmss;

                // Mirrors the hero case: a selected weapon that is now owned becomes the equipped
                // weapon before the Arms grid is rebuilt.
                if (_thisBuyItemWeapon != null)
                {
                    if (armsList.Contains(_thisBuyItemWeapon.Id.ToString()))
                    {
                        GameDataManager.PlayerBattleHeroArms = _thisBuyItemWeapon.Id.ToString();
                    }
                }

                CommonFunction.SetObjActive(this.mono.objScrollArms, true);
                CommonFunction.SetObjActive(this.mono.objToggleBg_2, true);

                OnSetArmssData();
            }
        }

        // Every refresh hides all four detail panels; only OnClickSelectItemShowData turns them
        // back on, so after a refresh nothing shows until an item is clicked.
        CommonFunction.SetObjActive(this.mono.objUnlocked, false);
        CommonFunction.SetObjActive(this.mono.objGroupQuest, false);
        CommonFunction.SetObjActive(this.mono.objGroupPurchaseGold, false);
        CommonFunction.SetObjActive(this.mono.objGroupPurchaseDiamond, false);

        OnData();
    }

    private void OnData()
    {
        CommonFunction.SetText(this.mono.txtCloseName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100201));
        CommonFunction.SetText(this.mono.txtHero_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100204));
        CommonFunction.SetText(this.mono.txtArms_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100205));
    }

    private void OnSetArmssData()
    {
        // Builds the Arms grid with the pooled widgets. For example, with 5 shop weapons and 7
        // widgets, widgets 0–4 are reused and 5–6 are hidden; with 8 weapons and 5 widgets, 0–4
        // are reused and 3 new ones are created. An empty shop list skips everything and leaves
        // the old widgets as they were.
        List<WeaponData> shopWeaponIlst = BaseRefDataSingleton<RefWeaponList>.Instance.GetShopWeapinList();

        if (shopWeaponIlst.Count > 0)
        {
            int shopWeaponIlstCount = shopWeaponIlst.Count;
            int itemListCount = armsList.Count;

            for (int i = 0; i < shopWeaponIlstCount; i++)
            {
                // i > count−1 means i is past the last existing widget, so a new cell is cloned
                // into the grid from the item template.
                if (i > (itemListCount - 1))
                {
                    GameObject tempItemWnd = CommonFunction.GetItemWnd(this.mono.objGridArms.gameObject, this.mono.objItemArms.gameObject);
                    WndNewShopItem tempNewItem = new WndNewShopItem();

                    tempNewItem.Init(tempItemWnd);
                    // Show runs before SetArmsData, so SetArmsData's own deactivation of one
                    // particular weapon's object takes effect last.
                    tempNewItem.Show();
                    tempNewItem.SetArmsData(shopWeaponIlst[i]);

                    armsList.Add(tempNewItem);
                }
                else
                {
                    armsList[i].Show();
                    armsList[i].SetArmsData(shopWeaponIlst[i]);
                }
            }

            // Hides the widgets left over from an earlier, longer list; they stay in armsList for
            // later reuse.
            for (int i = shopWeaponIlstCount; i < itemListCount; i++)
            {
                armsList[i].Hide();
            }
        }
    }

    private void OnSetHerosData()
    {
        // Same pooling as OnSetArmssData for the Skin grid, in the order GetSortList2 returns the
        // heroes.
        List<RefHero> heroInfoLst = BaseRefDataSingleton<RefHeroList>.Instance.GetSortList2();

        if (heroInfoLst.Count > 0)
        {
            int heroCount = heroInfoLst.Count;
            int itemCount = heroList.Count;

            for (int i = 0; i < heroCount; i++)
            {
                if (i > (itemCount - 1))
                {
                    GameObject tempItemWnd = CommonFunction.GetItemWnd(this.mono.objGridSkin.gameObject, this.mono.objItemSkin.gameObject);
                    WndNewShopItem tempNewItem = new WndNewShopItem();

                    tempNewItem.Init(tempItemWnd);
                    tempNewItem.Show();
                    tempNewItem.SetData(heroInfoLst[i]);

                    heroList.Add(tempNewItem);
                }
                else
                {
                    heroList[i].Show();
                    heroList[i].SetData(heroInfoLst[i]);
                }
            }

            for (int i = heroCount; i < itemCount; i++)
            {
                heroList[i].Hide();
            }
        }
    }

    /// <summary>
    /// Switches to the Skin context and stores the hero. _updateModel is false only when
    /// WndNewShopItem detects a repeat click on the hero already selected, so the 3D model is not
    /// reloaded.
    /// </summary>
    public void OnClickSelectItem(RefHero _refHero, bool _updateModel)
    {
        _currSelectType = "Skin";
        _thisBuyItemHero = _refHero;

        OnClickSelectItemShowData(_updateModel);
    }

    /// <summary>
    /// The weapon counterpart of OnClickSelectItem, with the same _updateModel rule.
    /// </summary>
    public void OnClickSelectItem2(WeaponData _dataInfo, bool _updateModel)
    {
        _currSelectType = "Arms";
        _thisBuyItemWeapon = _dataInfo;

        OnClickSelectItemShowData(_updateModel);
    }

    /// <summary>
    /// Rebuilds the detail panel for the current selection. For Skin there are three cases. Hero
    /// 30027 is checked first and is handled only by the VIP flag: when the flag is set it is
    /// equipped and shown as unlocked, otherwise nothing is shown, even if the hero is owned. An
    /// owned hero is equipped and the grid is rebuilt to move the select marker. A hero not owned
    /// shows its task progress and price.
    /// </summary>
    public void OnClickSelectItemShowData(bool _updateModel)
    {
        CommonFunction.SetObjActive(this.mono.objUnlocked, false);
        CommonFunction.SetObjActive(this.mono.objGroupQuest, false);
        CommonFunction.SetObjActive(this.mono.objGroupPurchaseGold, false);
        CommonFunction.SetObjActive(this.mono.objGroupPurchaseDiamond, false);

        if (_currSelectType == "Skin")
        {
            List<string> heroList = GameDataManager.PlayerHeros;
            // This reads _thisBuyItemHero before the null check further down, so callers must have
            // set a hero before entering the Skin branch.
            if (_thisBuyItemHero.itemId == 30027)
            {
                if (GameDataManager.GameDataIsVIP == (int) GameDataManager.VIP._TRUE)
                {
                    GameDataManager.PlayerBattleHero = _thisBuyItemHero.itemId.ToString();
                    CommonFunction.SetObjActive(this.mono.objUnlocked, true);
                    CommonFunction.SetText(this.mono.txtUnlocked_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100202));

                    OnSetHerosData();
                }
            }
            else if (heroList.Contains(_thisBuyItemHero.itemId.ToString()))
            {
                GameDataManager.PlayerBattleHero = _thisBuyItemHero.itemId.ToString();
                CommonFunction.SetObjActive(this.mono.objUnlocked, true);
                CommonFunction.SetText(this.mono.txtUnlocked_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100202));
                OnSetHerosData();
            }
            else
            {
                if (_thisBuyItemHero.lockTaskId > 0)
                {
                    RefTask _refTask = BaseRefDataSingleton<RefTaskList>.Instance.GetRefTaskInfoByID(_thisBuyItemHero.lockTaskId);
                    if (_refTask != null)
                    {
                        CommonFunction.SetObjActive(this.mono.objGroupQuest, true);
                        // Picks the task text field by the language setting; any language other
                        // than the three listed falls back to displayName.
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.displayName);
                        }

                        // Each PlayerTasks entry is split on '_' into id, current count and state,
                        // each parsed with int.Parse. For example, "12_3_0" against a task whose
                        // count is 5 shows "3/5" and sets the fill to 0.6.
                        List<string> taskList = GameDataManager.PlayerTasks;
                        foreach (var temp in taskList)
                        {
                            string[] resources = temp.Split('_');
                            int tempTaskId = int.Parse(resources[0]);
                            int tempTaskCurrCount = int.Parse(resources[1]);
                            int tempTaskState = int.Parse(resources[2]);

                            if (tempTaskId == _refTask.itemId)
                            {
                                CommonFunction.SetText(this.mono.txtQuestFill, tempTaskCurrCount + "/" + _refTask.count);
                                (this.mono.imgQuestFill).GetComponent<UnityEngine.UI.Image>().fillAmount = (float)tempTaskCurrCount / (float)_refTask.count;
                                // Stops at the first entry whose id matches.
                                break;
                            }
                        }
                    }
                }

                // For skins, only the gold group is shown, and it uses the GD price; the diamond
                // group stays hidden.
                if (_thisBuyItemHero.virtualCurrencyPrices.GD > 0)
                {
                    CommonFunction.SetObjActive(this.mono.objGroupPurchaseGold, true);
                    CommonFunction.SetText(this.mono.txtUnlockGold_Value, _thisBuyItemHero.virtualCurrencyPrices.GD.ToString());
                    CommonFunction.SetText(this.mono.txtUnlockGold_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100203));
                }
            }

            // UpdateHeroBak takes both the hero id and the weapon id, so the model is refreshed
            // only when both selections exist and the caller asked for it.
            if (_thisBuyItemHero != null && _thisBuyItemWeapon != null)
            {
                if (_updateModel)
                {
                    BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.UpdateHeroBak(_thisBuyItemHero.itemId.ToString(), _thisBuyItemWeapon.Id.ToString());
                }
            }
        }
        else if (_currSelectType == "Arms")
        {
            List<string> armsList = GameDataManager.PlayerArmss;

            // Mirrors the Skin branch: weapon 23 is decided by the VIP flag alone, an owned weapon
            // is equipped and the grid is rebuilt, and any other weapon shows its task progress
            // and price.
            if (_thisBuyItemWeapon.Id == 23)
            {
                if (GameDataManager.GameDataIsVIP == (int) GameDataManager.VIP._TRUE)
                {
                    GameDataManager.PlayerBattleHeroArms = _thisBuyItemWeapon.Id.ToString();
                    CommonFunction.SetObjActive(this.mono.objUnlocked, true);
                    CommonFunction.SetText(this.mono.txtUnlocked_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100202));

                    OnSetArmssData();
                }
            }
            else if (armsList.Contains(_thisBuyItemWeapon.Id.ToString()))
            {
                GameDataManager.PlayerBattleHeroArms = _thisBuyItemWeapon.Id.ToString();
                CommonFunction.SetObjActive(this.mono.objUnlocked, true);
                CommonFunction.SetText(this.mono.txtUnlocked_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100202));

                OnSetArmssData();
            }
            else
            {
                if (_thisBuyItemWeapon.LockTaskId > 0)
                {
                    RefTask _refTask = BaseRefDataSingleton<RefTaskList>.Instance.GetRefTaskInfoByID(_thisBuyItemWeapon.LockTaskId);
                    if (_refTask != null)
                    {
                        CommonFunction.SetObjActive(this.mono.objGroupQuest, true);
                        if (GameDataManager.SystemLanguage == "Chinese")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.displayName);
                        }
                        else if (GameDataManager.SystemLanguage == "English")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.description);
                        }
                        else if (GameDataManager.SystemLanguage == "Chinese2")
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.chinese2);
                        }
                        else
                        {
                            CommonFunction.SetText(this.mono.txtQuestName, _refTask.displayName);
                        }

                        List<string> taskList = GameDataManager.PlayerTasks;
                        // This loop has no break, unlike the hero branch, so if several entries
                        // match, the last one sets the text and the fill.
                        foreach (var temp in taskList)
                        {
                            string[] resources = temp.Split('_');
                            int tempTaskId = int.Parse(resources[0]);
                            int tempTaskCurrCount = int.Parse(resources[1]);
                            int tempTaskState = int.Parse(resources[2]);

                            if (tempTaskId == _refTask.itemId)
                            {
                                CommonFunction.SetText(this.mono.txtQuestFill, tempTaskCurrCount + "/" + _refTask.count);
                                (this.mono.imgQuestFill).GetComponent<UnityEngine.UI.Image>().fillAmount = (float)tempTaskCurrCount / (float)_refTask.count;
                            }
                        }
                    }
                }

                // The gold group here shows the weapon's CurrencyDT value.
                if (_thisBuyItemWeapon.CurrencyDT > 0)
                {
                    CommonFunction.SetObjActive(this.mono.objGroupPurchaseGold, true);
                    CommonFunction.SetText(this.mono.txtUnlockGold_Value, _thisBuyItemWeapon.CurrencyDT.ToString());
                    CommonFunction.SetText(this.mono.txtUnlockGold_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100203));
                }
            }

            if (_thisBuyItemWeapon != null)
            {
                if (_updateModel)
                {
                    BaseWndSingleton<WndNewCommon, WndNewCommonMono>.Instance.UpdateHeroArmsBak(_thisBuyItemWeapon.Id.ToString());
                }
            }
        }

        //选中效果刷新
        foreach (var temp in heroList)
        {
            // These loops go over the widget-list fields, not the player id lists of the same
            // name, which exist only inside the branches above. In the active tab, only the widget
            // matching the selection gets its toggle on, and every widget in the other tab is
            // cleared.
            if (_currSelectType == "Skin")
            {
                if (temp._currRefHero.itemId == _thisBuyItemHero.itemId)
                {
                    CommonFunction.SetObjActive(temp.mono.objItemToggle, true);
                }
                else
                {
                    CommonFunction.SetObjActive(temp.mono.objItemToggle, false);
                }
            }
            else
            {
                CommonFunction.SetObjActive(temp.mono.objItemToggle, false);
            }
        }

        foreach (var temp in armsList)
        {
            if (_currSelectType == "Arms")
            {
                if (temp._weaponData.Id == _thisBuyItemWeapon.Id)
                {
                    CommonFunction.SetObjActive(temp.mono.objItemToggle, true);
                }
                else
                {
                    CommonFunction.SetObjActive(temp.mono.objItemToggle, false);
                }
            }
            else
            {
                CommonFunction.SetObjActive(temp.mono.objItemToggle, false);
            }
        }
    }

    /// <summary>
    /// The gold button passes "DT" and the diamond button passes "CT"; both play the same click
    /// sound first.
    /// </summary>
    private void OnClickBuyItem(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);

        OnClickBuyItemCommon("DT");
    }

    private void OnClickBuyItem2(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);

        OnClickBuyItemCommon("CT");
    }

    /// <summary>
    /// Checks, in order: the tab type, whether the item is already owned (shows a hint and stops),
    /// and whether the chosen currency balance covers the price. For example, a CT balance of 100
    /// against a CT price of 150 shows hint 200103 and returns. Nothing is deducted here; the
    /// confirm window only receives the item and the currency string.
    /// </summary>
    private void OnClickBuyItemCommon(string _currencyType)
    {
        int _haveCurrencyCT = GameDataManager.PlayerCurrencyCT;
        int _haveCurrencyDT = GameDataManager.PlayerCurrencyDT;
        int _virtualCurrencyCT = 0;
        int _virtualCurrencyDT = 0;

        if (_currSelectType == "Skin")
        {
            List<string> heroList = GameDataManager.PlayerHeros;
            if (heroList.Contains(_thisBuyItemHero.itemId.ToString()))
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200101));
                return;
            }

            _virtualCurrencyCT = _thisBuyItemHero.virtualCurrencyPrices.CT;
            // For skins, the DT comparison uses the hero's GD price, the same value the detail
            // panel shows in the gold group.
            _virtualCurrencyDT = _thisBuyItemHero.virtualCurrencyPrices.GD;
        }
        else if (_currSelectType == "Arms")
        {
            List<string> armsList = GameDataManager.PlayerArmss;
            if (armsList.Contains(_thisBuyItemWeapon.Id.ToString()))
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200104));
                return;
            }

            // For weapons, the two prices come straight from CurrencyCT and CurrencyDT.
            _virtualCurrencyCT = _thisBuyItemWeapon.CurrencyCT;
            _virtualCurrencyDT = _thisBuyItemWeapon.CurrencyDT;
        }
        else
        {
            BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show("error");
            return;
        }

        if (_currencyType == "CT")
        {
            if (_haveCurrencyCT < _virtualCurrencyCT)
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200103));
                return;
            }
        }
        else if (_currencyType == "DT")
        {
            if (_haveCurrencyDT < _virtualCurrencyDT)
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200103));
                return;
            }
        }
        else
        {
            BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show("error");
            return;
        }

        //弹出确认框
        BaseWndSingleton<WndNewConfirmPurchase, WndNewConfirmPurchaseMono>.Instance.OnOpen();
        // The confirm window is opened before its data is set, and it receives the currency string
        // so it knows which price was chosen.
        if (_currSelectType == "Skin")
        {
            BaseWndSingleton<WndNewConfirmPurchase, WndNewConfirmPurchaseMono>.Instance.OnDataSkin(_thisBuyItemHero, _currencyType);
        }
        else
        {
            BaseWndSingleton<WndNewConfirmPurchase, WndNewConfirmPurchaseMono>.Instance.OnDataArms(_thisBuyItemWeapon, _currencyType);
        }
    }
}

// ---------------------子item--------------------
public class WndNewShopItem : BaseSubWndItem<WndNewShopItemMono>
{
    /// <summary>
    /// SetData fills _currRefHero and SetArmsData fills _weaponData; the shop's highlight loops
    /// read the field that matches the list each widget belongs to.
    /// </summary>
    public RefHero _currRefHero;
    public WeaponData _weaponData;

    /// <summary>
    /// Decides which shop method a click calls; it stays empty until SetData or SetArmsData runs,
    /// and until then clicks do nothing.
    /// </summary>
    private string _thisType = string.Empty;

    public override void Init(GameObject _baseWnd)
    {
        base.Init(_baseWnd);

        // Existing listeners are removed first, so calling Init again on the same object does not
        // stack duplicate click handlers.
        _baseWnd.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        _baseWnd.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
        {
            MgrMusic.Instance.SoundPlayShot(3, 1);

            _onClick(_baseWnd);
        });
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
    /// Resets the lock and toggle markers, then hides the whole cell for hero 30027, so that hero
    /// never appears in the grid. Any other hero gets a lock marker when it is not owned and a
    /// select marker when it is the equipped hero.
    /// </summary>
    public void SetData(RefHero _refHero)
    {
        _thisType = "Skin";
        _currRefHero = _refHero;
        CommonFunction.SetIcon(mono.imgItemIcon, _refHero.heroIcon);

        List<string> heroList = GameDataManager.PlayerHeros;
        CommonFunction.SetObjActive(this.mono.objItemLock, false);
        CommonFunction.SetObjActive(this.mono.objItemToggle, false);

        if (_currRefHero.itemId == 30027)
        {
            CommonFunction.SetObjActive(this.mono.gameObject, false);
        }
        else
        {
            if (!heroList.Contains(_refHero.itemId.ToString()))
            {
                CommonFunction.SetObjActive(this.mono.objItemLock, true);
            }

            if (GameDataManager.PlayerBattleHero == _currRefHero.itemId.ToString())
            {
                CommonFunction.SetObjActive(this.mono.objItemSelect, true);
            }
            else
            {
                CommonFunction.SetObjActive(this.mono.objItemSelect, false);
            }
        }
    }

    /// <summary>
    /// Same rules as SetData for weapons; the cell for weapon 23 is hidden.
    /// </summary>
    public void SetArmsData(WeaponData _dataInfo)
    {
        _thisType = "Arms";
        _weaponData = _dataInfo;
        CommonFunction.SetIcon(mono.imgItemIcon, _dataInfo.IconName);

        List<string> armsList = GameDataManager.PlayerArmss;
        CommonFunction.SetObjActive(this.mono.objItemLock, false);
        CommonFunction.SetObjActive(this.mono.objItemToggle, false);

        if (_weaponData.Id == 23)
        {
            CommonFunction.SetObjActive(this.mono.gameObject, false);
        }
        else
        {
            if (!armsList.Contains(_dataInfo.Id.ToString()))
            {
                CommonFunction.SetObjActive(this.mono.objItemLock, true);
            }

            if (GameDataManager.PlayerBattleHeroArms == _weaponData.Id.ToString())
            {
                CommonFunction.SetObjActive(this.mono.objItemSelect, true);
            }
            else
            {
                CommonFunction.SetObjActive(this.mono.objItemSelect, false);
            }
        }
    }

    public void ShowItemObjToggle(bool _flag)
    {
        CommonFunction.SetObjActive(this.mono.objItemToggle, _flag);
    }

    /// <summary>
    /// A click on the item that is already selected, with its tab already active, passes false so
    /// the shop skips the model update. Any other click, including the first click after a tab
    /// switch, passes true.
    /// </summary>
    private void _onClick(GameObject obj)
    {
        if (_thisType == "Skin")
        {
            if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._thisBuyItemHero != null)
            {
                if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._thisBuyItemHero.itemId == _currRefHero.itemId)
                {
                    if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._currSelectType == _thisType)
                    {
                        BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance.OnClickSelectItem(_currRefHero, false);
                        return;
                    }
                }
            }

            BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance.OnClickSelectItem(_currRefHero, true);
        }
        else if (_thisType == "Arms")
        {
            if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._thisBuyItemWeapon != null)
            {
                if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._thisBuyItemWeapon.Id == _weaponData.Id)
                {
                    if (BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance._currSelectType == _thisType)
                    {
                        BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance.OnClickSelectItem2(_weaponData, false);
                        return;
                    }
                }
            }

            BaseWndSingleton<WndNewShop, WndNewShopMono>.Instance.OnClickSelectItem2(_weaponData, true);
        }
    }
}
