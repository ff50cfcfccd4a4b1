/*
 * Plays a one-shot gold fly animation toward the lottery window's txtAddCurrency label and closes
 * itself when the clone lands. OnData opens the window and shows the gold icon with the passed
 * text. After a TimerSystem delay of 100, it tweens a clone for 1 second. On completion it
 * destroys the clone, broadcasts the start and end amounts for the lottery counter, and calls
 * OnClose.
 */
using UnityEngine;
using DG.Tweening;

public class WndNewReward2 : BaseWndSingleton<WndNewReward2, WndNewRewardMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public void OnData(int _tempStartCurrency, int _tempEndCurrency, string _tempTypeCurrency)
    {
        OnOpen();

        MgrMusic.Instance.SoundPlayShot(101, 1.0f);
        mono.imgCurrencyIcon.transform.localPosition = new Vector3(0, 0, -1200);

        CommonFunction.SetObjActive(mono.imgCurrencyIcon.gameObject, true);
        CommonFunction.SetIcon(mono.imgCurrencyIcon, "Icon_Gold");
        CommonFunction.SetText(mono.txtCurrencyCount, _tempTypeCurrency.ToString());

        GameObject modelFlyGold = GameObject.Instantiate(mono.objDotweenCurrency);
        modelFlyGold.transform.SetParent(mono.objParentFlyGold.transform);
        modelFlyGold.transform.localPosition = new Vector3(0, 0, 0);
        modelFlyGold.transform.localScale = new Vector3(1, 1, 1);

        //设置DOMove动画
        TimerSystem.Inst.AddTimer(100, delegate()
        {
            Transform _targetTr = BaseWndSingleton<WndNewLottery, WndNewLotteryMono>.Instance.mono.txtAddCurrency.transform;
            // If the target is null the tween never starts, so the clone remains and this path
            // never closes the window.
            if (_targetTr != null)
            {
                modelFlyGold.transform.DOMove(_targetTr.position, 1.0f).OnComplete(delegate()
                {
                    GameObject.Destroy(modelFlyGold);
                    //发广播
                    MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshLotteryCurrency, _tempStartCurrency, _tempEndCurrency);
                    OnClose();
                });
            }
        });
    }
}
