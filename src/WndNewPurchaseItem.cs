/*
 * Wraps one shop row of the purchase window. SetData loads the RefShopList entry for the prefab's
 * itemId and fills the buy label, amount, optional bonus and price. A row whose itemId has no
 * entry keeps its previous texts.
 */
using UnityEngine;
using System;

public class WndNewPurchaseItem : BaseSubWndItem<WndNewPurchaseItemMono>
{
    RefNewShop _currInfo;

    public override void Init(UnityEngine.GameObject _baseWnd)
    {
        base.Init(_baseWnd);

        // Listeners are cleared before adding, so calling Init again on the same object does not
        // stack click handlers.
        _baseWnd.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        _baseWnd.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            MgrMusic.Instance.SoundPlayShot(3);
            if (_currInfo != null)
            {
            }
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

    public void SetData()
    {
        RefNewShop data = BaseRefDataSingleton<RefShopList>.Instance.GetRefNewShopByItemId(mono.itemId);
        if (data != null)
        {
            // Kept for the click handler, which checks it before acting.
            _currInfo = data;
            CommonFunction.SetText(mono.txtBuyName, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100802));
            CommonFunction.SetText(mono.txtItemValue, data.displayName + "");
            // free is a numeric string: "50" shows "+50", while "0" or a negative value clears the
            // bonus text. A non-numeric value makes int.Parse throw.
            if (int.Parse(data.free) > 0)
            {
                CommonFunction.SetText(mono.txtItemValue2, "+" + data.free + "");
            }
            else 
            {
                CommonFunction.SetText(mono.txtItemValue2, string.Empty);
            }
            CommonFunction.SetText(mono.txtItemPrice, GameDataManager.GetPurchaseItemPriceString((PayItemType)Enum.Parse(typeof(PayItemType), data.itemId)));
        }
    }
}
