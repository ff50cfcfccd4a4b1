/*
 * Confirms buying a hero skin or a weapon with one of two currencies. OnDataSkin or OnDataArms
 * stores the item, its kind and the currency kind in fields, then OnCommonData fills in the icon
 * and price. OnClickBuy reads the same fields to check ownership and funds, deduct the price, add
 * the item to the owned list, queue a reward and refresh the shop. Any kind other than "Skin" is
 * handled as a weapon, and any currency other than "CT" as DT.
 */
using UnityEngine;
using System.Collections.Generic;

public class WndNewConfirmPurchase : BaseWndSingleton<WndNewConfirmPurchase, WndNewConfirmPurchaseMono> {
    private RefHero _thisBuyItemHero;
    private WeaponData _thisBuyItemWeapon;
    private string _itemType = string.Empty;
    private string _currencyType = string.Empty;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnClose, delegate { OnClose(); });
        CommonFunction.SetButtonClick(mono.btnBuy, OnClickBuy);
    }
    public override void OnOpen()
    {
        base.OnOpen();

        // Clears the item kind, so the OnData methods must be called after opening; an empty kind
        // would take the weapon branch.
        _itemType = string.Empty;
    }
    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        base.OnClose();
      
    }

    public void OnDataSkin(RefHero _skinInfo , string _currencytype)
    {
        _itemType = "Skin";
        _currencyType = _currencytype;
        _thisBuyItemHero = _skinInfo;
        OnCommonData();
    }
    public void OnDataArms(WeaponData _weaponInfo , string _currencytype)
    {
        _itemType = "Arms";
        _currencyType = _currencytype;
        _thisBuyItemWeapon = _weaponInfo;
        OnCommonData();
    }
    private void OnCommonData()
    {
        CommonFunction.SetText(mono.txtTitle_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200201));
        int _ct = 0;
        int _dt = 0;
        if (_itemType == "Skin")
        {
            CommonFunction.SetIcon(mono.imgItemIcon, _thisBuyItemHero.heroIcon);
            _ct = _thisBuyItemHero.virtualCurrencyPrices.CT;
            _dt = _thisBuyItemHero.virtualCurrencyPrices.GD;
        }
        else
        {
            CommonFunction.SetIcon(mono.imgItemIcon, _thisBuyItemWeapon.IconName);
            _ct = _thisBuyItemWeapon.CurrencyCT;
            _dt = _thisBuyItemWeapon.CurrencyDT;
        }
        // "CT" shows the diamond icon with the CT price. Any other value shows the gold icon with
        // the DT or GD price.
        if (_currencyType == "CT")
        {
            CommonFunction.SetIcon(mono.imgPriceType, "Icon_Diamond");
            CommonFunction.SetText(mono.txtitemPrice, _ct.ToString());
        }
        else
        {
            CommonFunction.SetIcon(mono.imgPriceType, "Icon_Gold");
            CommonFunction.SetText(mono.txtitemPrice, _dt.ToString());
        }
    }

    /// <summary>
    /// Plays the click sound, then reads balances and owned lists once into locals that later steps
    /// modify and write back.
    /// </summary>
    private void OnClickBuy(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        int _CTNum = GameDataManager.PlayerCurrencyCT;
        int _DTNum = GameDataManager.PlayerCurrencyDT;
        int _CTPrice = 0;
        int _DTPrice = 0;
        List<string> _heros = GameDataManager.PlayerHeros;
        List<string> _arms = GameDataManager.PlayerArmss;

        if (_itemType == "Skin")
        {
            // Ownership is tested on the id as text, matching how ids are added to the owned list
            // below.
            if (_heros.Contains(_thisBuyItemHero.itemId.ToString()))
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200101));
                return;
            }

            _CTPrice = _thisBuyItemHero.virtualCurrencyPrices.CT;
            _DTPrice = _thisBuyItemHero.virtualCurrencyPrices.GD;
        }
        else
        {
            if (_arms.Contains(_thisBuyItemWeapon.Id.ToString()))
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200104));
                return;
            }

            _CTPrice = _thisBuyItemWeapon.CurrencyCT;
            _DTPrice = _thisBuyItemWeapon.CurrencyDT;
        }

        if (_currencyType == "CT")
        {
            // A balance equal to the price passes. With 80 CT and a price of 80 the new balance is
            // 0, while a balance of 79 shows a hint and spends nothing.
            if (_CTNum < _CTPrice)
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200103));
                return;
            }
        }
        else
        {
            if (_DTNum < _DTPrice)
            {
                BaseWndSingleton<WndNewHint, WneNewHintMono>.Instance.Show(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200103));
                return;
            }
        }
        // Funds are deducted only after both checks pass, so a rejected purchase leaves balances
        // and owned lists unchanged.
        if (_currencyType == "CT")
        {
            _CTNum -= _CTPrice;
            GameDataManager.PlayerCurrencyCT = _CTNum;
            MgrNewMain.instance.OnUpdatePlayerData(3, null);
        }
        else
        {
            _DTNum -= (int)_DTPrice;
            GameDataManager.PlayerCurrencyDT = _DTNum;
            MgrNewMain.instance.OnUpdatePlayerData(2, null);
        }
        // Triggers WndNewCommon's currency handler, which redraws the balance through WndNewMain.
        MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonCurrency);
        RewardNewInfo _reward = new RewardNewInfo();
        if (_itemType == "Skin")
        {
            // The owned list is modified and then written back through the GameDataManager
            // property.
            _heros.Add(_thisBuyItemHero.itemId.ToString());
            GameDataManager.PlayerHeros = _heros;
            _reward.RewardType = "Skin";
            _reward.RewardItemId = _thisBuyItemHero.itemId.ToString();
            _reward.RewardItemCount = 1;
            // The skin reward is only queued here, while the weapon branch also calls
            // DelayShowReward.
            MgrGameDataLogin.Instance._rewardQueue.Enqueue(_reward);
            MgrGameDataLogin.Instance.OnRefreshTaskData(1, 5, 1);
        }
        else
        {
            _arms.Add(_thisBuyItemWeapon.Id.ToString());
            GameDataManager.PlayerArmss = _arms;
            _reward.RewardType = "Arms";
            _reward.RewardItemId = _thisBuyItemWeapon.Id.ToString();
            _reward.RewardItemCount = 1;
            MgrGameDataLogin.Instance._rewardQueue.Enqueue(_reward);
            MgrGameDataLogin.Instance.DelayShowReward();
        }
        MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshShopData);
        OnClose();
    }
}
