/*
 * Runs the local player's battle HUD. Awake records the static instance and insets the UI on very
 * wide screens. Init then hooks the movement joystick to the PlayerCtrl and to one
 * SkillEventComponent, wires the skill-cancel zone, and sets up quick-chat buttons except in the
 * three lava room types. Cooldown changes arrive through the local player's Notify channel and are
 * applied to allSkillButtonJoystick, the same list the silence and reset methods walk. Quick chat
 * sends a "team|name|icon|text" string over RPC, and AddChatMsg parses that format into at most
 * two pooled, tweened chat bubbles for the local team.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Photon.Pun;
using DG.Tweening;
using IO.Operations;

public class PlayerButtonEventReg : MonoBehaviour
{
    /// <summary>
    /// Skill button entries that RefreshUICd, ResetAllSkillCDTime and both silence methods iterate;
    /// InitSkillButtonByRune destroys their GameObjects and clears the list before rebuilding.
    /// </summary>
    [HideInInspector] public List<SkillJsComponent > allSkillButtonJoystick = new List<SkillJsComponent >();
    private int _mySkillCount;    
    /// <summary>
    /// Counts the SkillEventComponents created by the last InitSkillButtonByRune call; it is reset
    /// to 0 at the start of each call.
    /// </summary>
    private int SkillButtonPosIndex = 0;
    /// <summary>
    /// Assigned in Awake, so other code can only rely on it once this component has woken.
    /// </summary>
    public static PlayerButtonEventReg instance;
    public Transform SkillRoot;
    public GameObject UIObj;
    /// <summary>
    /// 警告
    /// </summary>
    public GameObject WarningPanel;
    public Text txtWarningContent_Language;
    public float WarningTime = 3;

    public NORRIVIK_JoyStick playerMoveJS;

    [Tooltip("方向射击技能预制件")]
    public GameObject DirectionAimSkillJsPrefab;
    [Tooltip("圆形范围技能预制件")]
    public GameObject CircleAimSkillJsPrefab;
    public GameObject MoveSkillPrefab;
    
    public GameObject SkillOccupation;
    public Transform[] allSkillPos_T;
    /// <summary>
    /// Static, so it holds the PlayerCtrl from the last Init call across every user of this class,
    /// and the silence methods compare it against PlayerCtrl.LocalPlayerInstance.
    /// </summary>
    public static PlayerCtrl myPlayerCtrl;

    public Transform skillCancel_T;
    /// <summary>
    /// True while the pointer is inside skillCancel_T, as set by the PointerEnter and PointerExit
    /// handlers added in Init.
    /// </summary>
    [HideInInspector] public bool inSkillCancel;
    [HideInInspector] public bool inSilence;
    /// <summary>
    /// Optional listener told about every change of inSkillCancel; the handlers skip it while it is
    /// null.
    /// </summary>
    Action<bool> setSkillCancel;
    void Awake()
    {
        instance = this;
        OnSelfAdaption();
    }

    /// <summary>
    /// When the canvas is wider than 2:1, UIObj gets equal left and right insets so that the area
    /// left over is exactly twice the canvas height wide. For example, a 2400x1000 canvas has a
    /// ratio of 2.4, so the doubled height is 2000, the offset is (2400 - 2000) / 2 = 200, and
    /// UIObj keeps a 2000-wide region in the middle. At 2:1 or narrower nothing is changed.
    /// </summary>
    void OnSelfAdaption()
    {
        // The canvas size is read from UIObj's parent, so UIObj must sit directly under the canvas
        // RectTransform.
        RectTransform canvasRT = UIObj.transform.parent.gameObject.GetComponent<RectTransform>();
        DebugGame.Log("Canvas:" + canvasRT.sizeDelta.x + " , UI_Offline right: " + canvasRT.sizeDelta.y, DebugColor.Blue);
        float canvase_width = canvasRT.sizeDelta.x;
        float canvase_height = canvasRT.sizeDelta.y;
        float canvase_whScale = canvase_width / canvase_height;

        if (canvase_whScale > 2)
        {
            RectTransform UI_RT = UIObj.GetComponent<RectTransform>();
            DebugGame.Log("UI_Offline left:" + UI_RT.offsetMin.x + " , UI_Offline right: " + UI_RT.offsetMax.x, DebugColor.Null);

            canvase_height = canvase_height * 2;

            float uiOffset = (canvase_width - canvase_height) / 2;
            UI_RT.offsetMin = new Vector2(uiOffset, 0);
            UI_RT.offsetMax = new Vector2(-uiOffset, 0);
            DebugGame.Log("UI_Offline new left:" + UI_RT.offsetMin.x + " , UI_Offline new right: " + UI_RT.offsetMax.x, DebugColor.Null);
        }
    }


    /// <summary>
    /// Length in seconds of the face-button cooldown shown by FaceBtnCD; it is also the divisor for
    /// the fill fraction.
    /// </summary>
    public int ChatCD_Time = 3;
    public List<GameObject> all_ChatBtnList = new List<GameObject>();

    public List<Transform> chatShowPosList = new List<Transform>();
    /// <summary>
    /// Chat bubbles in display order, oldest first, holding at most two. An item can stay queued
    /// after its fade has recycled it, which is why AddChatMsg checks activeSelf.
    /// </summary>
    private Queue<GameObject> chatItemList = new Queue<GameObject>();
    /// <summary>
    /// Inactive bubbles kept for reuse by GetOneChatItem instead of being instantiated again.
    /// </summary>
    private Queue<GameObject> chatItemPool = new Queue<GameObject>();
    public const string Method_OpenChatPanel = "OpenChatPanel";


    /// <summary>
    /// Must run after the local player exists, because it dereferences
    /// PlayerCtrl.LocalPlayerInstance right away. It takes on playerCtrl's active skills and
    /// rebuilds the joystick hooks from scratch, so calling it again replaces the earlier wiring
    /// rather than stacking it.
    /// </summary>
    public void Init(PlayerCtrl playerCtrl)
    {
        if (GameDataManager.GuideLevel < 2)
        {
            CommonFunction.SetObjActive(PassivePanel.Root, false);
        }
        myPlayerCtrl = playerCtrl;

        // Releasing before adding keeps repeated Init calls from registering RefreshUICd twice,
        // which would apply each cooldown change twice.
        PlayerCtrl.LocalPlayerInstance.Notify.release((ushort)(FightMsg.RefreshCd), new Callback<string, float>(RefreshUICd));
        PlayerCtrl.LocalPlayerInstance.Notify.add((ushort)(FightMsg.RefreshCd), new Callback<string, float>(RefreshUICd));


        //“移动”的操纵杆(带方向)
        playerMoveJS.onMoveStart = null;
        playerMoveJS.onTouchEnd = null;
        playerMoveJS.onMove = null;
        playerMoveJS.onTouchStart = null;
        playerMoveJS.OnUpdate = null;
        playerMoveJS.onMoveStart += myPlayerCtrl.JoyStickMoveStart;
        playerMoveJS.onTouchEnd += myPlayerCtrl.JoyStickMoveEnd;
        playerMoveJS.onMove += myPlayerCtrl.JoyStickControlMove;
        playerMoveJS._isUnityAxis = true;

        //初始化技能按钮
        InitSkillButtonByRune((playerCtrl.SkillComponent as SkillComponent_Normal).ActiveSkills.ToArray());
        //初始化技能取消
        EventTrigger.Entry entryEnter = new EventTrigger.Entry();
        entryEnter.eventID = EventTriggerType.PointerEnter;
        entryEnter.callback.AddListener(SkillCancelPointEnter);
        // The entries are appended to the EventTrigger already on skillCancel_T. Each further Init
        // call adds another pair of handlers.
        skillCancel_T.GetComponent<EventTrigger>().triggers.Add(entryEnter);
        EventTrigger.Entry entryExit = new EventTrigger.Entry();
        entryExit.eventID = EventTriggerType.PointerExit;
        entryExit.callback.AddListener(SkillCancelPointExit);
        skillCancel_T.GetComponent<EventTrigger>().triggers.Add(entryExit);
        skillCancel_T.gameObject.SetActive(false);

        //初始化被动技能
        PassivePanel.Init(myPlayerCtrl);
        #region 表情相关
        CommonFunction.SetObjActive(Btn_OpenFace, false);
        CommonFunction.SetButtonClick(Btn_OpenFace, ClickEventOpenFace);
        #endregion  

        #region 聊天信息 快捷聊天相关
        // In LavaRank, LavaRankDeadFight and LavaGuide rooms no chat handlers are wired at all and
        // the open-chat button is hidden.
        if (GameDataManager.RoomType != RoomType.LavaRank
            && GameDataManager.RoomType != RoomType.LavaRankDeadFight
            && GameDataManager.RoomType != RoomType.LavaGuide)
        {
            CommonFunction.SetButtonClick(Btn_OpenChat, ClickEventOpenChat);
            for (int i = 0; i < all_ChatBtnList.Count; i++)
            {
                GameObject goChat = all_ChatBtnList[i];
                // Each preset button sends its own child Text as the message, closes or toggles
                // Panel_Chat, and starts the shared FastChat_ItemCD. The panel toggle and the
                // cooldown run even when the RPC is skipped because the hero or the text was not
                // found.
                CommonFunction.SetButtonClick(goChat, obj =>
                {
                    RefHero refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                    if (refHero == null)
                    {
                        refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                    }

                    Text goChatContentText = goChat.GetComponentInChildren<Text>();
                    if (refHero != null && goChatContentText != null && PlayerCtrl.LocalPlayerInstance != null)
                    {
                        // Wire format is "TeamID|NickName|heroIcon|text", which AddChatMsg splits
                        // back on '|'. A '|' inside the text would spill into a fifth field that
                        // AddChatMsg ignores.
                        string chatContent = PlayerCtrl.LocalPlayerInstance.ppData.TeamID.ToString() + "|"
                            + PlayerCtrl.LocalPlayerInstance.ppData.NickName + "|" + refHero.heroIcon + "|" + goChatContentText.text;
                        PlayerCtrl.LocalPlayerInstance.photonView.RPC("RPC_FaceShow", RpcTarget.All, (int)ExpressionType.Chat, chatContent);
                    }
                    CommonFunction.SetObjActive(Panel_Chat, !Panel_Chat.activeSelf);
                    FastChat_ItemCD.BeginCD();
                });
            }
            // The attack, defense and gather shortcuts reuse the texts of all_ChatBtnList entries
            // 4, 0 and 2. The list therefore needs at least five entries, and each shortcut has
            // its own cooldown.
            CommonFunction.SetButtonClick(FastChat_Attack_Btn, obj =>
            {
                RefHero refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                if (refHero == null)
                {
                    refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                }

                Text goChatContentText = all_ChatBtnList[4].GetComponentInChildren<Text>();
                if (refHero != null && goChatContentText != null && PlayerCtrl.LocalPlayerInstance != null)
                {
                    string chatContent = PlayerCtrl.LocalPlayerInstance.ppData.TeamID.ToString() + "|"
                            + PlayerCtrl.LocalPlayerInstance.ppData.NickName + "|" + refHero.heroIcon + "|" + goChatContentText.text;
                    PlayerCtrl.LocalPlayerInstance.photonView.RPC("RPC_FaceShow", RpcTarget.All, (int)ExpressionType.Chat, chatContent);
                }
                FastChat_Attack_ItemCD.BeginCD();
            });
            CommonFunction.SetButtonClick(FastChat_Defense_Btn, obj =>
            {
                RefHero refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                if (refHero == null)
                {
                    refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                }

                Text goChatContentText = all_ChatBtnList[0].GetComponentInChildren<Text>();
                if (refHero != null && goChatContentText != null && PlayerCtrl.LocalPlayerInstance != null)
                {
                    string chatContent = PlayerCtrl.LocalPlayerInstance.ppData.TeamID.ToString() + "|"
                            + PlayerCtrl.LocalPlayerInstance.ppData.NickName + "|" + refHero.heroIcon + "|" + goChatContentText.text;
                    PlayerCtrl.LocalPlayerInstance.photonView.RPC("RPC_FaceShow", RpcTarget.All, (int)ExpressionType.Chat, chatContent);
                }
                FastChat_Defense_ItemCD.BeginCD();
            });
            CommonFunction.SetButtonClick(FastChat_Gather_Btn, obj =>
            {
                RefHero refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                if (refHero == null)
                {
                    refHero = RefHeroList.Instance.GetRefHeroByHeroId(PlayerCtrl.LocalPlayerInstance.ppData.HeroID);
                }

                Text goChatContentText = all_ChatBtnList[2].GetComponentInChildren<Text>();
                if (refHero != null && goChatContentText != null && PlayerCtrl.LocalPlayerInstance != null)
                {
                    string chatContent = PlayerCtrl.LocalPlayerInstance.ppData.TeamID.ToString() + "|"
                            + PlayerCtrl.LocalPlayerInstance.ppData.NickName + "|" + refHero.heroIcon + "|" + goChatContentText.text;
                    PlayerCtrl.LocalPlayerInstance.photonView.RPC("RPC_FaceShow", RpcTarget.All, (int)ExpressionType.Chat, chatContent);
                }
                FastChat_Gather_ItemCD.BeginCD();
            });
        }
        else
        {
            CommonFunction.SetObjActive(Btn_OpenChat, false);
        }

        #endregion
    }

    #region skillButton相关功能
    /// <summary>
    /// Applies a cooldown change from the Notify channel. "all" targets every button, "cur" only
    /// the button whose rune skill id equals the player's CurUseSkillId, and "other" every button
    /// with a rune skill except that one. Buttons without a skillClock are skipped, and any other
    /// key changes nothing.
    /// </summary>
    private void RefreshUICd(string str, float increaseCd)
    {
        int count = allSkillButtonJoystick.Count;
        if (str.Equals("all"))
        {
            for (int i = 0; i < count; i++)
            {
                if (allSkillButtonJoystick[i].skillClock != null)
                    allSkillButtonJoystick[i].skillClock.DecreaseCDTime(increaseCd);
            }
        }
        if (str.Equals("cur"))
        {
            for (int i = 0; i < count; i++)
            {
                SkillJsComponent skillJsCpt = allSkillButtonJoystick[i];
                if (skillJsCpt.skillEventComponent.RuneSkill != null &&
                    skillJsCpt.skillEventComponent.RuneSkill.RuneskillData.SkillId == (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).CurUseSkillId)
                {
                    if (allSkillButtonJoystick[i].skillClock != null)
                        allSkillButtonJoystick[i].skillClock.DecreaseCDTime(increaseCd);
                }
            }
        }
        if (str.Equals("other"))
        {
            for (int i = 0; i < count; i++)
            {
                SkillJsComponent skillJsCpt = allSkillButtonJoystick[i];
                if (skillJsCpt.skillEventComponent.RuneSkill != null &&
                    skillJsCpt.skillEventComponent.RuneSkill.RuneskillData.SkillId != (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).CurUseSkillId)
                {
                    if (allSkillButtonJoystick[i].skillClock != null)
                        allSkillButtonJoystick[i].skillClock.DecreaseCDTime(increaseCd);
                }
            }
        }
    }

    /// <summary>
    /// Destroys the previous button objects, then builds one SkillEventComponent on the player
    /// object and subscribes it to the movement joystick. The loop reads only skills[0], so an
    /// empty array throws. An entry without RuneskillData creates nothing and leaves
    /// SkillButtonPosIndex at 0.
    /// </summary>
    public void InitSkillButtonByRune(SkillEntity[] skills)
    {
        for (int i = 0; i < allSkillButtonJoystick.Count; i++)
        {
            Destroy(allSkillButtonJoystick[i].gameObject);
        }
        allSkillButtonJoystick.Clear();

        SkillButtonPosIndex = 0;
        int skillCount = skills.Length;
        for (int i = 0; i < 1; i++)
        {
            RuneSkillData runeskillData = skills[i].RuneskillData;
            if (runeskillData != null)
            {
                // AddComponent attaches a new component on every call; the old SkillEventComponent
                // is not removed here, but Init's clearing of the joystick delegates unhooks it.
                SkillEventComponent skillEventComponent = myPlayerCtrl.gameObject.AddComponent<SkillEventComponent>();
                skillEventComponent.RuneSkill = skills[i];
                skillEventComponent.joyStick = playerMoveJS;

                playerMoveJS.onTouchStart += skillEventComponent.TouchStartDirectionAimByRune;
                playerMoveJS.onMove += skillEventComponent.InDirectionAimByRune;
                playerMoveJS.onTouchEnd += skillEventComponent.TouchEndDirectionAimByRune;
                playerMoveJS.OnUpdate += skillEventComponent.OnUpdate;

                SkillButtonPosIndex++;
            }
        }
    }

    /// <summary>
    /// Pointer enter and exit keep inSkillCancel in step with the cancel zone and forward each
    /// change to setSkillCancel if it is set.
    /// </summary>
    void SkillCancelPointEnter(BaseEventData t)
    {
        inSkillCancel = true;
        if (setSkillCancel != null)
            setSkillCancel.Invoke(inSkillCancel);
    }
    void SkillCancelPointExit(BaseEventData t)
    {
        inSkillCancel = false;
        if (setSkillCancel != null)
            setSkillCancel.Invoke(inSkillCancel);
    }

    /// <summary>
    /// Restarts the clock of every button whose skillInfo is present and whose skillId differs from
    /// 6006; other entries keep their current cooldown.
    /// </summary>
    public void ResetAllSkillCDTime()
    {
        for (int i = 0; i < allSkillButtonJoystick.Count; i++)
        {
            if (allSkillButtonJoystick[i].skillEventComponent.skillInfo != null
                && allSkillButtonJoystick[i].skillEventComponent.skillInfo.skillId != 6006)
            {
                allSkillButtonJoystick[i].skillClock.ReSetClick();
            }
        }
    }

    /// <summary>
    /// 沉默所有技能
    /// </summary>
    /// <param name="isSilence"></param>
    /// <param name="ignoreSkillID">需要忽略的普通技能ID</param>
    public void SilenceAllSkill(bool isSilence, int ignoreSkillID = 0)
    {
        inSilence = isSilence;
        // Silence only changes the buttons when myPlayerCtrl is the local player. inSilence is
        // updated in either case.
        if (myPlayerCtrl.OwnerID == PlayerCtrl.LocalPlayerInstance.OwnerID)
        {
            for (int i = 0; i < allSkillButtonJoystick.Count; i++)
            {
                // The button whose skillInfo.skillId matches ignoreSkillID keeps its state. With
                // the default of 0, any skill whose id is 0 is skipped as well.
                if (allSkillButtonJoystick[i].skillEventComponent.skillInfo != null
                    && allSkillButtonJoystick[i].skillEventComponent.skillInfo.skillId == ignoreSkillID)
                {
                    continue;
                }

                if (allSkillButtonJoystick[i].slienceShow_Trans != null)
                {
                    allSkillButtonJoystick[i].slienceShow_Trans.gameObject.SetActive(isSilence);
                }

                // Buttons that have a joystick are silenced through it. The rest have their Button
                // component disabled instead.
                if (allSkillButtonJoystick[i].Js != null)
                {
                    allSkillButtonJoystick[i].Js.SetSlient(isSilence);
                }
                else
                {
                    allSkillButtonJoystick[i].skillButton.enabled = !isSilence;
                }
            }
        }
    }

    /// <summary>
    /// 沉默所有符文技能
    /// </summary>
    /// <param name="isSilence"></param>
    /// <param name="ignoreSkillID">需要忽略的符文ID</param>
    public void SilenceAllRuneSkill(bool isSilence = false, string ignoreSkillID = "")
    {
        inSilence = isSilence;
        if (myPlayerCtrl.OwnerID == PlayerCtrl.LocalPlayerInstance.OwnerID)
        {
            for (int i = 0; i < allSkillButtonJoystick.Count; i++)
            {
                if (allSkillButtonJoystick[i].skillEventComponent.RuneSkill.RuneskillData != null
                    && allSkillButtonJoystick[i].skillEventComponent.RuneSkill.RuneskillData.SkillId == ignoreSkillID)
                {
                    continue;
                }

                if (allSkillButtonJoystick[i].slienceShow_Trans != null)
                {
                    allSkillButtonJoystick[i].slienceShow_Trans.gameObject.SetActive(isSilence);
                }

                if (allSkillButtonJoystick[i].Js != null)
                {
                    allSkillButtonJoystick[i].Js.SetSlient(isSilence);
                }
                else
                {
                    allSkillButtonJoystick[i].skillButton.enabled = !isSilence;
                }
            }
        }
    }
    #endregion

    #region 表情相关

    public PassiveUI PassivePanel;
    public GameObject Btn_OpenFace;
    public GameObject Panel_Face;
    public GameObject Panel_Face_Sub;
    public GameObject Obj_FaceSubBtn;
    public GameObject FaceCD_Root;
    public Image FaceCD_Image;
    public Text FaceCD_Text;
    public GameObject Btn_OpenChat;
    public GameObject Panel_Chat;
    public GameObject Panel_Chat_Sub;
    public GameObject Obj_ChatSubBtn;
    public SingleItemCD FastChat_ItemCD;
    public SingleItemCD FastChat_Attack_ItemCD;
    public SingleItemCD FastChat_Defense_ItemCD;
    public SingleItemCD FastChat_Gather_ItemCD;
    public GameObject FastChat_Attack_Btn;
    public GameObject FastChat_Defense_Btn;
    public GameObject FastChat_Gather_Btn;

    /// <summary>
    /// Toggles the face panel and closes the chat panel if it is open, so that at most one of the
    /// two stays visible after a click.
    /// </summary>
    public void ClickEventOpenFace(GameObject go)
    {
        CommonFunction.SetObjActive(Panel_Face, !Panel_Face.activeSelf);
        if (Panel_Chat.activeSelf) CommonFunction.SetObjActive(Panel_Chat, !Panel_Chat.activeSelf);
    }
    public void ClickEventOpenChat(GameObject go)
    {
        CommonFunction.SetObjActive(Panel_Chat, !Panel_Chat.activeSelf);
        if (Panel_Face.activeSelf) CommonFunction.SetObjActive(Panel_Face, !Panel_Face.activeSelf);
    }

    public GameObject Panel_ChatShow;
    public GameObject Obj_ChatShowItem;

    /// <summary>
    /// Shows an incoming chat line in the two-slot bubble stack. It drops the line with no local
    /// player, logs and drops it with fewer than four fields, and ignores messages from other
    /// teams. int.Parse throws if the first field is not an integer.
    /// </summary>
    public void AddChatMsg(string msg)
    {
        if (PlayerCtrl.LocalPlayerInstance == null)
        {
            return;
        }

        string[] strs = msg.Split('|');
        if (strs.Length < 4)
        {
            DebugGame.LogError("聊天传送内容有误！");
            return;
        }

        if (int.Parse(strs[0]) != PlayerCtrl.LocalPlayerInstance.ppData.TeamID)
        {
            return;
        }

        //只显示2条记录
        if (chatItemList.Count == 2) //只显示两条
        {
            GameObject delGo = chatItemList.Dequeue();
            bool go1 = delGo.activeSelf;
            if (go1)
            {
                ChatInGameItemMono delGoMon = delGo.GetComponent<ChatInGameItemMono>();
                if (delGoMon.canvasGroup.alpha >= 1)
                {
                    // Kill(false) stops the old tween without running its OnComplete, so the item
                    // is recycled only once, by the new fade.
                    delGoMon.tweener.Kill(false);
                    delGoMon.tweener = DOTween.To(() => delGoMon.canvasGroup.alpha,
                    (x) => delGoMon.canvasGroup.alpha = x, 0, 0.5f)
                        .OnComplete(() =>
                        {
                            RecycleChatItem(delGoMon.gameObject);
                        });
                }

                GameObject nextGo = chatItemList.Peek();
                ChatInGameItemMono mono2 = nextGo.GetComponent<ChatInGameItemMono>();
                mono2.transform.DOLocalMove(chatShowPosList[1].localPosition, 0.5f);
            }
        }

        //此时显示队列中数目可能等于1、0
        if (chatItemList.Count == 1) // 这时播放第一条记录往前移动动画
        {
            GameObject chatGo1 = chatItemList.Peek();
            if (chatGo1.activeSelf)
            {
                ChatInGameItemMono mono1 = chatGo1.GetComponent<ChatInGameItemMono>();
                mono1.transform.DOLocalMove(chatShowPosList[1].localPosition, 0.5f);
            }
            else //第一条已经隐藏即数目=1时，可以进入队列
            {
                chatItemList.Dequeue();
            }
        }


        // The new bubble comes in at half scale from GetOneChatItem and grows to full size in 0.5s
        // with an overshooting ease, placed at slot 0.
        GameObject go = GetOneChatItem();
        ChatInGameItemMono mono = go.GetComponent<ChatInGameItemMono>();
        mono.nameText.text = strs[1];
        CommonFunction.SetIcon(mono.headImage, strs[2]);
        mono.chatContentText.text = strs[3];

        mono.canvasGroup.alpha = 1;
        go.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        mono.transform.localPosition = chatShowPosList[0].localPosition;

        // After mono.showTime seconds the bubble fades out over 0.5s and returns itself to the
        // pool. The item may still be in chatItemList at that point.
        mono.tweener = DOTween.To(() => mono.canvasGroup.alpha,
            (x) => mono.canvasGroup.alpha = x, 0, 0.5f)
            .SetDelay(mono.showTime)
            .OnComplete(() =>
            {
                RecycleChatItem(go);
            });

        chatItemList.Enqueue(go);
    }

    /// <summary>
    /// Reuses a pooled bubble or instantiates Obj_ChatShowItem, then parents it to Panel_ChatShow,
    /// sets it to half scale and activates it. The half scale is the starting point for the grow
    /// tween in AddChatMsg.
    /// </summary>
    private GameObject GetOneChatItem()
    {
        GameObject go = null;
        if (chatItemPool.Count > 0)
        {
            go = chatItemPool.Dequeue();
            go.transform.SetParent(Panel_ChatShow.transform);
            go.transform.localScale = Vector3.one * 0.5f;
            go.SetActive(true);
        }
        else
        {
            go = (GameObject)Instantiate(Obj_ChatShowItem);
            go.transform.SetParent(Panel_ChatShow.transform);
            go.transform.localScale = Vector3.one * 0.5f;
            go.SetActive(true);
        }
        return go;
    }

    /// <summary>
    /// Hides the bubble and returns it to the pool. The caller still has to drop it from
    /// chatItemList.
    /// </summary>
    private void RecycleChatItem(GameObject go)
    {
        go.SetActive(false);
        chatItemPool.Enqueue(go);
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator OpenChatPanel()
    {
        Panel_ChatShow.SetActive(true);
        yield return new WaitForSeconds(3);
        Panel_ChatShow.SetActive(false);
    }
    #region AI表情相关
    /// <summary>
    /// Makes an AI player send a random expression to all clients as type 1 with the icon name.
    /// Random.Range with integers excludes the upper bound, so every index is valid, but an empty
    /// list throws.
    /// </summary>
    public void AI_FaceShow(PlayerCtrl ai_PC)
    {
        List<RefExpression> list = RefExpressionList.Instance.refList;
        int random = UnityEngine.Random.Range(0, list.Count);
        ai_PC.photonView.RPC("RPC_FaceShow", RpcTarget.All, 1, list[random].iconName);
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator FaceBtnCD()
    {
        FaceCD_Root.gameObject.SetActive(true);
        float counter = ChatCD_Time;
        do
        {
            counter -= Time.deltaTime;
            if (counter < 0)
            {
                counter = 0;
            }
            FaceCD_Text.text = counter.ToString("F1");
            FaceCD_Image.fillAmount = counter / (float)ChatCD_Time;
            yield return new WaitForEndOfFrame();
        } while (counter > 0);
        FaceCD_Root.gameObject.SetActive(false);
    }
    #endregion
    #region guide
    public void StartGuide()
    {
        // Runs the guide countdown. It waits 1s, then shows 3, 2 and 1 for a second each, then
        // hides the text, about 4s in total.
        StartCoroutine(IE_GuidePart());
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator IE_GuidePart()
    {
        //enter
        yield return new WaitForSeconds(1);


        MyGameManager.Instance.countDownText.gameObject.SetActive(true);

        for (int i = 3; i > 0; --i)
        {
            MyGameManager.Instance.countDownText.text = i.ToString();
            yield return new WaitForSeconds(1);
        }
        MyGameManager.Instance.countDownText.gameObject.SetActive(false);
    }



    #endregion
    #endregion


    /// <summary>
    /// Type 1 repeats language entry 101002 ten times and type 2 repeats a fixed banner ten times.
    /// Any other type leaves the text empty but still shows the panel. Nothing happens when
    /// MyGameManager.Instance is null.
    /// </summary>
    public void SetWarningPanelText(int textType, float warningTime)
    {
        string warningText = string.Empty;

        switch (textType)
        {
            case 1:
                {
                    string str = RefLanguageList.Instance.GetNewLanguage(101002);
                    warningText = str + "！     " + str + "！     " + str + "！     " + str +
                        "！     " + str + "！     " + str + "！     " + str + "！     " + str +
                        "！     " + str + "！     " + str + "！";
                }
                break;
            case 2:
                {
                    warningText = "BOSS降临！     BOSS降临！     BOSS降临！     BOSS降临！"
                    + "     BOSS降临！     BOSS降临！     BOSS降临！     BOSS降临！     BOSS降临！     BOSS降临！";
                }
                break;
        }

        if (MyGameManager.Instance != null)
        {
            Text warningContentText = WarningPanel.GetComponentInChildren<Text>();
            warningContentText.text = warningText;
            WarningPanel.SetActive(true);
            // The timer takes milliseconds, so warningTime 2.5 becomes 2500; CeilToInt rounds
            // fractions up, so 1.2345 gives 1235. The callback checks MyGameManager.Instance
            // again, because the scene may have changed before it fires.
            TimerSystem.Inst.AddTimer(Mathf.CeilToInt(warningTime * 1000), () =>
            {
                if (MyGameManager.Instance != null)
                {
                    WarningPanel.SetActive(false);
                }
            });
        }
    }


}
