/*
 * Binds every window singleton to its GameObject under a WndNewMono, then manages wndList as a
 * stack in which AddBaseWnd hides everything below a new window and DeleteBaseWnd shows the new
 * top again. InitDown is false while Init runs and true once it finishes. Init also stores the
 * WndNewMono into MgrNewMain.instance if that has none, so MgrNewMain.instance must already exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class MgrNewUI : BaseMgrSingleton<MgrNewUI>
{
    /// <summary>
    /// Used as a stack: the last element is the top window. Init resets it to hold only WndNewMain.
    /// </summary>
    public List<BaseWnd> wndList;

    public bool InitDown;

    public int wndListOpenCount;

    public void Init(WndNewMono _wndMono)
    {
        if (_wndMono == null)
        {
            return;
        }
        if(MgrNewMain.instance.wndMono == null)
        {
            MgrNewMain.instance.wndMono = _wndMono;
        }

        InitDown = false;
        // Windows pushed before a re-init are dropped here, not closed.
        wndList = new List<BaseWnd>();
        WndNewMain.Instance.OnInit(_wndMono.wndNewMainMono.gameObject);
        WndNewCommon.Instance.OnInit(_wndMono.wndNewCommonMono.gameObject);
        WndNewShop.Instance.OnInit(_wndMono.wndNewShopMono.gameObject);
        WndNewPurchase.Instance.OnInit(_wndMono.wndNewPurchaseMono.gameObject);
        WndNewSetting.Instance.OnInit(_wndMono.wndNewSettingMono.gameObject);
        WndNewRank.Instance.OnInit(_wndMono.wndNewRankMono.gameObject);
        WndNewReward.Instance.OnInit(_wndMono.wndNewRewardMono.gameObject);
        WndNewResult.Instance.OnInit(_wndMono.wndNewResultMono.gameObject);
        WndNewLottery.Instance.OnInit(_wndMono.wndNewLotteryMono.gameObject);
        WndNewReward2.Instance.OnInit(_wndMono.wndNewRewardMono2.gameObject);
        WndNewVip.Instance.OnInit(_wndMono.wndNewVipMono.gameObject);
        WndNewBattle.Instance.OnInit(_wndMono.wndNewBattleMono.gameObject);
        WndNewConfirmation.Instance.OnInit(_wndMono.wndNewConfirmationMono.gameObject);
        WndNewConfirmation2.Instance.OnInit(_wndMono.wndNewConfirmationMono2.gameObject);
        WndNewConfirmation3.Instance.OnInit(_wndMono.wndNewConfirmationMono3.gameObject);
        WndNewConfirmPurchase.Instance.OnInit(_wndMono.wndNewConfirmPurchaseMono.gameObject);
        WndNewHint.Instance.OnInit(_wndMono.wndNewHintMono.gameObject);
        WndNewWait.Instance.OnInit(_wndMono.wndNewWaitMono.gameObject);
        WndNewWait2.Instance.OnInit(_wndMono.wndNewWaitMono2.gameObject);
        WndNewGuidePanel.Instance.OnInit(_wndMono.WndNewGuidePanelMono.gameObject);
        WndNewHandGuide.Instance.OnInit(_wndMono.WndNewHandGuideMono.gameObject);

        wndList.Add(WndNewMain.Instance);

        InitDown = true;
    }

    public void Clear()
    {

    }


    /// <summary>
    /// Hides the windows that were in the list before this push. With two windows, indices 0 and 1
    /// are hidden and the new window at index 2 is left as it is, not activated here.
    /// </summary>
    public void AddBaseWnd(BaseWnd _baseWnd)
    {
        int count = wndList.Count;
        wndList.Add(_baseWnd);
        for(int i = 0; i < count; i++)
        {
            wndList[i].wnd.SetActive(false);
        }
    }

    public void DeleteBaseWnd(BaseWnd _baseWnd)
    {
        // Removes the first occurrence only, then shows whatever is now last. An empty list shows
        // nothing.
        wndList.Remove(_baseWnd);

        int ctlaCount = wndList.Count - 1;
        if(ctlaCount >= 0)
        {
            wndList[ctlaCount].wnd.SetActive(true);
        }
    }
}
