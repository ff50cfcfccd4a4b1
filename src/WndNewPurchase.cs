/*
 * Builds the purchase window. OnInit wraps five shop rows and three gift panels around their
 * prefab objects, and each OnOpen refreshes them through OnData. The five rows are always
 * refreshed; all three gifts are hidden and then at most one is shown. Which gift appears depends
 * on the day count since SystemRegisterDate, cycling 1, 2, 3. It also depends on the
 * SystemGiftBuyTime values, where 0 means not bought and any other value is the purchase time used
 * for the 86400-second wait.
 */
using System;

public class WndNewPurchase : BaseWndSingleton<WndNewPurchase, WndNewPurchaseMono>
{
    /// <summary>
    /// One wrapper per gift panel. The digit in each name matches the SystemGiftBuyTime field it is
    /// tested against in OnData.
    /// </summary>
    WndNewPurchaseGiftItem _gift_1;
    WndNewPurchaseGiftItem _gift_2;
    WndNewPurchaseGiftItem _gift_3;
    /// <summary>
    /// Five fixed shop rows, each bound to its own prefab object.
    /// </summary>
    WndNewPurchaseItem _item_1;
    WndNewPurchaseItem _item_2;
    WndNewPurchaseItem _item_3;
    WndNewPurchaseItem _item_4;
    WndNewPurchaseItem _item_5;

    public override void OnInit(UnityEngine.GameObject _wnd)
    {
        base.OnInit(_wnd);

        CommonFunction.SetButtonClick(mono.objClose, (go) =>
        {
            OnClose();
        });
        CommonFunction.SetButtonClick(mono.objCloseBg, (go) =>
        {
            OnClose();
        });

        // These wrappers must exist before OnData runs, since it calls SetData, Hide and Show on
        // them.
        _gift_1 = new WndNewPurchaseGiftItem();
        _gift_1.Init(mono.objGift_1.gameObject);
        _gift_2 = new WndNewPurchaseGiftItem();
        _gift_2.Init(mono.objGift_2.gameObject);
        _gift_3 = new WndNewPurchaseGiftItem();
        _gift_3.Init(mono.objGift_3.gameObject);

        _item_1 = new WndNewPurchaseItem();
        _item_1.Init(mono.objItem_1.gameObject);
        _item_2 = new WndNewPurchaseItem();
        _item_2.Init(mono.objItem_2.gameObject);
        _item_3 = new WndNewPurchaseItem();
        _item_3.Init(mono.objItem_3.gameObject);
        _item_4 = new WndNewPurchaseItem();
        _item_4.Init(mono.objItem_4.gameObject);
        _item_5 = new WndNewPurchaseItem();
        _item_5.Init(mono.objItem_5.gameObject);
    }
    
    public override void OnOpen()
    {
        base.OnOpen();

        OnData();
    }

    /// <summary>
    /// Both close controls route here, so each plays the click sound before the base close.
    /// </summary>
    public override void OnClose()
    {
        MgrMusic.Instance.SoundPlayShot(3);

        base.OnClose();
    }

    public void OnData()
    {
        CommonFunction.SetText(mono.txtTitleName, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100801));

        _item_1.SetData();
        _item_2.SetData();
        _item_3.SetData();
        _item_4.SetData();
        _item_5.SetData();

        // Hidden first so that a gift shown on an earlier open disappears when the rules now
        // select none.
        _gift_1.Hide();
        _gift_2.Hide();
        _gift_3.Hide();

        // Day number since registration, starting at 1: 0 to 86399 seconds is day 1. Days 1, 2 and
        // 3 map to 1, 2 and 3, day 4 wraps to 1 (4 % 3), and a remainder of 0 becomes 3.
        int nowTime = CommonFunction.GetTime(System.DateTime.Now);
        int betweenTime = nowTime - GameDataManager.SystemRegisterDate;
        int betweenDay = (betweenTime / 86400) + 1;
        int day = betweenDay % 3;
        if (day == 0)
        {
            day = 3;
        }
        // A gift whose id equals the cycle day must exist in RefGiftList, or no gift is shown.
        RefNewGift refNewGift = BaseRefDataSingleton<RefGiftList>.Instance.GetRefNewGiftById(day);
        if (refNewGift != null)
        {
            // On cycle day d, gift d shows while unbought. Once it is bought, nothing shows until
            // more than 86400 seconds have passed since that purchase. After that, the next gift
            // in the order 1, 2, 3, 1 shows if unbought; if that one is bought too, the one after
            // it shows if unbought. Example: on day 1, gift 1 was bought two days ago and gift 2
            // is unbought, so gift 2 shows.
            switch (day)
            {
                case 1:
                    if (GameDataManager.SystemGiftBuyTime1 > 0)
                    {
                        int timepass = CommonFunction.GetTime(System.DateTime.Now) - GameDataManager.SystemGiftBuyTime1;
                        if (timepass > 86400)
                        {
                            if (GameDataManager.SystemGiftBuyTime2 > 0)
                            {
                                if (GameDataManager.SystemGiftBuyTime3 == 0)
                                {
                                    _gift_3.Show();
                                }
                            }
                            else
                            {
                                _gift_2.Show();
                            }
                        }
                    }
                    else
                    {
                        _gift_1.Show();
                    }
                    break;
                case 2:
                    if (GameDataManager.SystemGiftBuyTime2 > 0)
                    {
                        int timepass = CommonFunction.GetTime(System.DateTime.Now) - GameDataManager.SystemGiftBuyTime2;
                        if (timepass > 86400)
                        {
                            if (GameDataManager.SystemGiftBuyTime3 > 0)
                            {
                                if (GameDataManager.SystemGiftBuyTime1 == 0)
                                {
                                    _gift_1.Show();
                                }
                            }
                            else
                            {
                                _gift_3.Show();
                            }
                        }
                    }
                    else
                    {
                        _gift_2.Show();
                    }
                    break;
                case 3:
                    if (GameDataManager.SystemGiftBuyTime3 > 0)
                    {
                        int timepass = CommonFunction.GetTime(System.DateTime.Now) - GameDataManager.SystemGiftBuyTime3;
                        if (timepass > 86400)
                        {
                            if (GameDataManager.SystemGiftBuyTime1 > 0)
                            {
                                if (GameDataManager.SystemGiftBuyTime2 == 0)
                                {
                                    _gift_2.Show();
                                }
                            }
                            else
                            {
                                _gift_1.Show();
                            }
                        }
                    }
                    else
                    {
                        _gift_3.Show();
                    }
                    break;
            }
        }
    }
}
