using UnityEngine;

/// <summary>
/// Root holder for every new-UI panel, assigned in the editor; nothing here checks that a field is
/// set.
/// </summary>
public class WndNewMono : MonoBehaviour
{


    /// <summary>
    /// Common panel that stays loaded for the whole session.
    /// </summary>
    public WndNewCommonMono wndNewCommonMono;

    /// <summary>
    /// 主界面
    /// </summary>
    public WndNewMainMono wndNewMainMono;

    /// <summary>
    /// 商店界面
    /// </summary>
    public WndNewShopMono wndNewShopMono;

    /// <summary>
    /// 充值界面
    /// </summary>
    public WndNewPurchaseMono wndNewPurchaseMono;

    /// <summary>
    /// 设置界面
    /// </summary>
    public WndNewSettingMono wndNewSettingMono;

    /// <summary>
    /// 排行界面
    /// </summary>
    public WndNewRankMono wndNewRankMono;

    /// <summary>
    /// 奖励展示界面（合并了旅途通关奖励，等级奖励）
    /// </summary>
    public WndNewRewardMono wndNewRewardMono;

    /// <summary>
    /// 合成界面
    /// </summary>
    public WndNewRewardMono wndNewRewardMono2;

    /// <summary>
    /// 结算界面
    /// </summary>
    public WndNewResultMono wndNewResultMono;


    /// <summary>
    /// 扭蛋界面
    /// </summary>
    public WndNewLotteryMono wndNewLotteryMono;

    /// <summary>
    /// VIP界面
    /// </summary>
    public WndNewVIPMono wndNewVipMono;

    /// <summary>
    /// 关卡选择界面
    /// </summary>
    public WndNewBattleMono wndNewBattleMono;

    /// <summary>
    /// 退出确认界面
    /// </summary>
    public WndNewConfirmationMono wndNewConfirmationMono;

    /// <summary>
    /// 退出确认界面2
    /// </summary>
    public WndNewConfirmationMono wndNewConfirmationMono2;

    /// <summary>
    /// 退出确认界面3
    /// </summary>
    public WndNewConfirmation3Mono wndNewConfirmationMono3;

    /// <summary>
    /// 充值确认界面
    /// </summary>
    public WndNewConfirmPurchaseMono wndNewConfirmPurchaseMono;

    /// <summary>
    /// 提示界面
    /// </summary>
    public WneNewHintMono wndNewHintMono;

    /// <summary>
    /// 等待界面
    /// </summary>
    public WndNewWaitMono wndNewWaitMono;
    /// <summary>
    /// 等待界面2
    /// </summary>
    public WndNewWaitMono2 wndNewWaitMono2;

    /// <summary>
    /// 新手通关倒计时面板
    /// </summary>
    public WndNewGuidePanelMono WndNewGuidePanelMono;

    /// <summary>
    /// 新手引导指示的手势Ani（上下摇摆）
    /// </summary>
    public WndNewHandGuideMono WndNewHandGuideMono;

    /// <summary>
    /// UI的AudioListener
    /// </summary>
    public AudioListener UIListener;
}
