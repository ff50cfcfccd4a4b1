/// <summary>
/// Labels for timed UI and game events, implicitly numbered from zero in declaration order:
/// ChatRefresh is 0 and CommonTimeEvent, the last of 27 members, is 26. Inserting a member
/// renumbers every later one.
/// </summary>
public enum TimeDelegateType
{
    ChatRefresh,
    UIChatGridPosUpdate,
    UIHintShow,
    UIChangeScenceRefreshPlayInfo,
    UIGuidChangeScenceDelay,
    UIRewardListShowExchange,
    UIRefreshTeamInviteText,
    SetModelShow,
    UISetAnim,
    UIWndRewardAnim,
    ContinuousKillTime,
    DayTaskDeleteTime,
    TaskCountDownTime,
    GuidRandomTips,
    TeamRandomTips,
    RobotRandomTips,
    UIOffLineNotice,
    UIFreeHeroTime,//免费皮肤可使用时间限时
    UIFreeSkillTime,//免费技能可使用时间
    UIFreeFaceTime,//免费表情可使用时间
    UINormalTradeTime,//可购买货币时间(暗市)
    UISecretTradeTime,//可购买货币时间(黑市)
    UIShopTime,//可购买商品时间
    UIMissingNetWorkNotice,//断网提示
    ChatPrivateFriendInfoSetRefresh,
    UIShareTime, //分享下载完成
    CommonTimeEvent
}
