/*
 * Shared vocabulary for the game's code: enums for skill pools, hit effects, UI broadcast events,
 * fight and mode messages, player and skill states, rooms and rewards. It also holds generic
 * callback and function delegates, small interfaces for components, movement, skills and windows,
 * and one serializable UI struct. Nothing here holds state or runs logic; other code switches on
 * these values, sends them as message ids, or implements the interfaces. Some enums pin explicit
 * numbers and others count up from zero, so inserting or reordering members changes every later
 * value wherever those numbers are stored or sent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// OneShot is 1 and no member is 0, so default(AppointPerfType), and any field left unset, holds 0,
/// which matches no named member. AppointType below is the same.
/// </summary>
public enum AppointPerfType
{
    /// <summary> 一次性 </summary>
    OneShot = 1,
}

public enum AppointType
{
    /// <summary> 一次性 </summary>
    OneTarget = 1,
}
/// <summary>
/// Numbered from 1, so the zero default matches no shape, and a switch over this enum sees 0 only
/// from an unassigned value.
/// </summary>
public enum AreaActionType
{
    Circle = 1,
    Triangle = 2,
    Square = 3,
    Sector = 4,
    Rectangle = 5,
}
public enum AreaPerfType
{
    /// <summary> 一次性 </summary>
    OneShot = 1,
    /// <summary> 多次任何位置 </summary>
    MultiShot = 2,
    /// <summary> 连锁并指向目标 </summary>
    Chain = 3,
    /// <summary> 分裂并指向目标 </summary>
    Division = 4,
    /// <summary> 逐次播放指向目标 </summary>
    Continue = 5,
}

public enum AreaType
{
    SelfArea = 1,
    TargetArea = 2,
}

/// <summary>
/// Marked serializable so Unity can save and show these fields when the struct is a field of a
/// serialized object. As a struct it is copied on assignment: changing a copy's fields leaves the
/// original alone, though both copies refer to the same Image, Text and GameObject instances.
/// </summary>
[System.Serializable]
public struct ArrowPart
{
    public UnityEngine.UI.Image rotateImage;
    public GameObject arrowHeadObj;
    public UnityEngine.UI.Text nameText;
    public GameObject Head_Root_Obj;
    public UnityEngine.UI.Image HeadIcon_Image;
    public UnityEngine.UI.Image Circle_Image;
}

/// <summary>
/// No member sets a value, so each takes its position from zero: ATK_SKILL_ID_2001 is 0,
/// MAP_CRYSTAL_UP is 17 and LENGTH is 18, the count of members before it. A new entry placed before
/// LENGTH raises LENGTH by one, while one placed after it falls outside that count.
/// </summary>
public enum AttackPoolType
{
    // 第一技能
    ATK_SKILL_ID_2001,
    // 第二技能
    ATK_SKILL_ID_1001,
    // 第三技能
    ATK_SKILL_ID_6002,
    // 第四技能
    ATK_SKILL_ID_6003,
    // 第五技能
    ATK_SKILL_ID_4002,
    // 第六技能
    ATK_SKILL_ID_3003,
    // 异技能
    ATK_SKILL_ID_4004,
    // 普攻
    ATK_SKILL_ID_6006,
    // 火箭
    ATK_SKILL_ID_7001,
    // 火球
    ATK_SKILL_ID_2101,
    // 夹子
    ATK_SKILL_ID_6105,
    // 鸟击
    ATK_SKILL_ID_6102_1,
    ATK_SKILL_ID_6102_2,
    // 火元素击退
    ATK_SKILL_ID_3104,
    // 伞击
    ATK_SKILL_ID_80007,
    // 陨石
    ATK_SKILL_ID_80001,
    // 雷电惩罚
    SKILL_THUNDER_PUNISH,
    // 地图中立生物-水晶主动攻击
    MAP_CRYSTAL_UP,

    LENGTH,
}

/// <summary>
/// Warlock is pinned to 9 while the others count 0 to 3. Members added after Robot would take 4, 5
/// and so on, and a sixth addition would reach 9 and share Warlock's value, which C# allows without
/// error.
/// </summary>
public enum BattleType
{
    Guild = 0,
    Rank,
    CustomRoom,
    Robot,
    Warlock = 9,
}
public enum BoxQuality
{
    Normal,
    Good,
    Best
}
/// <summary>
/// Implicitly numbered 0 through 55, from UIRefreshButton to UIRefreshSetRedTogShare, so inserting
/// a member in the middle shifts every value after it.
/// </summary>
public enum BroadCastType
{
    UIRefreshButton,
    RefreshPlayerMoney,
    UIRefreshPlayerInfo,
    UIRefreshBattleResult,
    UIRefreshBattleResult2,
    UIRefreshPlayerMainInfo,
    UIRefreshMainDataInfo,
    UIRefreshChatInfo,
    UIRefreshMailInfo,
    UIRefreshMailDetailInfo,
    UIRefreshHeroInfo,
    UIRefreshHeroMatchInfo2,
    UIRefreshItemInfoByItemId,
    UIRefreshSkillInfo,
    UIRefreshTeamFriendInfo,
    UIRefreshTeamItemInfo,
    UIRefreshPlayerNameInfo,
    UIRefreshTransMaskAlpha,
    UIRefreshShopItems,
    UIRefreshCommonCurrency,
    UIRefreshCommonCurrency2,
    UIRefreshCommonCurrency3,
    UIRefreshCommonCurrency4,
    UIRefreshLotteryCurrency,
    UIRefreshCommonHero,
    UIRefreshCommonHeroArms,
    UIRefreshCommonHeroColor,
    UIRefreshShopTime,
    UIRefreshShopData,
    UIRefreshHeroDetailInfo,
    UIRefreshExpressionInfo,
    UIRefreshPrivateChatInfo,
    UIRefreshPrivateFriendInfo,
    UIRefreshRelationsInfo,
    UIRefreshRelationsInfo2,
    UIRefreshShareInfo,
    UIRefreshTaskList, //刷新任务列表
    UIRefreshRuneList, //刷新符文列表
    UIRefreshEvent8Day, //刷新8日活动
    UIRefreshEventLevelReward, //刷新等级激励活动
    UIRefreshBattlePass, //刷新赛季通行证
    UIRefreshWeekTaskDetailList,//刷新周挑战任务列表
    UIRefreshVipTaskList,//刷新Vip任务列表
    UIRefreshSetMainSeasonData,//mainView---赛季包
    UIRefreshSetMainBookKeyData,//mainView---直接满级特典
    UIRefreshSetMainTaskData,//mainView---任务
    UIRefreshSetMainDayGiftData,//mainView---钻石好礼
    UIRefreshSetMainHeroModelData,//mainView---英雄模型
    UIRefreshSetRedTogRelation,//mainView---红点提示---好友
    UIRefreshSetRedTogChat,//mainView---红点提示---聊天
    UIRefreshSetRedTogSignIn,//mainView---红点提示---签到
    UIRefreshSetRedTogEvent,//mainView---红点提示---活动
    UIRefreshSetRedTogMail,//mainView---红点提示---邮件
    UIRefreshSetRedTogNotice,//mainView---红点提示---公告
    UIRefreshSetRedTogQuest,//mainView---红点提示---问卷
    UIRefreshSetRedTogShare,//mainView---红点提示---分享
}
public enum BuffShopItemType
{
    GoldBuff = 1,
    ExpBuff,
    NameCardCount,
    HornCount
}
/// <summary>
/// Values run from BEAN_1 at 0 to EXPAdd at 7, so LENGTH equals 8, the number of entries before it.
/// </summary>
public enum BuildingPoolType
{
    BEAN_1,
    BEAN_2,
    BEAN_3,
    BEAN_4_RedCrystal,
    BEAN_5_PassiveSK,
    BEAN_6_CrystalKey,
    BEAN_7_BossBall,
    EXPAdd,

    LENGTH,
}
/// <summary>
/// Delegates with the same name but a different number of generic parameters are separate types, so
/// Callback&lt;int&gt; and Callback&lt;int, string&gt; cannot be assigned to each other.
/// </summary>
public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, W>(T arg1, U arg2, W arg3);
public enum ChannelName
{
    NONE,
    TapTap,
    HaoYouKuaiBao,
    /// <summary>
    /// The leading underscore is needed because a C# identifier cannot start with a digit.
    /// </summary>
    _4399,
}
public enum CharacterType
{
    Player,
    Boss,
    DeadMan,
}
/// <summary>
/// No member is 0, so an unset CoinType matches neither Gold nor Diamond.
/// </summary>
public enum CoinType
{
    Gold = 1,
    Diamond = 2,
}
/// <summary>
/// None of these is set by hand, so values follow declaration order: Fixed is 0 and
/// TargetMaxHpPercent is 9.
/// </summary>
public enum DamageType
{
    Fixed,
    SelfHpPercent,
    TargetHpPercent,
    SelfLostHp,
    TargetLostHp,
    SelfLostHpPercent,
    TargetLostHpPercent,
    AdditionalDamage,
    SelfMaxHpPercent,
    TargetMaxHpPercent
}
public enum DebugColor
{
    Null,
    Red,
    White,
    Blue,
    Green,
    Yellow,
    Cyan,
    Gray,
    Purple,
    Custom_PurplePlus,
    Orange
}
/// <summary>
/// None is 0, so an unset ElementType reads as None.
/// </summary>
public enum ElementType
{
    None = 0,
    Fire = 1,
    Ice = 2,
    Lightning = 3,
    Light = 4,
    Dark = 5,
    Green = 6,
}
/// <summary>
/// Each message is pinned from 100 to 131, so the range does not overlap ModeMsg, which starts at
/// 401.
/// </summary>
public enum FightMsg
{
    BeAttackState = 100,
    SearchEnemy = 101,
    UseSkill = 102,
    HitBroadcast = 103,
    BroadTrigger = 104,
    CreateFx = 105,
    SkillFinish = 106,
    RefreshFlyDis = 107,
    ActivePointer = 108,//开启指针
    MovePointer = 109,//移动指针
    UseSkillTest = 110,
    CheckPassive = 111,
    UsePassiveSkill = 112,
    RefreshCd = 113,
    CancelPassive = 114,
    CancelPassiveByBuffType = 115,
    StopSkill = 116,
    Jump = 117,
    UseSkillNoCondition = 118,
    SyncTestSkill = 119,
    CreateSpeedDownArea = 120,//创建2104减速区域
    UpdatePointer = 121,
    LevelUp = 122,
    UseMoveSkill = 123,
    AddScoreToPlayer = 124,
    UseChargeSkill = 125,
    TestChangeWpon = 126,//测试换武器
    StartExit = 127,
    SkillLaunch = 128,
    HitSet = 129,
    DisableHit = 130,
    ResetPosition2Begin = 131,
}

/// <summary>
/// OneShot through Division share AreaPerfType's numbers 1 to 4, but value 5 is Dart here and
/// Continue there. An int cast between the two enums keeps the first four names and turns Continue
/// into Dart.
/// </summary>
public enum FlyPerformanceType
{
    /// <summary> 一次性 </summary>
    OneShot = 1,
    /// <summary> 多次任何位置 </summary>
    MultiShot = 2,
    /// <summary> 连锁并指向目标 </summary>
    Chain = 3,
    /// <summary> 分裂并指向目标 </summary>
    Division = 4,
    /// <summary> 飞镖类 </summary>
    Dart = 5,
}

public enum FlyState
{
    Normal = 0,
    GotoTarget = 1,
    ReturnToPC = 2,
    TraceTarget = 3,
    Waitting = 4,
    Stop = 5,
}

/// <summary>
/// Line is pinned to 1 and the rest count up from it, ending with ReflectLine at 8.
/// </summary>
public enum FlyType
{
    Line = 1,
    Curve,
    Follow,
    Multiple,
    Around,
    CurveFollow,
    SLine,
    ReflectLine,
}

public enum FunctionType
{
    Damage = 1,
    Function,
}
/// <summary>
/// Unlike System.Func, the return type is the first type parameter, so Function&lt;int, string&gt;
/// takes a string and returns an int.
/// </summary>
public delegate T Function<T>();
public delegate T Function<T, U>(U arg1);
public delegate T Function<T, U, W>(U arg1, W arg2);

public enum GameCenterID
{
    PlayerRank = 0,
    Magic_Diamond ,
    Magic_Gold ,
}

/// <summary>
/// Random is 0, so an unset GameMapName reads as Random, and the room entries follow as 1 to 8 in
/// declaration order.
/// </summary>
public enum GameMapName
{
    Random = 0,
    PunBasics_Room_5,
    PunBasics_Room_6,
    PunBasics_Room_TeamRank,
    PunBasics_Room_10001,
    PunBasics_Room_20001,
    PunBasics_Room_SoloRank,
    PunBasics_Room_Training,
    PunBasics_Room_Guide,
};
/// <summary>
/// Counts up from None at 0, so JustWaiting is 1, PrepareData is 3 and InGame is 5; the comments
/// between members do not affect the numbering.
/// </summary>
public enum GameRoomState
{
    None = 0,
    //轮询房间
    JustWaiting,
    //轮询人数
    WaitingPlayer,
    PrepareData,
    //进入房间
    EnterGame,
    InGame,
}
public enum GameSceneIndex
{
    Scene_Ui = 0
}

/// <summary>
/// Implicitly numbered from HIT_EFFECT_NONE at 0, and blank lines do not affect the count.
/// HERO_DEATH is 24, SKILL_ID_6001 after the blank line is 25, SKILL_ID_6007 is 57, and LENGTH is
/// 64, the count of entries before it.
/// </summary>
public enum HitPoolType
{
    HIT_EFFECT_NONE,
    SKILL_ID_2001,
    SKILL_ID_1001,
    SKILL_ID_1005,
    SKILL_ID_0009,//法拉利
    SKILL_ID_0011,
    SKILL_ID_1002,//爆炸
    SKILL_ID_2003,
    SKILL_ID_6002,//震荡
    SKILL_ID_4005,//GPS
    SKILL_ID_4007,//小火箭
    SKILL_ID_4004,//空气准
    SKILL_ID_3002,//飞月打击
    SKILL_ID_4003_1,//冲刺
    SKILL_ID_4003_2,
    SKILL_ID_4003_3,
    SKILL_ID_3005,//符文回响
    SKILL_ID_2104,//南极风暴
    SKILL_ID_1003,//召唤奥丁
    SKILL_ID_6010,//岩浆风暴
    SKILL_ID_4002,//操控
    SKILL_ID_6004,//神圣洗礼
    SKILL_ID_6009,//遁地
    SKILL_ID_6008,//禁练符文
    HERO_DEATH,

    SKILL_ID_6001,//能量护盾
    SKILL_ID_2008,//穿通集气
    HERO_DECELERATION,
    HERO_SILENT,
    SKILL_SHOVE_EFFECT,
    SKILL_ID_7001,
    SKILL_ID_3101,
    SKILL_ID_7004,
    SKILL_ID_3103,//1.11
    SKILL_ID_9007,
    SKILL_ID_6106,//1.12
    SKILL_ID_6107,
    SKILL_ID_2102,//1.13
    SKILL_ID_6108,
    SKILL_ID_7005,//1.14
    SKILL_ID_80009_Hit1,
    SKILL_ID_80009_Hit2,
    SKILL_ID_80003,
    SKILL_ID_80008,
    SKILL_ID_80006,
    CaptureTowerLight,
    SKILL_ID_7002,
    SKILL_ID_9001,
    Chronosphere,

    SKILL_ID_1101,
    SKILL_ID_6108_1,
    SKILL_ID_80004_Speed,
    SKILL_ID_80004_Blood,
    SKILL_ID_80004_Attack,
    SKILL_ID_80005,
    SKILL_BurningEffect,
    SKILL_ID_2101,
    SKILL_ID_6007,

    SKILL_ID_4101,//2.11
    SKILL_ID_6104,
    SKILL_ID_6004_Hit1,
    SKILL_ID_2103,
    Skill_SuperMan_Cast,
    SKILL_ID_7003,
    LENGTH,
}

public interface IComponent
{
    void OnUpdate();

    void Clear();
}
public interface IJoyStickMove
{
    void JoyStickMoveStart();
    void JoyStickMoveEnd(bool empty);
    void JoyStickControlMove(Vector2 direction);
    void SmartMove(Vector3 lookAtV3);
}
public interface IMove
{
    void Move(Vector3 NextPoint, float stopDis, Callback MoveFinish);
}

public interface IParseRune
{
    SkillMain GetSkillMain(string ownerId, RuneSkillData runeSkillData);
}

/// <summary>
/// IPlayer extends ITransform, so an implementer must supply both Id and the get_transform
/// property.
/// </summary>
public interface IPlayer : ITransform
{
    int Id { get; }
}
public interface IPlayerManager
{
    IPlayer Get(int id);
    void AddPlayer();
}
public interface ISkill
{
    string SubSkillId { get; }
    void Init(string mainSkillId, string subSkillId, string configStr);
    void StartLogic(string atkerId);
    void SetSkillTarget(SkillTarget skillTarget);

    void CalculateDamage();
}

public interface ISkillBody
{
    bool IsInit { get; }
    string MainSkillId { get; }
    List<SubSkillBase> SkillList { get; }
    void UseSkill(string atkId, SkillTarget skillTarget, int skillStep);
}
/// <summary>
/// Condition is typed as SkillTriggerConditionBase, a type nested inside SkillTrigger.
/// </summary>
public interface ISkillTrigger
{
    string TriggerId { get; }

    SubSkillBase SubSkill { get; }
    SkillTrigger.SkillTriggerConditionBase Condition { get; }

    void ParseParam(SubSkillBase skillBase, string[] str, int index);
}
public interface ITransform
{
    Transform get_transform { get; }
}

public interface InterFaceWnd
{
    void OnInit(GameObject _wnd);
    void OnOpen();
    void OnClose();
    void OnRefresh();
}
public enum LavaState
{
    Normal,
    Up,
    Down
}
public enum LookAtAxis
{
    X,
    Y,
    Z,
    X_against,
    Y_against,
    Z_against,
}
public enum MapBuff
{
    Attack = 0,
    Speed = 1,
    Hp = 2,
}
/// <summary>
/// Starts at 401 and counts up, so CheckMaster is 402 and GuideGameOver is 412; each member added
/// at the end takes the next number.
/// </summary>
public enum ModeMsg
{
    GameStart = 401,
    CheckMaster,
    PlayerDie,
    DropArea, //塌陷地图的更新<100圈的时候生成一次>
    ShowWarning,
    SendModeState,
    CalculateFightTask,
    CalculateFightTasks,
    CountDownOver,
    GetDisConnectList,
    GameModeStateChange,
    GuideGameOver,
}
public enum MyGameOverReason
{
    SpeedFalseCount,
}
public enum PassiveType
{
    Skill = 0,
    Attack = 1,
    Hp = 2,
    Function = 3
}
public enum PayItemType
{
    Diamond1,
    Diamond2,
    Diamond3,
    Diamond4,
    Diamond5,
    Gift1,
    Gift2,
    Gift3,
}

/// <summary>
/// Values are pinned 0 to 39. Several names also appear in SkillEffectType under different numbers,
/// for example Invisible is 4 here and 7 there, so moving between the two enums needs a name
/// mapping rather than an int cast.
/// </summary>
public enum PlayerState
{
    Normal = 0,
    Invincible = 1,
    Freeze = 2,
    Shoving = 3, //被击退的状态
    Invisible = 4, //隐身状态
    Reflect = 5, //反射状态
    SuperReflect = 6, //超反射状态
    Sprint = 7, //冲撞
    SelfIgnition = 8,
    Silent = 9,
    Jump = 10,
    Haul = 11,
    EffectSelfSpeed = 12,
    EffectSeftDeceleration = 13,
    DamageReduction = 14,
    STOP = 15,
    RecoverHP = 16,
    Athanasy = 17,
    ImmuneDeBuff = 18,
    BeDamageInCrease = 19,
    Vacuum = 20,
    Shield = 21, //护盾
    SkillDamageUp = 22, //技能伤害提升
    SkillDamageAdditionByHealth = 23, //血量加成伤害
    SkillDamageAdditionByDebuff = 24, //debuff加成伤害
    Dot = 25, //持续伤害
    SkillCriticalUp = 26, //技能暴击率提升
    SuckBlood = 27, //吸血
    MaxHealthUp = 28, //生命上限提升
    SkillCdCoolDown = 29, //技能冷却
    ExpSpeedUp = 30, //经验加成
    Honor = 31, //荣耀之巅
    Imprison = 32, //抑制/禁锢
    HideSkin = 33,
    Stun = 34, //眩晕
    ReflectDamage = 35, //反弹伤害
    HaulToPosition = 36, //拉移到指定点
    ReduceHp = 37, //受到的伤害转为回血
    ReduceHpReco = 38,
    Move2 = 39, //不能移动时仍可被拉扯
}


public enum PlayfabUserDataName
{
    LastBattleRoomName,
    LastBattleRoomType,
    LastBattleTime
}
/// <summary>
/// OtherCurrency fills 0, so Gold is 1 and Diamond is 2, the same numbers CoinType gives its Gold
/// and Diamond.
/// </summary>
public enum RewardItemType
{
    OtherCurrency ,
    Gold,
    Diamond,
    Hero,
    Skill,
    Face,
    HeroPiece,
    SkillPiece,
    FacePiece,
    Skin,
    BuffShopItem,
}
/// <summary>
/// Values run NONE 0 through GuideRoom 5 and then jump to 9. Members inserted after GuideRoom would
/// take 6, 7 and 8, and a fourth would reach 9 and share LavaRank's value.
/// </summary>
public enum RoomType
{

    NONE = 0,
    TeamRank = 1,
    SelfRoom,
    SoloRank,
    TrainingRoom,
    GuideRoom,
    LavaRank = 9,
    LavaRankDeadFight = 10,
    LavaGuide = 11,
}
public enum RuneRangeType
{
    Mine = 0,
    TargetRange = 1,
    SelfRange = 2,
    TargetRange_Channel = 3,
    SelfRange_Channel = 4,
}
public enum RuneSkillType
{
    Ball = 1,
    Area = 2,
    Special = 3,
    Appoint = 4,
}
/// <summary>
/// Members are listed out of numeric order, with Performance 5 above Property 4. Enum.GetValues
/// returns them sorted by unsigned value, so Property comes before Performance, and ALL, whose -1
/// is the largest unsigned value, comes last.
/// </summary>
public enum RuneType
{
    ALL = -1,
    Element = 1,
    BuffRune = 2,
    Action = 3,
    Performance = 5,
    Property = 4,
}
public enum SDKCommand
{
    InitWeChatSDK = 0,
    IsWeiChatInstalled,
    RequestLogin,
}
public enum SceneItemEvent
{
    Ready,
    Action
}
/// <summary>
/// Values are set by hand in steps of 100, with no member at 1100 and Robot_001 at 5000. No member
/// is 0, so an unset field matches none of them.
/// </summary>
public enum SceneItemName
{
    FireInTheHole = 100,
    IceInTheHole = 200,
    ThunderAuto = 300,
    Dark = 400,
    Ice = 500,
    ThunderPunish = 600, //雷罚
    FireAuto = 700,
    TreasureBox = 800,
    MapBuff = 900,
    HitBox = 1000,
    Chronosphere = 1200,
    Robot_001 = 5000,
}
public enum SceneItemType
{
    Auto = 0,
    Trigger
}

/// <summary>
/// NONE is 0, so ONE through SIX have numeric values 1 to 6 matching their names, followed by JUMP
/// at 7 and CHARGE at 8.
/// </summary>
public enum SkillAniNumber
{
    NONE,
    ONE,
    TWO,
    THREE,
    FOUR,
    FIVE,
    SIX,
    JUMP,
    CHARGE
}
public enum SkillDamageType
{
    Skill_Bullet,
    Skill_AreaContinueHit,
    Skill_Fanshaped,
    Skill_Once,
    Skill_Bounce,
    Skill_Trace,
    Skill_Range
}
public enum SkillEffectType
{
    None = 0,
    EffectTargetSpeed = 1,
    EffectSelfSpeed = 2, //自身速度改变
    Poison = 3,
    Freeze = 4,
    Invincible = 5,
    Shove = 6,
    Invisible = 7, //隐身
    Reflect = 8, //反弹
    SuperReflect = 9, //超级反弹
    ExchangePosition = 10, //交换位置
    Sprint = 11, //冲撞
    SelfIgnition = 12, //自身灼烧
    Silent = 13, //沉默
    Jump = 14, //飞跃
    Haul = 15, //拉扯
    DamageReduction = 16, //自身伤害减免
    HolyLight = 17, //圣光术
    RemoveBuff = 18, //移除buff
    RemoveDeBuff = 19, //移除debuff
    STOP = 20, //定身
    RecoverHP = 21, //回血
    Athanasy = 22, //免死
    ImmuneDeBuff = 23, //免疫debuff
    BeDamageInCrease = 24, //增加受到的伤害
    GroupDot = 25, //群体持续伤害
    Vacuum = 26, //真空
    Attraction = 27, //吸引
    RefreshCd = 28, //重置技能CD
    RefreshOtherSkillCd = 29, //重置别人的技能CD
    RefreshCurCd = 30, //重置当前CD
    ReUseSkill = 31, //重复使用技能
    SpeedUp = 32, //加速
    BloodRage = 33, //血怒
    Shield = 34, //护盾
    SkillDamageUp = 35, //攻击力提升
    SkillDamageUp_Special = 36, //攻击力提升，包括1003，1201
    RemoveSpecialSkillBuff = 37, //1003，1201的技能，释放攻击技能时需要移除buff
    SkillDamageAdditionalByHealth = 38, //技能伤害加成——更新生命值比例
    SkillDamageAdditionalByDebuff = 39, //技能伤害加成——debuff比例
    SuckBlood = 40, //吸血
    SkillCriticalUp = 41, //暴击率提升
    MaxHealthUp = 42, //生命上限提升
    SkillCdCoolDown = 43, //技能冷却加速
    ExpSpeedUp = 44, //经验加成
    SprintAndAddSpeedArea = 45, //同时冲刺,并且产生加速范围
    Honor = 46, //荣耀之巅
    AddPassive = 47, //为玩家添加被动技能
    HaulToPosition = 48,//拉扯到指定位置
    Imprison = 49, //抑制/禁锢--溯影独有
    Flash = 50, //闪现
    HideSkin = 51, //隐藏皮肤
    Stun = 52, //眩晕
    SuckBloodOnce = 53, //百分之百吸血--保卫萝卜专用
    ReflectDamage = 54, //反弹伤害
    SpeedDown = 55, //减速
    SaveSelfState = 56, //保存自身的状态--如何饰品暂时有效
    WarlockShove = 57, //赏金猎人击退
    BecomeSheep = 58, //变成羊
    LavaDamage = 59//岩浆伤害
}
public enum SkillState
{
    None = 0,
    Ready = 1,
    Execute = 2,
    Finish = 3,
}
/// <summary>
/// Enemy is declared last but set to 0, so default(SkillTargetEnum), and any unset field, reads as
/// Enemy, while Self starts at 1.
/// </summary>
public enum SkillTargetEnum
{
    Self = 1,
    Teammate = 2,
    SeldAndTeammate = 3,
    All = 4,
    Enemy=0
}
/// <summary>
/// Length is pinned to 8, one more than NONE, so it equals the number of members before it.
/// </summary>
public enum SliderBarType
{
    CircleCD = 0,
    Circle = 1,
    BoxCD = 2,
    Box = 3,
    Button = 4,
    ColorfulOpen = 5,
    HP = 6,
    NONE = 7,
    Length = 8
}

public enum SpecialRuneType
{
    Jump = 1,
    Sprint = 2,
    Control = 3,
    Shield = 4,
    Landmine = 5,
    MutipleShot = 6,
}
/// <summary>
/// Values 2 and 4 are skipped, so casting those ints gives a TaskType that matches no member.
/// </summary>
public enum TaskType
{
    None = 0,
    /// <summary>
    /// 累计击杀
    /// </summary>
    KillTotal = 1,
    /// <summary>
    /// 累计助攻
    /// </summary>
    AssistToTal = 3,
    /// <summary>
    /// 单局最高积分
    /// </summary>
    ScoreOneGame = 5,
    /// <summary>
    /// 单局释放技能
    /// </summary>
    UseRuneSkillOneGame = 6,
    /// <summary>
    /// 积分赛－验证是否得分WinnerWinner chicken dinner-吃鸡大餐
    /// </summary>
    RankWinner = 7,
    /// <summary>
    /// 累计比赛
    /// </summary>
    Match = 8,
    /// <summary>
    /// 单局符文吸取
    /// </summary>
    GetSkillsOneGame = 9,
    /// <summary>
    /// 单局抓钩
    /// </summary>
    UseHookOneGame = 10,
    /// <summary>
    /// 单局死亡
    /// </summary>
    DeadOneGame = 11,
    /// <summary>
    /// 累计道具获取
    /// </summary>
    GetItemTotal = 12,
    /// <summary>
    /// 累计合成符文带
    /// </summary>
    CombineRuneSkillTotal = 13,
}
/// <summary>
/// Only ERR_OK at 0 is named, so any other code cast to this type matches no member.
/// </summary>
public enum WeChatErrCode
{
    ERR_OK = 0,
}
