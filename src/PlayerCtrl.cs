/*
 * Runs one networked player or robot character in a Photon room. A startup coroutine loads the
 * player's data from a room property, builds the weapon and skill components and sets InitDown
 * last; the waiting coroutines, SetHurtMaterial and Update's visibility pass check that flag. Each
 * frame Update drives scale, health-bar UI, team and area visibility, gravity and a ping value.
 * Health, exp, score, level, crystals, the score string and ping go to other clients through
 * OnPhotonSerializeView. One-off events arrive as PunRPC methods named by the Method_ constants:
 * damage, death, rebirth, level and star changes, bullet sync and passive skills.
 */
using System;
using DG.Tweening;
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using Beebyte.Obfuscator;
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;

/// <summary>
/// Player controller built on CharacterBaseCtrl; implementing IPunObservable makes Photon call
/// OnPhotonSerializeView for this view's periodic state stream.
/// </summary>
public class PlayerCtrl : CharacterBaseCtrl, IPunObservable
{
    // Local player
    public static PlayerCtrl LocalPlayerInstance = null;
    /// <summary>
    /// Base uniform scale that Update eases the transform toward, before the charge bonus is added.
    /// RefreshLevelInfo and RefreshPPData reset it to 1, while level-ups, rebirth and the
    /// post-death restore in Update set it to ppData.playerScaleRate.
    /// </summary>
    private float _scale;
    public Texture normalTexture = null;
    /// <summary>
    /// Per-instance copy of normalMaterial, created during initialisation, whose _MatCap texture
    /// SetHurtMaterial swaps between the hurt and heal textures below.
    /// </summary>
    private Material _hurtMaterial = null;
    private Material _curMaterial = null;
    /// <summary>
    /// MatCap textures for the flash: Other when a non-local character is hit, Self when the local
    /// player is hit, AddHp when healing with the flash enabled.
    /// </summary>
    public Texture HurtTexture_Other;
    public Texture HurtTexture_Self;
    public Texture HurtTexture_AddHp;
    /// <summary>
    /// normalMaterial is restored when no flash, freeze or sheep buff applies; freezeMaterial is
    /// shown while Freeze is set; InvisibleMaterial draws a character that stays visible but is
    /// marked as hidden by an area or the Invisible state.
    /// </summary>
    public Material normalMaterial;
    public Material freezeMaterial;
    public Material InvisibleMaterial;

    /// <summary>
    /// While true, JoyStickControlMove still translates the character but stops turning the model
    /// toward the stick.
    /// </summary>
    [HideInInspector]
    public bool UsingSkill;

    /// <summary>
    /// Multicast callback for crystal-count changes. AddCrystalNum fires it only on the local
    /// player's instance, and it is set to null when this instance becomes the local player.
    /// </summary>
    System.Action<int> crystalUpdateDelegate;

    public bool InGrass = false;
    public float InLavaTime;
    /// <summary>
    /// Count of damage events from shooter ids shorter than three characters, such as lava or
    /// falling. LavaDamage uses it to ramp lava damage from 6 up to 10.
    /// </summary>
    public ObscuredInt LavaDamageCount;

    //物理重力
    public float Gravity = 10;

    /// <summary>
    /// Scale tween of the emoji face over the nameplate; RPC_FaceShow kills it if it is still
    /// playing before starting a new face.
    /// </summary>
    private Tweener faceTweener;

    [HideInInspector]
    public Vector3 randomV3;

    [HideInInspector]
    public Vector2 walkingAimDirV2 = Vector2.zero;

    /// <summary>
    /// Trigger radius for picking up beans: 1.3 after ResumeCharacter, 2.275 with hero passive
    /// 80002, which is 1.3 × 1.75.
    /// </summary>
    public SphereCollider beanCollector;

    /// <summary>
    /// Live bullets keyed by skill id. The bullet-sync RPCs find an entry by SSP.instanceID and
    /// remove it when the bullet ends.
    /// </summary>
    public Dictionary<int, List<SkillSystem>> bulletDic = new Dictionary<int, List<SkillSystem>>();

    /// <summary>
    /// At most one skill-event component per skill id. InitBaseEventWithID fills it lazily, and
    /// RPC_SkillAction dispatches through it.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, BaseSkillEvent> baseSkillEventDic = new Dictionary<int, BaseSkillEvent>();

    /// <summary>
    /// Recent reflect records per skill id, capped at five entries per list, that CanReflect uses
    /// to reject duplicate reflect requests.
    /// </summary>
    private Dictionary<int, List<ReflectData>> reflectSkillDic = new Dictionary<int, List<ReflectData>>();

    /// <summary>
    /// Keys of the areas the character is inside. Update treats numeric keys as shared hiding areas
    /// and non-numeric keys as areas named for a player, and Delay_Hero_Death clears the list.
    /// </summary>
    [HideInInspector]
    public List<string> AreaNumberList = new List<string>();

    /// <summary>
    /// Level, starting at 1 and raised by one per level-up in EatBean and AddScore. It is streamed
    /// to other clients, and Update mirrors it into ppData.Level whenever it differs from
    /// lastPlayerLevel.
    /// </summary>
    private ObscuredByte playerLevel = 1;
    /// <summary>
    /// Crystal count, clamped to 0..999 by AddCrystalNum and streamed to other clients.
    /// </summary>
    public ObscuredInt playerCrystalNum = 0;

    /// <summary>
    /// Exp toward ppData.playerMaxExp; any overflow is carried into the next level. playerScore
    /// only grows, and OnDeath drops 20% of it as beans.
    /// </summary>
    private ObscuredInt playerExp = 0;
    private ObscuredInt playerScore = 0;

    public ObscuredInt PlayerScore
    {
        get
        {
            return playerScore;
        }
    }

    protected GameObject _castFx = null;
    public GameObject CastFx
    {
        get { return _castFx; }
    }

    private GameObject FullPowerFx;

    /// <summary>
    /// Each state flag is true when its counter in the inherited playerStateNum array is positive.
    /// RPC_RefreshStateUI can replace that array, and RPC_ChangeTargetState can patch single
    /// entries.
    /// </summary>
    public bool IsInvisible
    {
        get { return playerStateNum[(int)PlayerState.Invisible] > 0; }
    }
    public bool IsReflect
    {
        get { return playerStateNum[(int)PlayerState.Reflect] > 0; }
    }
    public bool IsSuperReflect
    {
        get { return playerStateNum[(int)PlayerState.SuperReflect] > 0; }
    }
    public bool IsSilent
    {
        get { return playerStateNum[(int)PlayerState.Silent] > 0; }
    }
    public bool IsSprint
    {
        get { return playerStateNum[(int)PlayerState.Sprint] > 0; }
    }
    public bool IsSelfIgnition
    {
        get { return playerStateNum[(int)PlayerState.SelfIgnition] > 0; }
    }
    public ObscuredByte PlayerLevel
    {
        get { return playerLevel; }
    }

    public GameObject PlayerJoyStickPrefab;
    private Transform JoyStick_T;

    /// <summary>
    /// Charge time counted only once the press exceeds the initial charge by the reload time. With
    /// InitPressTime 0 and PressTime 1.2 the difference is 1.2 ≥ 0.35, giving 0.85; with PressTime
    /// 0.3 it gives 0. ReloadTime is subtracted from PressTime itself, so with InitPressTime 1.5
    /// and PressTime 2.0 the result is 1.65.
    /// </summary>
    public float TrullyPressTime
    {
        get
        {
            return System.Math.Round(PressTime, 2) - InitPressTime >= 0.35f ? PressTime - ReloadTime : 0.0f;
        }
    }

    /// <summary>
    /// Base charge granted by level, set in RPC_RefreshLevel as (level − 1) × 6 / 4 × 0.5: level 1
    /// gives 0, level 3 gives 1.5, level 5 gives 3.0. Update uses it for the scale bonus whenever
    /// TrullyPressTime is zero.
    /// </summary>
    public float InitPressTime = 0.0f;
    /// <summary>
    /// Current charge time, set back to InitPressTime by CastFxFadeout and raised to at least
    /// InitPressTime on a level change.
    /// </summary>
    public float PressTime = 0.0f;
    public const float ReloadTime = 0.35f;
    public const float MaxPressTime = 6f;

    /// <summary>
    /// AimAtTarget_T and CircleAimRoot_T are hidden on rebirth by the owner or by the master for a
    /// robot.
    /// </summary>
    [HideInInspector]
    public Transform AimAtTarget_T;

    public Transform CircleAimRoot_T;
    public Transform CircleAimTarget_T;

    public Transform WeaponTrans;
    public Transform CastTransform;
    /// <summary>
    /// Gets a SearchSystem only on the local human player; it is deactivated for robots and remote
    /// players.
    /// </summary>
    public Transform search_T;

    /// <summary>
    /// Invoked once, then cleared, by Base_ContinueSkillStop. Delay_Hero_Death reaches it through
    /// that method.
    /// </summary>
    [HideInInspector]
    public Action continueSkillBreakOffCallback;

    public GameObject HitBackFx;

    /// <summary>
    /// Created by AI_Init or InitPlayerSkill. PlayerBodyActive reads its Wpon, so it must exist
    /// before the visibility pass in Update runs.
    /// </summary>
    protected WeaponComponent _wponComponent;

    /// <summary>
    /// A non-zero value hides the nameplate at initialisation; RPC_ChangePos resets it to 0 on
    /// rebirth.
    /// </summary>
    [HideInInspector]
    public int AreaNumber;

    private bool _isCreateRandomSkill = false;

    /// <summary>
    /// Three integers joined with '@', streamed to other clients and parsed by Update into
    /// ppData.ScoreArray whenever it differs from lastScoreStr.
    /// </summary>
    [HideInInspector]
    public ObscuredString ppDataScoreStr = string.Empty;
    private string lastScoreStr = string.Empty;

    /// <summary>
    /// Frame counter: the height sample and visibility pass in Update run on every sixth frame.
    /// </summary>
    int updateCountStep = 0;

    /// <summary>
    /// flagTimeList gets one zero per capture flag in Awake.
    /// </summary>
    private string playerFlagTimeValue = string.Empty;
    private List<float> flagTimeList = new List<float>();
    /// <summary>
    /// Last values written to the UI or ppData, so Update only writes again when the live value
    /// changes.
    /// </summary>
    private int lastHP, lastExp, lastScore;
    private byte lastPlayerLevel = 1;
    /// <summary>
    /// Owner's ping plus a rotating offset, clamped to 1..255, and streamed to other clients. The
    /// initial 255 stands until the first update.
    /// </summary>
    private byte playerPing = 255;
    private float pingAdjustTime = 0;
    /// <summary>
    /// Offset added to the ping. It rises by one on every 0.2 s tick and wraps to 0 after exceeding
    /// 5.
    /// </summary>
    private int pingAdjust = 1;
    private float transValue = 1;
    /// <summary>
    /// Pooled effects held for the lifetime of a state so Delay_Hero_Death can destroy them. A null
    /// field means no such effect is active.
    /// </summary>
    private HitPoolTick decelerationEffectPoolTick;
    private AttackPoolTick Skill2101_EffectPoolTick;
    private HitPoolTick silentEffectPoolTick;
    private HitPoolTick newShoveEffectPoolTick;

    /// <summary>
    /// Forces PlayerBodyActive to hide the body. RPC_ChangePos sets it on rebirth; Start,
    /// RPC_SetHealthUIActive(true) and the master switch for robots clear it.
    /// </summary>
    private bool onRebornHide = false;
    /// <summary>
    /// Set once DelayAddOneTeamPlayer has registered this player with RoomDataManager; OnDeath
    /// waits for it before scoring the kill.
    /// </summary>
    bool addPlayerDataDown = false;

    /// <summary>
    /// Estimated seconds during which the Invincible state has been set with no Invincible buff
    /// behind it. Update clears the state after 0.5.
    /// </summary>
    private float stateProtectCounterTime;

    public GameObject ChargeFx;

    [HideInInspector]
    public BaseHeroPassiveSkill baseHeroPassiveSkill;

    /// <summary>
    /// Highest y position sampled every sixth frame, used as the spawn height in RobotDelayReborn.
    /// </summary>
    private float maxY_Value;

    private float UnnaturalTime = 0;
    public static string AddtionalContent;

    /// <summary>
    /// True during a hit flash; HurtShow and SetHurtMaterial's timer clear it after 0.3 s.
    /// </summary>
    bool _beAtk = false;

    /// <summary>
    /// AIConfigId saved by SetAIConfig and restored by ResumeConfigId; 0 means nothing is saved.
    /// </summary>
    private int _oldConfigId;

    /// <summary>
    /// Names used in photonView.RPC and StartCoroutine(string) calls. Each must match the target
    /// method's name exactly, since both look methods up by name.
    /// </summary>
    public const string Method_NewShoveStateAdd = "ShoveNewAdd";
    public const string Method_FaceShow = "FaceShow";
    public const string Method_SwitchMaster = "IE_SwitchMaster";
    public const string Method_RPC_DestroyBullet = "RPC_DestroyBullet";
    public const string Method_RPC_DestroyBullet_WithNoEffect = "RPC_DestroyBullet2";
    public const string Method_RPC_BulletSkillReflect = "RPC_BulletSkillReflect";
    public const string Method_RPC_SkillBounce = "RPC_SkillBounce";
    public const string Method_RPC_AttackTrigger = "RPC_AttackTrigger";
    public const string Method_RPC_SkillAction = "RPC_SkillAction";
    public const string Method_RPC_SetHealthUIActive = "RPC_SetHealthUIActive";
    public const string Method_RPC_RefreshStateUI = "RPC_RefreshStateUI";
    public const string Method_RPC_ChangeTargetState = "RPC_ChangeTargetState";
    public const string Method_RPC_ChangePos = "RPC_ChangePos";
    public const string Method_RPC_ConstraintMove = "RPC_ConstraintMove";
    public const string Method_RPC_CreateBeansOnConnected = "RPC_CreateBeansOnConnected";
    public const string Method_RPC_RefreshLevel = "RPC_RefreshLevel";
    public const string Method_RPC_RefreshStars = "RPC_RefreshStars";
    public const string Method_RPC_DamageCallBack = "RPC_DamageCallBack";
    public const string Method_RPC_SetPassiveSkillIdList = "RPC_SetPassiveSkillIdList";
    public const string Method_RPC_RemovePassiveSkillById = "RPC_RemovePassiveSkillById";
    public const string Method_RPC_SetMaxHealth = "RPC_SetMaxHealth";
    public const string Method_RPC_RemoveSkillID_2101_Buff = "RPC_RemoveSkillID_2101_Buff";
    public const string Method_RPC_HealthChange = "RPC_HealthChange";
    public const string Method_RPC_AddHP = "RPC_AddHP";
    public const string Method_RPC_ShoveNewAdd = "RPC_ShoveNewAdd";
    public const string Method_RPC_FaceShow = "RPC_FaceShow";
    public const string Method_RPC_SuperEvolve = "RPC_SuperEvolve";
    public const string Method_RPC_GetCharacterAni = "RPC_GetCharacterAni";

    #region Game Stats Management

    public int PlayerPing
    {
        get { return playerPing; }
    }

    public WeaponComponent WponComponent
    {
        get
        {
            return _wponComponent;
        }
    }
    private bool isTreat = false;

    /// <summary>
    /// Runs before networked initialisation. Awake links ppData to this controller, resets state
    /// and health, keeps the object across scene loads and registers it with LaunchManager.
    /// </summary>
    private void Awake()
    {
        characterType = CharacterType.Player;
        ppData.BaseCtrl = this;
        ppData.isConnected = true;

        // Makes Normal the only active state. addObjectInSceneLoaded clears the whole array again
        // later.
        RefreshPlayerStateTo(PlayerState.Normal);

        health = maxHealth;
        _curMaterial = normalMaterial;
        moveSpeed = moveSpeedDefault;

        // One timer slot per capture flag configured in LaunchManager.
        for (var i = 0; i < LaunchManager.instance.CaptureFlagCount; i++)
        {
            flagTimeList.Add(0);
        }

        DontDestroyOnLoad(this.gameObject);
        LaunchExtensions_Player.AddPlayerObj(LaunchManager.instance, gameObject);
    }
    /// <summary>
    /// On the master, an object that is not a robot and has no Photon owner is destroyed through
    /// the network. The loop re-checks at the end of each frame until the object is gone.
    /// </summary>
    [SkipRenameAttribute]
    private IEnumerator Start()
    {
        while (!isRobot && photonView.Owner == null && PhotonNetwork.IsMasterClient)
        {
            DebugGame.Log("出现被遗弃的预制体gameObject.name = " + gameObject.name, DebugColor.Custom_PurplePlus);
            PhotonNetwork.Destroy(gameObject);
            yield return new WaitForEndOfFrame();
        }
        onRebornHide = false;
        // Subscribes to scene loads (OnDisable unsubscribes), then starts the long initialisation
        // coroutine.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
        StartCoroutine(addObjectInSceneLoaded());
    }

    /// <summary>
    /// Adds kill points to the score only; exp and level are untouched.
    /// </summary>
    public void Kill_AddScore(int score)
    {
        playerScore += score;
    }

    /// <summary>
    /// Per-frame work. Master-side AI ticks run first, then scale and death handling, cached UI and
    /// ppData updates, a visibility pass every sixth frame, gravity, and finally owner-only ping
    /// and fall-death checks.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // Only the master runs AI, AI movement and skill ticks, and only for living characters
        // while the game mode is in Start.
        if (PhotonNetwork.IsMasterClient && !HasDead && GameModeManager.Instance.GameMode.ModeState1 == GameModeBase.ModeState.Start)
        {
            if (_aiComponent != null)
            {
                _aiComponent.OnUpdate();
            }

            if (_aiMoveComponent != null)
            {
                _aiMoveComponent.OnUpdate();
            }

            if (_skillComponent != null)
            {
                _skillComponent.OnUpdate();
            }
        }
        // A BeAttack fight state falls back to Normal one second after _beAttackTime.
        if (_fightState == AI.AIFightState.BeAttack && Time.time >= _beAttackTime + 1.0f)
        {
            _fightState = AI.AIFightState.Normal;
        }
        // Target scale is _scale plus the charge (TrullyPressTime if positive, else InitPressTime)
        // times 0.5 in LavaGuide or 0.2 elsewhere. With _scale 1 and InitPressTime 1.5 in a normal
        // room the target is 1.3. Lerp with 5 × deltaTime eases toward it over several frames.
        if (GameDataManager.RoomType == RoomType.LavaGuide)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * (_scale + (TrullyPressTime > 0 ? TrullyPressTime : InitPressTime) * 0.5f), 5.0f * Time.deltaTime);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * (_scale + (TrullyPressTime > 0 ? TrullyPressTime : InitPressTime) * 0.2f), 5.0f * Time.deltaTime);
        }

        // For a dead character the character controller is disabled once, and the scale is forced
        // to zero after the lerp above, so the body stays invisible.
        if (health <= 0 || HasDead)
        {
            // 控制血量为0下隐藏
            if (characterController.enabled)
            {
                DebugGame.Log("玩家Id：" + OwnerID + "死亡!", DebugColor.Blue);
                characterController.enabled = false;
            }
            if (transform.localScale.x > 0)
            {
                transform.localScale = Vector3.zero;
            }
        }
        else if (health > 0)
        {
            // The first frame after rebirth with scale still zero sets _scale back to
            // playerScaleRate, using 1 if that is not positive; the lerp above then grows the body
            // back in.
            if (transform.localScale.x <= 0)
            {
                float s = ppData.playerScaleRate;
                if (s <= 0)
                {
                    s = 1;
                }
                _scale = s;
            }
            // The character controller is re-enabled only once the scale has become positive
            // again.
            if (!characterController.enabled)
            {
                if (transform.localScale.x > 0)
                {
                    DebugGame.Log("玩家Id：" + OwnerID + "复活!", DebugColor.Blue);
                    characterController.enabled = true;
                }
            }
        }

        // Health bar fill is Health / maxHealth capped at 1, so 150 of 200 gives 0.75; the text
        // shows the raw health.
        if (lastHP != Health)
        {
            var amount = (float)Health / (float)maxHealth;
            if (amount > 1.0f)
            {
                amount = 1.0f;
            }
            if (nb != null)
            {
                nb.Hp.fillAmount = amount;
            }
            lastHP = Health;

            if (nb != null)
            {
                nb.HpText.text = Health.ToString();
            }
        }

        // Mirrors exp into ppData when it changes.
        if (lastExp != playerExp)
        {
            ppData.PlayerExp = playerExp;
            float amount = (float)playerExp / (float)ppData.playerMaxExp;
            if (amount > 1.0f)
            {
                amount = 1.0f;
            }
            lastExp = playerExp;
        }

        // Mirrors score into ppData when it changes.
        if (lastScore != playerScore)
        {
            ppData.PlayerScore = playerScore;

            lastScore = playerScore;
        }

        // The score string is decrypted and split on '@'; only exactly three parts update
        // ScoreArray, and int.Parse throws on a non-numeric part.
        if (lastScoreStr != ppDataScoreStr)
        {
            lastScoreStr = ppDataScoreStr;
            string[] strArray = ppDataScoreStr.GetDecrypted().Split('@');

            if (strArray.Length == 3)
            {
                ppData.ScoreArray[0] = int.Parse(strArray[0]);
                ppData.ScoreArray[1] = int.Parse(strArray[1]);
                ppData.ScoreArray[2] = int.Parse(strArray[2]);
            }
        }

        // Mirrors the level into ppData when it changes.
        if (lastPlayerLevel != playerLevel)
        {
            lastPlayerLevel = playerLevel;
            ppData.Level = (byte)playerLevel;

        }

        // Every sixth frame: record the highest y, then recompute this character's visibility
        // relative to the local player's team.
        updateCountStep++;
        if (updateCountStep >= 6)
        {
            updateCountStep = 0;
            maxY_Value = transform.position.y > maxY_Value ? transform.position.y : maxY_Value;

            // Needs a local player, which holds the team to compare with, and finished
            // initialisation of this instance.
            if (LocalPlayerInstance != null && InitDown)
            {
                // =================================无敌为0 修正
                if (playerStateNum[(int)PlayerState.Invincible] > 0 && GameDataManager.GuideLevel > 2)
                {
                    // Outside the early guide levels, a set Invincible state with no Invincible
                    // buff behind it is cleared after about 0.5 s. deltaTime × 6 approximates the
                    // time since the last pass, since this code runs every sixth frame.
                    bool isInvincible = BuffManager.IsBuffExistByType(SkillEffectType.Invincible);
                    if (!isInvincible)
                    {
                        stateProtectCounterTime += Time.deltaTime * 6;
                        if (stateProtectCounterTime > 0.5f)
                        {
                            Debug.LogError("修正无敌状态！");
                            playerStateNum[(int)PlayerState.Invincible] = 0;
                        }
                    }
                    else
                    {
                        stateProtectCounterTime = 0;
                    }
                }
                // =================================

                if (ppData.TeamID == LocalPlayerInstance.ppData.TeamID)
                {
                    // Ally of the local player: the body always stays shown. Unless frozen, which
                    // keeps the freeze material, any numeric area, a named area that IsTeamMate
                    // matches, or the Invisible state makes it drawn with InvisibleMaterial
                    // instead of the normal or hurt material.
                    if (playerStateNum[(int)PlayerState.Freeze] <= 0)
                    {
                        bool active = true;
                        // active stays true only when no area entry and no Invisible state
                        // applies.
                        if (AreaNumberList.Count > 0)
                        {
                            for (int i = 0; i < AreaNumberList.Count; i++)
                            {
                                int areaID = 0;
                                if (!int.TryParse(AreaNumberList[i], out areaID))
                                {
                                    DebugGame.Log("=====================================AreaNumberList[i]" + AreaNumberList[i], DebugColor.Null);
                                    if (RoomDataManager.instance.IsTeamMate(ppData.PlayerID, AreaNumberList[i]))
                                    {
                                        active = false;
                                    }
                                }
                                // Any numeric area key counts as a hiding area for allies.
                                if (int.TryParse(AreaNumberList[i], out areaID))
                                {
                                    active = false;
                                }
                            }
                        }
                        if (IsInvisible)
                        {
                            active = false;
                        }
                        if (active)
                        {
                            SetHurtMaterial(false);
                        }
                        else
                        {
                            smRender.material = InvisibleMaterial;
                        }
                    }
                    // Allies are always rendered; only the material changes.
                    PlayerBodyActive(true);
                }
                else
                {
                    // Enemy of the local player. Here active means hidden: a named area that
                    // IsTeamMate matches hides the enemy, and a numeric area hides it unless a
                    // player on the local player's side shares that area. In that case it is shown
                    // with InvisibleMaterial.
                    bool active = false,
                         needInvisible = false,
                         InMyTeamArea = false;
                    if (AreaNumberList.Count > 0)
                    {
                        for (int i = 0; i < AreaNumberList.Count; i++)
                        {
                            int areaID = 0;
                            // Non-numeric keys are checked with IsTeamMate against this player's
                            // id.
                            if (!int.TryParse(AreaNumberList[i], out areaID))
                            {
                                if (RoomDataManager.instance.IsTeamMate(ppData.PlayerID, AreaNumberList[i]))
                                {
                                    active = true;
                                }
                            }
                            // Numeric area: scan the local player's side for anyone listing the
                            // same key, which reveals the enemy.
                            if (int.TryParse(AreaNumberList[i], out areaID))
                            {
                                InMyTeamArea = true;

                                var list = RoomDataManager.instance.GetTeamPlayerCtrl(LocalPlayerInstance.SideID);
                                for (int k = 0; k < list.Count; k++)
                                {
                                    for (int j = 0; j < list[k].AreaNumberList.Count; j++)
                                    {
                                        if (list[k].AreaNumberList[j] == AreaNumberList[i])
                                        {
                                            needInvisible = true;
                                        }
                                    }
                                }
                            }
                        }
                        // In a numeric area that no one on the local side shares, the enemy
                        // becomes hidden.
                        if (!active && InMyTeamArea && !needInvisible)
                        {
                            active = true;
                        }
                    }
                    // The Invisible state always hides an enemy from the local player.
                    if (IsInvisible)
                    {
                        active = true;
                    }
                    // The body is hidden when active is true.
                    PlayerBodyActive(!active);
                    if (!active)
                    {
                        // A revealed enemy sharing an area gets the invisible look; otherwise the
                        // normal or hurt material applies unless it is frozen.
                        if (needInvisible)
                        {
                            smRender.material = InvisibleMaterial;
                        }
                        else
                        {
                            if (playerStateNum[(int)PlayerState.Freeze] <= 0)
                            {
                                SetHurtMaterial(false);
                            }
                        }
                    }
                }
            }
        }
        // Keeps the nameplate over the character once it is initialised.
        if (nb != null && InitDown)
        {
            nb.RefreshPos(transform.position);
        }
        //物理重力
        if (this.isRobot && PhotonNetwork.IsMasterClient)
        {
            // Robots are pushed down on the master and local humans on their own client, at a
            // constant Gravity units per second with no acceleration. The check is skipped while
            // the controller is disabled, and local humans skip it during Jump.
            if (CanMove && InitDown && characterController.enabled)
            {
                Vector3 movementDir = Vector3.down * Gravity * Time.deltaTime;
                characterController.Move(movementDir);
            }
        }
        else if (!this.isRobot && photonView.IsMine && CanMove && InitDown && characterController.enabled && playerStateNum[(int)PlayerState.Jump] == 0)
        {
            Vector3 movementDir = Vector3.down * Gravity * Time.deltaTime;
            characterController.Move(movementDir);
        }

        // Everything below runs only on the owning client.
        if (!photonView.IsMine)
        {
            return;
        }
        // ping值连1转
        if (!isRobot)
        {
            // Every 0.2 s the ping is sampled and offset by pingAdjust. After the first tick the
            // offsets run 1 through 6 and repeat, so the streamed byte changes on every sample
            // even when the ping is steady.
            pingAdjustTime += Time.deltaTime;
            if (pingAdjustTime > 0.2f)
            {
                pingAdjustTime -= 0.2f;
                pingAdjust++;
                playerPing = (byte)Mathf.Clamp(PhotonNetwork.GetPing() + pingAdjust, 1, 255);
                if (pingAdjust > 5)
                {
                    pingAdjust = 0;
                }
            }
        }

        // Falling below y = −2 deals 99999 damage from shooter "0". Its short id also increments
        // LavaDamageCount through OnDamage.
        if (this.transform.position.y < -2 && !HasDead)
        {
            OnDamage(99999, "0", null, 0);
        }
    }
    /// <summary>
    /// Counts as grounded while Jump is set; otherwise a 0.5-unit downward ray from the renderer is
    /// tested against layer mask 1, the Default layer.
    /// </summary>
    bool IsGround()
    {
        if (playerStateNum[(int)PlayerState.Jump] != 0)
        {
            return true;
        }
        if (Physics.Raycast(new Ray(smRender.transform.position, Vector3.up * -1), 0.5f, 1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the full-power effect to the pool and releases the notify handlers registered on
    /// _notify.
    /// </summary>
    void OnDestroy()
    {
        if (FullPowerFx != null)
        {
            GamePool.instance.RecycleGO(FullPowerFx.name, FullPowerFx.transform);
        }
        if (_notify != null)
        {
            _notify.CleanUp();
        }
    }

    #region control and animation
    /// <summary>
    /// Sets the animator's speed parameter to 2 while the joystick is held and to 0 on release.
    /// </summary>
    public override void JoyStickMoveStart()
    {
        characterAni.SetFloat(Float_speed, 2.0f);
    }
    public override void JoyStickMoveEnd(bool empty)
    {
        characterAni.SetFloat(Float_speed, 0.0f);
    }
    /// <summary>
    /// Converts the stick direction into a camera-relative world heading on WalkingDir_T and moves
    /// along it at MoveSpeed. Direction changes are cached in lastDir so the rotation is only
    /// rebuilt when the stick moves.
    /// </summary>
    public override void JoyStickControlMove(Vector2 direction)
    {
        if (!CanMove)
        {
            return;
        }
        // In move-without-rotate mode the character translates along the stick but the model's
        // facing is left alone.
        if (canMoveButRotate)
        {
            if (direction != Vector2.zero && direction != lastDir)
            {
                lastDir = direction;
                WalkingDir_T.rotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.y)) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
            }
            // The STOP state blocks translation but not the heading update.
            if (playerStateNum[(int)PlayerState.STOP] == 0)
            {
                Vector3 movementDir = WalkingDir_T.forward * Time.deltaTime * MoveSpeed;
                characterController.Move(movementDir);
            }
        }
        else if (!isAttack)
        {
            // The model turns 60% of the way toward the heading each frame unless a skill is being
            // used.
            if (direction != Vector2.zero)
            {
                if (direction != lastDir)
                {
                    lastDir = direction;

                    WalkingDir_T.rotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.y)) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
                }

                if (!UsingSkill)
                {
                    characterAni.transform.rotation = Quaternion.Lerp(characterAni.transform.rotation, WalkingDir_T.rotation, 0.6f);
                }

            }
            if (playerStateNum[(int)PlayerState.STOP] == 0)
            {
                Vector3 movementDir = WalkingDir_T.forward * Time.deltaTime * MoveSpeed;
                characterController.Move(movementDir);
            }
        }
        else if (characterAni.speed < 1.0f)
        {
            // While attacking, no movement happens; a slowed animator is restored to normal speed.
            characterAni.speed = 1.0f;
        }
    }

    /// <summary>
    /// AI counterpart of JoyStickControlMove, taking a world direction. In the normal branch the
    /// heading comes straight from the flattened vector with no camera yaw, and the model turns
    /// only 10% per frame.
    /// </summary>
    public override void SmartMove(Vector3 lookAtV3)
    {
        if (!CanMove)
        {
            return;
        }
        if (canMoveButRotate)
        {
            // In this mode the x and y components of lookAtV3 form the heading, combined with the
            // camera yaw as for the stick.
            if (lookAtV3 != Vector3.zero && lookAtV3 != _lastDirV3)
            {
                lastDir = lookAtV3;
                this.WalkingDir_T.rotation = Quaternion.LookRotation(new Vector3(lookAtV3.x, 0, lookAtV3.y)) * Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
            }
            if (playerStateNum[(int)PlayerState.STOP] == 0)
            {
                Vector3 movementDir = WalkingDir_T.forward * Time.deltaTime * MoveSpeed;
                characterController.Move(movementDir);
            }
        }
        else if (!isAttack)
        {
            if (lookAtV3 != Vector3.zero)
            {
                lookAtV3.y = 0;
                this.WalkingDir_T.rotation = Quaternion.LookRotation(lookAtV3);
            }
            // The model turns toward the heading 10% per frame, more gradually than the 60% used
            // for the stick.
            characterAni.transform.rotation = Quaternion.Lerp(characterAni.transform.rotation, this.WalkingDir_T.rotation, 0.1f);

            if (playerStateNum[(int)PlayerState.STOP] == 0)
            {
                Vector3 movementDir = WalkingDir_T.forward * Time.deltaTime * MoveSpeed;
                // Move is skipped while the controller is disabled, for example while dead.
                if (this.characterController.enabled)
                {
                    characterController.Move(movementDir);
                }
            }
        }
        else if (characterAni.speed < 1.0f)
        {
            characterAni.speed = 1.0f;
        }
    }

    /// <summary>
    /// Forced displacement of Dir × deltaTime × _initSpeed × rate. With _initSpeed 3.9, rate 2 and
    /// deltaTime 0.02 that is 0.156 units. isSelf moves locally even when CanMove is false;
    /// otherwise the same displacement is sent to every client.
    /// </summary>
    public void ConstraintMove(Vector3 Dir, float rate, bool isSelf = false)
    {

        if (!isSelf && !CanMove)
        {
            return;
        }
        // Invincible characters cannot be pushed.
        if (playerStateNum[(int)PlayerState.Invincible] > 0)
        {
            return;
        }

        Vector3 movementDir = Dir * Time.deltaTime * _initSpeed * rate;
        if (isSelf)
        {
            characterController.Move(movementDir);
        }
        else
        {
            photonView.RPC(Method_RPC_ConstraintMove, RpcTarget.All, movementDir);
        }
    }

    /// <summary>
    /// Unconditional local push: it ignores CanMove and Invincible and sends no RPC.
    /// </summary>
    public void ConstraintMove(Vector3 Dir, float power)
    {
        Vector3 movementDir = Dir * Time.deltaTime * _initSpeed * power;
        characterController.Move(movementDir);
    }
    #endregion

    /// <summary>
    /// Returns the live state array, not a copy, so writes through it change this character's
    /// state.
    /// </summary>
    public int[] GetPlayerState()
    {
        return playerStateNum;
    }

    #endregion

    /// <summary>
    /// Adds a handler for notify id 120 that spawns a slow area at a given position.
    /// </summary>
    protected override void Init()
    {
        base.Init();

        _notify.add<string, Vector3>(120, CreateSpeedDownArea);
    }

    /// <summary>
    /// Takes the pooled "2003_1" object, initialises it with default collider info and this
    /// character as owner, then places it.
    /// </summary>
    void CreateSpeedDownArea(string name, Vector3 pos)
    {
        GameObject go = GamePool.instance.GetGO("2003_1");
        SpeedDownArea sda = go.GetComponent<SpeedDownArea>();
        sda.Init(new SkillCollider.ColliderInfo(), this);
        go.transform.position = pos;
    }

    /// <summary>
    /// Plain add and remove: entering the same area twice stores a duplicate, and leaving removes
    /// only one copy.
    /// </summary>
    public void PlayerChangeArea(string areaNum, bool isEnter)
    {
        if (isEnter)
        {
            AreaNumberList.Add(areaNum);
        }
        else
        {
            AreaNumberList.Remove(areaNum);
        }
    }

    /// <summary>
    /// Main initialisation coroutine. It waits for a usable owner id, claims ownership, loads the
    /// player's data from the room property, builds the AI or skills, the joystick and the
    /// nameplate, applies starting level bonuses and sets InitDown last.
    /// </summary>
    [SkipRenameAttribute]
    private IEnumerator addObjectInSceneLoaded()
    {
        // Polls every 0.1 s. The inner loop keeps waiting while nowLevel is 0 outside LavaGuide,
        // and the outer loop repeats until OwnerID has at least three characters, taken from the
        // Photon owner's nickname when it is shorter.
        do
        {
            do
            {
                yield return new WaitForSeconds(0.1f);

                if (this.OwnerID.Length < 3 && photonView != null && photonView.Owner != null)
                {
                    this.OwnerID = photonView.Owner.NickName;
                }
            } while (LaunchManager.nowLevel == 0 && GameDataManager.RoomType != RoomType.LavaGuide);
        } while (this.OwnerID.Length < 3);

        // When this object belongs to the local account, ownership of this view and of the
        // animator's view moves to the local Photon player, and the object gets the AudioListener.
        if (this.OwnerID == GameDataManager.PlayerID)
        {
            photonView.TransferOwnership(PhotonNetwork.LocalPlayer);
            this.characterAni.GetComponent<PhotonView>().TransferOwnership(PhotonNetwork.LocalPlayer);
            this.gameObject.AddComponent<AudioListener>();
        }
        this._maxOccupation = 10000;
        // Puts the animator model at a fixed height offset under the root.
        characterAni.transform.localPosition = new Vector3(0, -0.834f, 0f);

        if (photonView.IsMine && !isRobot)
        {
            MgrMusic.Instance.BGMPlay((long)SoundID.BGM_4, 1f);
            DebugGame.Log("本地玩家初始化ID成功:" + photonView.Owner.NickName, DebugColor.Null);
        }

        // Base initialisation runs before the data load below because it sets up _notify, which
        // the handler registrations further down depend on.
        Init();

        //设置Ai等级
        int winCount = Mathf.Max(GameDataManager.BattleWinningStreak / 3, 1);
        // AI level is drawn from around a third of the win streak. Streak 12 gives winCount 4 and
        // Random.Range(2, 5), so 2..4; streak 0 gives winCount 1 and level 1. The clamp keeps it
        // within 1..5.
        int rd = UnityEngine.Random.Range(Mathf.Max(1, winCount - 2), winCount + 1);
        AiLevel = rd;

        AiLevel = Mathf.Clamp(AiLevel, 1, 5);

        // Nameplate for this owner id; later code in this method uses it without a null check.
        nb = HpUIRoot.Instance.Get(OwnerID);

        // Player data comes from the room property "ID_" + OwnerID. If it is missing the coroutine
        // stops before InitDown is set, so every coroutine that waits on InitDown keeps waiting.
        string jsonStr = PhotonNetwork.CurrentRoom.GetJson("ID_" + OwnerID);
        if (jsonStr != null)
        {
            DebugGame.Log("获取到初始化数据：\n" + jsonStr, DebugColor.Null);
        }
        else
        {
            Debug.LogError("玩家数据初始化失败导致初始化进程停止，请检查！" + OwnerID);
            yield break;
        }
        JsonValue _jsonData = JsonUtilityPlus.ToObjectFromJS(jsonStr);

        // ppData is replaced by a new object built from the JSON, so the BaseCtrl link and
        // connection flag set in Awake must be set again.
        ppData = new PlayerPrivateData(_jsonData);

        ppData.BaseCtrl = this;
        ppData.isConnected = true;
        AIConfigId = _jsonData.Get("AIConfig").GetInt();

        // Rebuilds the '@' score string and marks it as seen, so Update does not re-parse it.
        ppDataScoreStr = ppData.ScoreArray[0] + "@" + ppData.ScoreArray[1] + "@" + ppData.ScoreArray[2];
        lastScoreStr = ppDataScoreStr;

        // Local level, exp and score start from the loaded data, with the change caches synced so
        // Update makes no spurious writes.
        playerLevel = (byte)(int)ppData.Level;
        playerExp = ppData.PlayerExp;
        lastExp = playerExp;
        playerScore = ppData.PlayerScore;
        lastScore = playerScore;

        // Notify handlers for skill-sync and skill-change messages and for score additions.
        _notify.add<string[]>(119, SyncTestSkill);
        _notify.add<string[]>(126, TestChangeSkill);
        _notify.add<int[]>(124, AddScoreToPlayer);

        // Robot speed outside LavaGuide is 3.9 × (1 − (5 − AiLevel) × 0.05): level 1 gives 3.12,
        // level 5 gives 3.9.
        this.isRobot = ppData.isRobot;
        if (this.isRobot)
        {
            if (GameDataManager.RoomType != RoomType.LavaGuide)
            {
                moveSpeedDefault = 3.9f * (1 - ((5 - AiLevel) * 0.05f));
            }
        }

        // Each instance gets its own hurt material so swapping its texture leaves other players'
        // materials unchanged.
        _hurtMaterial = new Material(normalMaterial);
        _hurtMaterial.SetTexture("_MatCap", HurtTexture_Other);
        _hurtMaterial.name = "HurtMaterial";

        // Base speed for forced pushes in ConstraintMove, taken after any robot adjustment.
        _initSpeed = this.moveSpeedDefault;

        // The hero passive id is forced to 0, which matches no case in
        // InitBaseHeroPassiveSkillByID.
        ppData.heroPassiveSkillID = 0;
        InitBaseHeroPassiveSkillByID(ppData.heroPassiveSkillID);

        DebugGame.Log("预制体初始化PlayerID:" + OwnerID + "  昵称：" + ppData.NickName + "   photonView.IsMine=" + photonView.IsMine, DebugColor.Null);
        // 本地玩家
        if (photonView.IsMine && !isRobot)
        {
            // Registers this instance as the local player with the class and LaunchManager, and
            // points the camera follower at it.
            LocalPlayerInstance = this;

            crystalUpdateDelegate = null;
            LaunchManager.instance.LocalPlayerCtrl = this;

            ppData.HeroID = ValueParseTool.ToInt(GameDataManager.PlayerBattleHero);

            FollowTarget.instance.SetTarget(transform);

            // In LavaGuide the local player is then flagged as a robot, so the AI branch below
            // drives it with config 22.
            if (GameDataManager.RoomType == RoomType.LavaGuide)
            {
                isRobot = true;
            }
        }
        effectStay_T = MyGameManager.Instance.EffectStay_T;
        // Clears the first 20 state counters. The array must hold at least 20 entries, or
        // Array.Clear throws.
        Array.Clear(playerStateNum, 0, 20);
        if (AreaNumber != 0)
        {
            nb.Active(false);
        }
        // Robots get AI, and humans get weapon and skill components. In LavaGuide the local player
        // uses AI config 22 and every other robot uses 21.
        if (isRobot)
        {
            search_T.gameObject.SetActive(false);
            if (GameDataManager.RoomType == RoomType.LavaGuide)
            {
                if (LocalPlayerInstance == this)
                {
                    AIConfigId = 22;
                }
                else
                {
                    AIConfigId = 21;
                }
                AI_Init();
            }
            else
            {
                AI_Init();
            }
        }
        else
        {
            InitPlayerSkill();
        }
        if (photonView.IsMine)
        {
            if (!isRobot)
            {
                // Only the local human searches for targets.
                search_T.gameObject.AddComponent<SearchSystem>().BeginSearch(this, search_T);

                // Early guide levels start the local player invincible.
                if (GameDataManager.GuideLevel < 2)
                {
                    RefreshPlayerStateTo(PlayerState.Invincible);
                }
                // The joystick UI is created per local player. On reconnect the passive panel also
                // reloads the list of owned passives.
                if (PlayerJoyStickPrefab != null)
                {
                    GameObject obj = Instantiate(PlayerJoyStickPrefab);
                    JoyStick_T = obj.transform;
                    if (LaunchManager.instance != null)
                    {
                        if (!LaunchManager.instance.onReconnect)
                        {
                            obj.GetComponent<PlayerButtonEventReg>().Init(this);
                            obj.GetComponent<PlayerButtonEventReg>().PassivePanel.InitPassiveSkill();
                        }
                        else
                        {
                            obj.GetComponent<PlayerButtonEventReg>().Init(this);
                            obj.GetComponent<PlayerButtonEventReg>().PassivePanel.InitPassiveSkill();
                            obj.GetComponent<PlayerButtonEventReg>().PassivePanel.UpdateMyPassiveSkillList();
                        }
                    }
                }
                else
                {
                    DebugGame.LogError("摇杆预制件未设置");
                }
            }
            else
            {
                // Owned robots (on the master) start invincible during early guide levels if they
                // are on the local player's side, or once the guide level reaches 8. This branch
                // needs LocalPlayerInstance to be set.
                if (GameDataManager.GuideLevel < 2 && LocalPlayerInstance.SideID == this.SideID)
                {
                    RefreshPlayerStateTo(PlayerState.Invincible);
                }
                if (GameDataManager.GuideLevel < 2 && MyGameManager.Instance.GuideLevel >= 8)
                {
                    RefreshPlayerStateTo(PlayerState.Invincible);
                }
            }
        }
        else
        {
            // Remote copy: no target search, and a player that is already dead, by its streamed
            // health, is hidden at once.
            search_T.gameObject.SetActive(false);
            if (health <= 0)
            {
                OtherPlayerDeathOnStart();
            }
        }

        nb.NameText.text = ppData.NickName;

        RefreshLevelInfo(playerLevel);

        // Sets scale directly to the data's scale rate and pins y to 1.69 before the first frame.
        transform.localScale = Vector3.one * ppData.playerScaleRate;

        this.transform.position = new Vector3(this.transform.position.x, 1.69f, this.transform.position.z);

        // The owner turns off Rigidbody gravity; Update applies its own downward move instead.
        if (photonView.IsMine)
        {
            transform.GetComponent<Rigidbody>().useGravity = false;
        }
        // Caching maxHealth makes Update refresh the bar on the first frame whenever health
        // differs from it.
        lastHP = maxHealth;
        nb.HpText.text = Health.ToString();

        // Outside TeamRank, the local account's own character gets one name color and bar sprite
        // and every other character another. In TeamRank, team ids 1 to 3 take colors from
        // LaunchManager's dictionary, and other ids keep the defaults.
        if (GameDataManager.RoomType != RoomType.TeamRank)
        {
            if (ppData.PlayerID == GameDataManager.PlayerID)
            {
                nb.NameText.color = CommonFunction.HexToColor("5EEE3CFF");
                nb.Hp.sprite = CommonFunction.loadSprite("Combat_2");
            }
            else
            {
                nb.NameText.color = CommonFunction.HexToColor("FF8400FF");
                nb.Hp.sprite = CommonFunction.loadSprite("Combat_5");
            }
        }
        else
        {
            switch (ppData.TeamID)
            {
                case 1: nb.NameText.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[1]);
                    nb.Hp.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[1]);
                    break;
                case 2: nb.NameText.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[2]);
                    nb.Hp.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[2]);
                    break;
                case 3: nb.NameText.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[3]);
                    nb.Hp.color = CommonFunction.HexToColor(LaunchManager.instance.teamColor_Dic[3]);
                    break;
            }
        }
        // Registration with the room must wait for the local player; OnDeath relies on the flag
        // this coroutine sets.
        StartCoroutine(DelayAddOneTeamPlayer());

        // The nameplate receives the cooldown of skill index 1, or 9999 when the component holds
        // fewer than two skills. _skillComponent must be non-null here.
        nb.Init(this, _skillComponent.Skills.Count > 1 ? _skillComponent.Skills[1].CDTime : 9999.0f);

        // Outside LavaGuide, the local player with an ad-granted battle buff starts at level 3.
        // Each robot also has a 30% chance of level 3, since Range(1, 101) yields 1..100.
        if (GameDataManager.RoomType != RoomType.LavaGuide)
        {
            if (LaunchManager.instance.HadBattleBuffFormAds && LocalPlayerInstance == this)
            {
                photonView.RPC(Method_RPC_RefreshLevel, RpcTarget.All, 3);
            }

            if (isRobot)
            {
                int r = UnityEngine.Random.Range(1, 101);
                if (r <= 30)
                {
                    photonView.RPC(Method_RPC_RefreshLevel, RpcTarget.All, 3);
                }
            }
        }

        // In LavaRankDeadFight everyone starts with 2 stars.
        if (nb != null)
        {
            nb.SetLevel(ppData.Level);
            if (GameDataManager.RoomType == RoomType.LavaRankDeadFight)
            {
                ppData.Stars = 2;
                nb.SetStars((int)ppData.Stars);
            }
        }

        // Marks initialisation complete; Update's visibility pass, the HP coroutines,
        // SetHurtMaterial and IE_SwitchMaster all check this flag.
        InitDown = true;
    }

    /// <summary>
    /// Robots get weapon 1 in LavaGuide, otherwise a random id from RandomTool over 1 to the weapon
    /// list's count + 1. The weapon component is built before base.AI_Init runs.
    /// </summary>
    public override void AI_Init()
    {
        if (GameDataManager.RoomType == RoomType.LavaGuide)
        {
            ppData.WeaponId = 1;
        }
        else
        {
            ppData.WeaponId = RandomTool.Range(1, BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count + 1);
        }
        _wponComponent = new WeaponComponent();
        _wponComponent.Init(this, ppData.WeaponId);
        base.AI_Init();

    }
    /// <summary>
    /// Ends a charge: clears the skill animation and drops PressTime back to the level's base
    /// charge.
    /// </summary>
    public void CastFxFadeout()
    {
        ActiveReloadFx(false);
        ActiveCastFx(false);
        characterAni.SetInteger(Integer_skill, 0);
        PressTime = InitPressTime;
    }
    public void ActiveReloadFx(bool active)
    {
    }

    public void ActiveCastFx(bool active)
    {
    }

    /// <summary>
    /// After 0.1 s, attaches a hidden full-power effect to the animator's effect root. Non-local
    /// players and Circle-type weapons get an empty "Cast" anchor at the shot point, while the
    /// local player with other weapons gets a pooled cast effect there. A hidden "Rune_5020_Cast_"
    /// object is added last.
    /// </summary>
    IEnumerator CreateCastFx()
    {
        yield return new WaitForSeconds(0.1f);


        FullPowerFx = GamePool.instance.GetGO("Rune_5020_Cast11");
        FullPowerFx.transform.parent = effectObjInPlayerAni.transform;
        FullPowerFx.transform.localRotation = Quaternion.identity;
        FullPowerFx.transform.localScale = Vector3.one;
        FullPowerFx.transform.localPosition = Vector3.zero;
        FullPowerFx.SetActive(false);

        // Only the local player with a non-Circle weapon gets the pooled cast effect.
        if (LocalPlayerInstance != this || _wponComponent.WponData.WponType == (int)WponType.Circle)
        {
            _castFx = new GameObject("Cast");
            _castFx.transform.SetParent(bulletShotPoint_T);
        }
        else
        {
            _castFx = GamePool.instance.GetGO("Rune_5020_Cast");
            _castFx.transform.SetParent(bulletShotPoint_T);
        }
        _castFx.transform.localRotation = Quaternion.identity;
        _castFx.transform.localScale = Vector3.one;
        _castFx.transform.localPosition = Vector3.zero;
        _castFx.SetActive(false);
        CreateCastFx(_castFx.transform, "Rune_5020_Cast_", bulletShotPoint_T);
    }

    /// <summary>
    /// Takes a pooled object by name, parents it to parent with identity local transform values,
    /// and deactivates each of its direct children.
    /// </summary>
    void CreateCastFx(Transform trans, string name, Transform parent)
    {
        GameObject go = GamePool.instance.GetGO(name);
        Transform tf = go.transform;
        tf.SetParent(parent);
        tf.localRotation = Quaternion.identity;
        tf.localScale = Vector3.one;
        tf.localPosition = Vector3.zero;
        for (int i = 0; i < tf.transform.childCount; i++)
        {
            Transform t2 = tf.GetChild(i);
            t2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for notify 126, acting only on the local player. It drops all additions and buffs,
    /// rebuilds the weapon from wponId[0], stops any charging skill, and rebuilds skills from the
    /// weapon's skill id plus a fixed id. The button UI is then rebound.
    /// </summary>
    void TestChangeSkill(string[] wponId)
    {
        if (this == LocalPlayerInstance)
        {
            _totalAddition.Clear();
            _buffManager.RemoveAllBuff(true);
            _wponComponent.Clear();
            ppData.WeaponId = ValueParseTool.ToInt(wponId[0]);
            _wponComponent.Init(this, ValueParseTool.ToInt(wponId[0]));
            // The as-cast yields null unless the component is SkillComponent_Normal.
            SkillComponent_Normal skillComponent = SkillComponent as SkillComponent_Normal;
            if (skillComponent.SkillEntityCharge != null && skillComponent.SkillEntityCharge.SkillMain != null)
            {
                skillComponent.SkillEntityCharge.SkillMain.StopSkill();
            }
            skillComponent.Clear();
            skillComponent.Init(this, new string[] { _wponComponent.WponData.SkillId, "3002400100000000" });
            // The button UI must be re-initialised so its buttons point at the rebuilt skills.
            FindObjectOfType<PlayerButtonEventReg>().Init(LocalPlayerInstance);
        }
    }

    /// <summary>
    /// Handler for notify 119, which replaces the whole skill set with the given ids. The local
    /// player's component is cast to SkillComponent_Normal and any other to
    /// SkillComponent_Normal_Third.
    /// </summary>
    void SyncTestSkill(string[] skills)
    {
        if (this == LocalPlayerInstance)
        {
            _totalAddition.Clear();
            _buffManager.RemoveAllBuff(true);
            SkillComponent_Normal skillComponent = SkillComponent as SkillComponent_Normal;
            if (skillComponent.SkillEntityCharge != null && skillComponent.SkillEntityCharge.SkillMain != null)
            {
                skillComponent.SkillEntityCharge.SkillMain.StopSkill();
            }
            skillComponent.Clear();
            skillComponent.Init(this, skills);
            FindObjectOfType<PlayerButtonEventReg>().Init(LocalPlayerInstance);
        }
        else
        {
            _totalAddition.Clear();
            _buffManager.RemoveAllBuff(true);
            SkillComponent_Normal_Third skillComponent = SkillComponent as SkillComponent_Normal_Third;
            if (skillComponent.SkillEntityCharge != null && skillComponent.SkillEntityCharge.SkillMain != null)
            {
                skillComponent.SkillEntityCharge.SkillMain.StopSkill();
            }
            skillComponent.Clear();
            skillComponent.Init(this, skills);
        }
    }

    /// <summary>
    /// Handler for notify 124. It adds the current three score parts into the incoming array, so
    /// the caller's array is modified. An optional fourth element is added to playerScore as kill
    /// points. With current "2@0@1" and input {1, 0, 0, 3} the string becomes "3@0@1" and the score
    /// rises by 3.
    /// </summary>
    void AddScoreToPlayer(int[] scoreArray)
    {
        // The string must hold three '@'-separated integers, or indexing or int.Parse throws.
        string scoreStr = ppDataScoreStr;
        string[] scores = scoreStr.Split('@');
        scoreArray[0] += int.Parse(scores[0]);
        scoreArray[1] += int.Parse(scores[1]);
        scoreArray[2] += int.Parse(scores[2]);
        if (scoreArray.Length == 4)
        {
            int killScore = scoreArray[3];
            Kill_AddScore(killScore);
        }
        string newScoreStr = scoreArray[0] + "@" + scoreArray[1] + "@" + scoreArray[2];
        ppDataScoreStr = newScoreStr;
    }

    /// <summary>
    /// Builds weapon and skills for a human player. The owner gets SkillComponent_Normal and remote
    /// copies get SkillComponent_Normal_Third.
    /// </summary>
    void InitPlayerSkill()
    {
        if (_skillComponent != null)
        {
            _skillComponent.Clear();
        }
        _wponComponent = new WeaponComponent();
        ppData.WeaponId = int.Parse(GameDataManager.PlayerBattleHeroArms);
        _wponComponent.Init(this, ppData.WeaponId);
        if (photonView.IsMine)
        {
            _skillComponent = new SkillComponent_Normal();
        }
        else
        {
            _skillComponent = new SkillComponent_Normal_Third();
        }
        // The skill id list is ordered as rune skills, weapon skill, hero move skill, then the
        // first entry of ppData.SkillIDList.
        List<string> skillIdList = new List<string>();
        skillIdList.AddRange(ppData.RuneSkillIDList);
        WeaponData weaponData = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(ppData.WeaponId);
        skillIdList.Add(weaponData.SkillId);
        // The owner reads its hero from local settings; remote copies use the HeroID in the synced
        // data.
        RefHero heroRef = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(photonView.IsMine ? int.Parse(GameDataManager.PlayerBattleHero) : (int)ppData.HeroID);
        skillIdList.Add(heroRef.heroMoveSkill);
        skillIdList.Add(ppData.SkillIDList[0].ToString());
        _skillComponent.Init(this, skillIdList.ToArray());
    }

    [SkipRenameAttribute]
    IEnumerator DelayAddOneTeamPlayer()
    {
        DebugGame.Log("玩家" + ppData.NickName + "开始等待本地玩家", DebugColor.Custom_PurplePlus);
        // Polls each frame until some instance has become the local player.
        while (LocalPlayerInstance == null)
        {
            DebugGame.Log("玩家" + ppData.NickName + "正在等待本地玩家。。。", DebugColor.Null);
            yield return new WaitForEndOfFrame();
        }
        DebugGame.Log("玩家" + ppData.NickName + "等待本地玩家初始化完毕！", DebugColor.Green);
        // Other players on the local player's side get an entry in the HP UI; every player is
        // added to RoomDataManager.
        if (LocalPlayerInstance.SideID == SideID && LocalPlayerInstance.OwnerID != OwnerID)
        {
            HpUIRoot.Instance.AddPlayer(this);
        }
        RoomDataManager.instance.AddPlayer(this, true);
        addPlayerDataDown = true;
    }

    #region 死亡与重生
    /// <summary>
    /// Three ghost trails fly from the body toward the killer's side. Trail i is rotated i ×
    /// Random.Range(35, 72) degrees from facing, so trail 0 goes straight ahead, at a distance of 2
    /// to 6 units.
    /// </summary>
    void DeathFx(CharacterBaseCtrl killPlayer)
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject ghostGO = GamePool.instance.GetGO("Ghost_trail");
            Vector3 targetPos = transform.position + Quaternion.Euler(0f, i * UnityEngine.Random.Range(35, 72), 0f) * transform.forward * UnityEngine.Random.Range(2, 7);
            GhostTrail ghostTrail = ghostGO.GetComponent<GhostTrail>();
            ghostTrail.Init(transform.position, targetPos, killPlayer);
        }
    }

    /// <summary>
    /// Death sequence, run on every client after an HP-zero update. Local hiding comes first, then
    /// a wait until room registration is done. The owner then credits the killer, drops beans and
    /// updates guide progress.
    /// </summary>
    [SkipRenameAttribute]
    protected override IEnumerator OnDeath(string shoterID)
    {
        DebugGame.Log("本地死亡调用：Player：" + ppData.NickName, DebugColor.Cyan);
        // Visual shutdown is immediate on every client: no movement, no animation, zero scale,
        // hidden nameplate and buff effects.
        HasDead = true;
        moveSpeed = 0f;
        health = 0;
        characterAni.speed = 1f;
        characterAni.SetFloat(Float_speed, 0f);
        characterAni.SetInteger(Integer_skill, 0);
        transform.localScale = Vector3.zero;
        RPC_SetHealthUIActive(false);
        SetBuffObjActive(false);
        // Kill credit needs this player registered with RoomDataManager, which
        // DelayAddOneTeamPlayer marks through addPlayerDataDown.
        while (!addPlayerDataDown)
        {
            yield return new WaitForEndOfFrame();
        }
        // Stops coroutines running on this behaviour, such as a pending hurt flash, then resets
        // states to Normal.
        StopAllCoroutines();
        Base_RefreshState(false);
        RefreshPlayerStateTo(PlayerState.Normal);
        if (photonView.IsMine)
        {
            // In lava rooms an unknown shooter, such as lava or a fall, falls back to the last
            // player who hit this one.
            CharacterBaseCtrl killer = RoomDataManager.instance.GetPlayerCtrl(shoterID);
            if (killer == null)
            {
                if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight || GameDataManager.RoomType == RoomType.LavaGuide)
                {
                    killer = RoomDataManager.instance.GetPlayerCtrl(ppData.lastHitPlayerID);
                }
                else
                {
                    DebugGame.LogError("添加分数时无法获取到对应玩家，请检查shoterID=" + shoterID);
                }
            }
            // Kill reward is the victim's level, or the victim's star count in LavaRankDeadFight.
            int rewardScore = ppData.Level;
            if (GameDataManager.RoomType == RoomType.LavaRankDeadFight)
            {
                rewardScore = ppData.Stars;
            }
            if (killer != null)
            {
                if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight || GameDataManager.RoomType == RoomType.LavaGuide)
                {
                    // In lava rooms the killer gains one level, capped at 5, and in DeadFight one
                    // star, capped at 7. A level-4 killer goes to 5; a level-5 killer computes 6
                    // and stays at 5.
                    byte nextLevel = (byte)(killer.ppData.Level + 1);
                    byte nextStars = (byte)(killer.ppData.Stars + 1);
                    // Ghost trails play only when the killer is alive to receive them.
                    if (!killer.HasDead)
                    {
                        DeathFx(killer);
                    }
                    // In LavaGuide the kill advances the guide text to step 2, and after 3000 ms
                    // to step 3, when drop area 8 begins to fall.
                    if (GameDataManager.RoomType == RoomType.LavaGuide)
                    {
                        BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.SetGuideTxtStep(2);
                        TimerSystem.Inst.AddModeTimer(3000, () =>
                        {
                            BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.SetGuideTxtStep(3);
                            LavaGround ground = GameModeManager.Instance.Extension.GetComponent<WarLockScene>().DropAreaList[8];
                            ground.State = LavaState.Down;
                            ground.GetComponent<LavaCubeSystem>().FallWarnning(2);
                        });
                    }
                    int level = Mathf.Min(nextLevel, 5);
                    killer.photonView.RPC(Method_RPC_RefreshLevel, RpcTarget.All, level);
                    if (GameDataManager.RoomType == RoomType.LavaRankDeadFight)
                    {
                        int stars = Mathf.Min(nextStars, 7);
                        killer.photonView.RPC(Method_RPC_RefreshStars, RpcTarget.All, stars);
                    }
                }
                // Every client receives the killer's score addition: one kill in the first score
                // slot and rewardScore kill points.
                killer.photonView.RPC("RPC_AddScoreToPlayer", RpcTarget.All, new int[] { 1, 0, 0, rewardScore });
            }
            // The kill feed is skipped in early guide levels and in LavaGuide.
            if (GameDataManager.GuideLevel >= 2 && killer != null && GameDataManager.RoomType != RoomType.LavaGuide)
            {
                LaunchManager.instance.photonView.RPC("RPC_AddDyingMsg", RpcTarget.All, killer.ppData.NickName, ppData.NickName, killer.ppData.AddContinuousKill());
            }
            if (!isRobot)
            {
                RoomDataManager.instance.OnDeath(OwnerID);
                // Outside the lava rooms, the local player's death opens the death UI, which calls
                // OnReborn when done.
                if (LocalPlayerInstance.OwnerID == OwnerID && GameDataManager.RoomType != RoomType.LavaRank && GameDataManager.RoomType != RoomType.LavaRankDeadFight && GameDataManager.RoomType != RoomType.LavaGuide)
                {
                    MyGameManager.Instance.Death(OnReborn);
                }
                MgrMusic.Instance.SoundAllPause();
                MgrMusic.Instance.SoundPlayShot(5L, 1f);
            }
            else
            {
                RoomDataManager.instance.OnRobotDeath(OwnerID);
            }
        }
        // Tells the game mode that this player died (message 403), then removes buffs and restores
        // the normal material.
        GameModeManager.Instance.GameMode.Notify.broadcast<string>(403, ppData.PlayerID);
        smRender.material = normalMaterial;
        _buffManager.RemoveAllBuff(false);
        // Bean drop, done by the owner only. The value is ceil(score × 0.2), raised by 25% when
        // the killer has hero passive 80002, with a minimum of 1. Early guide levels drop 15
        // type-0 beans instead.
        if (photonView.IsMine)
        {
            int beanType = 1;
            int beanCount = 0;
            int dropValue = Mathf.CeilToInt((int)playerScore * 0.2f);
            CharacterBaseCtrl killerCtrl = RoomDataManager.instance.GetPlayerCtrl(ppData.wasKilledby_ID);
            if (killerCtrl != null && killerCtrl.ppData.heroPassiveSkillID == 80002)
            {
                dropValue = (int)(dropValue * 1.25f);
            }
            if (dropValue == 0)
            {
                dropValue = 1;
            }
            if (GameDataManager.GuideLevel < 2)
            {
                dropValue = 15;
            }
            else
            {
                // Value splits into tiers: 6 type-0 beans cost 6, 3 type-1 beans cost 12, each
                // type-2 bean costs 16, each further type-1 bean costs 4, and the rest are type 0.
                // Score 200 gives 40: 6, 3, then 1 type-2 (leaving 6), 1 type-1 (leaving 2) and 2
                // type-0.
                if (dropValue >= 6)
                {
                    beanCount = 6;
                    dropValue -= 6;
                    beanType = 0;
                    MyGameManager.Instance.CreateBeans(beanCount, beanType, transform.position, true);
                }
                if (dropValue >= 12)
                {
                    beanCount = 3;
                    dropValue -= 12;
                    beanType = 1;
                    MyGameManager.Instance.CreateBeans(beanCount, beanType, transform.position, true);
                }
                if (dropValue >= 16)
                {
                    beanCount = dropValue / 16;
                    dropValue %= 16;
                    beanType = 2;
                    MyGameManager.Instance.CreateBeans(beanCount, beanType, transform.position, true);
                }
                // Strictly greater than 4, so a remainder of exactly 4 is dropped as four type-0
                // beans.
                if (dropValue > 4)
                {
                    beanCount = dropValue / 4;
                    dropValue %= 4;
                    beanType = 1;
                    MyGameManager.Instance.CreateBeans(beanCount, beanType, transform.position, true);
                }
            }
            beanCount = dropValue;
            beanType = 0;
            MyGameManager.Instance.CreateBeans(beanCount, beanType, transform.position, true);
            DebugGame.Log("玩家ID -- " + ppData.PlayerID + "死亡掉落了" + beanCount + "个1经验水晶！", DebugColor.Null);
            // After the guide, one type-3 bean drops per 30 of ceil(maxHealth × 0.3). Max health
            // 200 gives 60, so two beans.
            if (GameDataManager.GuideLevel > 2)
            {
                int targetValue = Mathf.CeilToInt((int)ppData.playerMaxHealth * 0.3f);
                if (targetValue >= 30)
                {
                    int count = targetValue / 30;
                    DebugGame.Log("ppData.playerMaxHealth=" + ppData.playerMaxHealth + "|targetValue=" + targetValue + "|生成" + count, DebugColor.Custom_PurplePlus);
                    MyGameManager.Instance.CreateBeans(count, 3, transform.position, true);
                }
            }
            // In early guide levels, when a robot dies and no enemy robot is left alive, guide
            // step 2 moves to 3, 5 to 6 and 9 to 10.
            if (isRobot && GameDataManager.GuideLevel < 2)
            {
                List<PlayerPrivateData> allPlayerData = RoomDataManager.instance.GetAllPlayerData();
                bool allEnemyRobotsDead = true;
                foreach (PlayerPrivateData data in allPlayerData)
                {
                    if (data.BaseCtrl.isRobot && data.BaseCtrl.SideID != LocalPlayerInstance.SideID && !data.BaseCtrl.HasDead)
                    {
                        allEnemyRobotsDead = false;
                        break;
                    }
                }
                if (allEnemyRobotsDead)
                {
                    if (MyGameManager.Instance.GuideLevel == 2)
                    {
                        MyGameManager.Instance.UpdateLocalGuide(3);
                    }
                    else if (MyGameManager.Instance.GuideLevel == 5)
                    {
                        MyGameManager.Instance.UpdateLocalGuide(6);
                    }
                    else if (MyGameManager.Instance.GuideLevel == 9)
                    {
                        MyGameManager.Instance.UpdateLocalGuide(10);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The local player's rebirth broadcasts the Reborn trigger (message 111) so passive items can
    /// react.
    /// </summary>
    protected override void OnReborn()
    {
        if (this == LocalPlayerInstance)
        {
            GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>(111, SkillTrigger.ConditionType.Reborn, new PassiveItemParam(null, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Enemy, false), "0", OwnerID));
        }
    }

    /// <summary>
    /// Starts a three-second countdown rebirth.
    /// </summary>
    public void Reborn()
    {
        StartCoroutine(RobotDelayReborn(3));
    }

    /// <summary>
    /// The owning human sees a countdown, one number per second ending with 0. Afterwards a spawn
    /// ground is picked and the player appears there hidden, then is revived two seconds later
    /// while a spawn effect grows.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator RobotDelayReborn(int t)
    {
        DebugGame.Log("准备开始复活", DebugColor.Cyan);
        while (t > 0)
        {
            if (photonView.IsMine && !isRobot)
            {
                MyGameManager.Instance.ShowRebornCountDown(t);
            }
            yield return new WaitForSeconds(1f);
            t--;
        }
        if (photonView.IsMine && !isRobot)
        {
            MyGameManager.Instance.ShowRebornCountDown(t);
        }
        // The game mode's rebirth plan is used first, with its save plan as a fallback when the
        // first list is empty.
        List<LavaGround> grounds = (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).GetRebornPlan();
        if (grounds.Count == 0)
        {
            grounds = (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).GetNextSavePlan();
        }
        LavaGround tarGround = grounds[UnityEngine.Random.Range(0, grounds.Count)];
        if (tarGround == null)
        {
            yield break;
        }
        // The spawn point uses the ground's x and z and the highest y this player reached, so the
        // character drops onto the ground.
        Vector3 tarPos = new Vector3(tarGround.Vec.position.x, maxY_Value, tarGround.Vec.position.z);
        // The first position change does not revive; scale, health and states stay as they are, so
        // the player remains hidden.
        photonView.RPC(Method_RPC_ChangePos, RpcTarget.All, tarPos, false);
        // The spawn effect grows from zero to full size over the two-second wait.
        GameObject effectGO = Instantiate(Resources.Load("ZX_Skill/NewEffect/4001")) as GameObject;
        effectGO.transform.position = tarPos;
        effectGO.transform.localScale = Vector3.zero;
        effectGO.transform.DOScale(Vector3.one, 2f);
        yield return new WaitForSeconds(2f);
        // The second position change revives on every client and follows the effect with the body.
        photonView.RPC(Method_RPC_ChangePos, RpcTarget.All, tarPos, true);
        if (effectGO != null && effectObjInPlayerAni != null)
        {
            effectGO.transform.SetParent(effectObjInPlayerAni.transform);
        }
        OnReborn();
        // The effect is destroyed three seconds after rebirth if it still exists.
        yield return new WaitForSeconds(3f);
        if (effectGO != null)
        {
            Destroy(effectGO);
        }
    }

    /// <summary>
    /// Used when a remote copy is created already dead: it marks the player dead, hides it and
    /// disables its nameplate.
    /// </summary>
    void OtherPlayerDeathOnStart()
    {
        HasDead = true;
        RefreshPlayerStateTo(PlayerState.Normal);
        transform.localScale = Vector3.zero;
        nb.Active(false);
    }
    #endregion

    /// <summary>
    /// Makes targetState the only active state: its counter becomes 1 and every other counter 0.
    /// </summary>
    public void RefreshPlayerStateTo(PlayerState targetState)
    {
        for (int i = 0; i < playerStateNum.Length; i++)
        {
            if (i == (int)targetState)
            {
                playerStateNum[i] = 1;
            }
            else
            {
                playerStateNum[i] = 0;
            }
        }
    }

    /// <summary>
    /// Damage entry point. It is ignored once the mode has ended. Damage from robots is scaled by 1
    /// − (5 − AiLevel) × 0.05, so a level-3 robot's 100 becomes 90. Environmental sources, with ids
    /// under three characters, raise LavaDamageCount after the base handling.
    /// </summary>
    public override void OnDamage(ObscuredInt damage, string shoterID, List<SkillEffect> skillEffectList = null, int __skillId = 0, Transform shoter_T = null, float thrust = 0f)
    {
        if (GameModeManager.Instance.GameMode.ModeState1 == GameModeBase.ModeState.End)
        {
            return;
        }
        if (shoter_T != null)
        {
            CharacterBaseCtrl shoterCtrl = shoter_T.GetComponent<CharacterBaseCtrl>();
            if (shoterCtrl != null && shoterCtrl.isRobot)
            {
                damage = Mathf.RoundToInt((int)damage * (1f - (5 - shoterCtrl.AiLevel) * 0.05f));
            }
        }
        base.OnDamage(damage, shoterID, skillEffectList, __skillId, shoter_T, thrust);
        if (shoterID.Length < 3)
        {
            LavaDamageCount++;
        }
    }

    public void LavaDamage()
    {
        if (GameModeManager.Instance.GameMode.ModeState1 == GameModeBase.ModeState.Start)
        {
            SkillEffect lavaEffect = new SkillEffect();
            // Lava is reported as shooter "59" on the effect itself, while the damage call below
            // uses "0". That short id makes OnDamage count the hit.
            lavaEffect.shoterID = 59.ToString();
            lavaEffect.buffTarget = SkillEffect.BuffTargetType.Beatker;
            lavaEffect.SuperpositionMax = 1;
            if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaGuide)
            {
                lavaEffect.FxName = "Skill_1001_BurningEffect";
            }
            else if (GameDataManager.RoomType == RoomType.LavaRankDeadFight)
            {
                lavaEffect.FxName = "Skill_1001_BurningEffect2";
            }
            lavaEffect.effectType = SkillEffectType.LavaDamage;
            lavaEffect.buffProbability = 100f;
            lavaEffect.effectInterval = -1f;
            lavaEffect.effectTime = 0.5f;
            // In LavaGuide, characters other than the local player take a flat 10.
            if (GameDataManager.RoomType == RoomType.LavaGuide && LocalPlayerInstance != this)
            {
                OnDamage(10, "0", new List<SkillEffect> { lavaEffect }, 0);
            }
            else
            {
                // Elsewhere lava damage is min(count + 6, 10): 6, 7, 8, 9, then 10 from the fifth
                // hit on, since each call increments the count.
                OnDamage(Mathf.Min(LavaDamageCount + 6, 10), "0", new List<SkillEffect> { lavaEffect }, 0);
            }
        }
    }

    /// <summary>
    /// Serialises the effect and broadcasts it as a buff keyed skillId_effectType. An active Vacuum
    /// buff is interrupted first so the new pull takes over.
    /// </summary>
    public void HaulStateAddFromOutSide(SkillEffect se)
    {
        string jsonStr = JsonUtilityPlus.ToStringForJS(se.ToJson());
        if (playerStateNum[(int)PlayerState.Vacuum] > 0)
        {
            _buffManager.InterruptBuffByType(SkillEffectType.Vacuum);
        }
        Base_RPC_BuffAdd(RpcTarget.All, se.skillId + "_" + (int)se.effectType, jsonStr);
    }

    [SkipRenameAttribute]
    IEnumerator ShoveNewAdd(SkillEffect se)
    {
        yield return null;
    }

    /// <summary>
    /// Shows an emoji over the nameplate: any previous face goes back to the pool, and the new one
    /// pops in to 1 / playerScaleRate (0.5 at scale rate 2) and is hidden after 3 s.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator FaceShow(string iconStr)
    {
        if (nb != null)
        {
            if (nb.face != null)
            {
                GamePool.instance.RecycleGO(nb.face.name, nb.face.transform);
            }

            nb.SetFace(GamePool.instance.GetGO(iconStr));

            nb.face.gameObject.SetActive(true);
            nb.face.transform.localScale = Vector3.zero;

            faceTweener = nb.face.transform.DOScale(Vector3.one / ppData.playerScaleRate, 0.5f).SetEase(Ease.OutBack);
            yield return new WaitForSeconds(3.0f);
            nb.face.gameObject.SetActive(false);
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// After 0.4 s, ends the attack animation on every client and frees movement on the owner.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator StopAttack()
    {
        yield return new WaitForSeconds(0.4f);
        characterAni.SetInteger(Integer_skill, 0);
        photonView.RPC(Method_RPC_RunTrigger, RpcTarget.All);
        if (photonView.IsMine)
        {
            isAttack = false;
        }
    }

    /// <summary>
    /// Starts the configured attack animation. isAttack takes the skill's do-not-move flag, which
    /// blocks movement in JoyStickControlMove and SmartMove. The continuous skills 1005, 2008 and
    /// 3103 end after their continue time; others end after their attack delay.
    /// </summary>
    public void BeginAttackAni(int _skillId)
    {
        RefSkillInfo info = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(_skillId);
        if (info != null)
        {
            isAttack = info.skillDoNotMoveWhenAttack;
            characterAni.SetInteger(Integer_skill, info.skillAniNum);
            photonView.RPC(Method_RPC_AttackTrigger, RpcTarget.All);
            if (_skillId == 1005 || _skillId == 2008 || _skillId == 3103)
            {
                StartCoroutine(StopAttackAni(info.skillContinueTime));
            }
            else
            {
                StartCoroutine(StopAttackAni(info.skillAttackDelayTimes));
            }
        }
        else
        {
            DebugGame.LogError("未获得技能配置参数：_skillId=" + _skillId);
        }
    }

    /// <summary>
    /// Animation test mode swaps the configured delay for LaunchManager's test delay before the
    /// animation is ended.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator StopAttackAni(float delayTime)
    {
        if (LaunchManager.instance.inAniTestMode)
        {
            delayTime = LaunchManager.instance.testModeAniDelayTime;
        }
        yield return new WaitForSeconds(delayTime);
        characterAni.SetInteger(Integer_skill, 0);
        photonView.RPC(Method_RPC_RunTrigger, RpcTarget.All);
        if (photonView.IsMine)
        {
            isAttack = false;
        }
    }

    /// <summary>
    /// Spawns a pooled hit effect on this character, unless it is invincible, and schedules its
    /// recycling. offset lifts body-attached effects to the shot point's height above the root.
    /// </summary>
    public override void CreateOneHitEffect(Vector3 pos, HitPoolType hpType, string fromplayerID = null)
    {
        if (playerStateNum[(int)PlayerState.Invincible] > 0)
        {
            return;
        }
        GameObject hitGO = WeaponPool.instance.GetHitGO(hpType);
        Vector3 offset = new Vector3(0f, bulletShotPoint_T.position.y - transform.position.y, 0f);
        float destroyDelay = 1f;
        switch (hpType)
        {
            // World-placed effects go under effectStay_T at pos so they stay put; most others go
            // under effectObj so they follow the body.
            case HitPoolType.Chronosphere:
                hitGO.transform.SetParent(effectStay_T);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.position = pos + new Vector3(0f, -1f, 0f);
                break;
            case HitPoolType.SKILL_ID_2001:
            case HitPoolType.SKILL_ID_1005:
            case HitPoolType.SKILL_ID_0011:
            case HitPoolType.SKILL_ID_2003:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset + new Vector3(0f, 0.5f, 0f);
                break;
            case HitPoolType.SKILL_ID_4005:
            case HitPoolType.SKILL_ID_4007:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                destroyDelay = 1f;
                break;
            case HitPoolType.SKILL_ID_80003:
            case HitPoolType.SKILL_ID_7002:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                destroyDelay = 2f;
                break;
            case HitPoolType.SKILL_ID_80004_Speed:
            case HitPoolType.SKILL_ID_80004_Blood:
            case HitPoolType.SKILL_ID_80004_Attack:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset + new Vector3(0f, -0.5f, 0f);
                destroyDelay = 3f;
                break;
            case HitPoolType.SKILL_ID_80006:
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localPosition = offset;
                destroyDelay = 5f;
                break;
            case HitPoolType.SKILL_ID_80008:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                destroyDelay = 2f;
                break;
            case HitPoolType.SKILL_ID_80009_Hit1:
            case HitPoolType.SKILL_ID_80005:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset + new Vector3(0f, 1f, 0f);
                destroyDelay = 3f;
                break;
            case HitPoolType.SKILL_ID_7005:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset + new Vector3(0f, 0.5f, 0f);
                // This effect follows the body for 1.5 s, then moves under effectStay_T and stays
                // until 3.7 s have passed.
                hitGO.GetComponent<HitPoolTick>().OutParentRootDelay(1.5f, effectStay_T);
                destroyDelay = 3.7f;
                break;
            case HitPoolType.HIT_EFFECT_NONE:
            case HitPoolType.SKILL_ID_2101:
                hitGO.transform.SetParent(effectStay_T);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.position = pos;
                break;
            case HitPoolType.SKILL_ID_4004:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                break;
            case HitPoolType.SKILL_ID_0009:
            case HitPoolType.SKILL_ID_4003_1:
            case HitPoolType.SKILL_ID_4003_2:
            case HitPoolType.SKILL_ID_3005:
            case HitPoolType.SKILL_ID_2104:
            case HitPoolType.SKILL_ID_6010:
            case HitPoolType.SKILL_ID_4002:
            case HitPoolType.SKILL_ID_6009:
            case HitPoolType.SKILL_ID_6001:
            case HitPoolType.SKILL_ID_7001:
            case HitPoolType.SKILL_ID_3101:
            case HitPoolType.SKILL_ID_7004:
            case HitPoolType.SKILL_ID_3103:
            case HitPoolType.SKILL_ID_9007:
            case HitPoolType.SKILL_ID_80009_Hit2:
            case HitPoolType.SKILL_ID_1101:
            case HitPoolType.SKILL_ID_6108_1:
            case HitPoolType.SKILL_ID_6104:
            case HitPoolType.SKILL_ID_6004_Hit1:
            case HitPoolType.SKILL_ID_2103:
            case HitPoolType.SKILL_ID_7003:
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                break;
            // This effect is recycled at once, then DestorySelf is called again below with the
            // default 1 s.
            case HitPoolType.SKILL_ID_2008:
                hitGO.GetComponent<HitPoolTick>().DestorySelf(0f);
                break;
            case HitPoolType.CaptureTowerLight:
                DebugGame.Log("CaptureTowerLight", DebugColor.Null);
                destroyDelay = 2f;
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.SetParent(effectStay_T);
                hitGO.transform.position = pos;
                break;
            case HitPoolType.SKILL_BurningEffect:
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localPosition = offset;
                destroyDelay = 3f;
                break;
            // Unlisted types log and attach at shot height with the default 1 s life.
            default:
                DebugGame.Log("调用了未定义的受击特效" + hpType.ToString(), DebugColor.Red);
                hitGO.transform.SetParent(effectObj.transform);
                hitGO.transform.localScale = Vector3.one;
                hitGO.transform.localPosition = offset;
                break;
        }
        // Recycling needs a HitPoolTick on the pooled object.
        if (hitGO.GetComponent<HitPoolTick>() != null)
        {
            hitGO.GetComponent<HitPoolTick>().DestorySelf(destroyDelay);
        }
        else
        {
            DebugGame.LogError("未使用对象池对象请检查");
        }
    }

    /// <summary>
    /// Spawns a pooled attack effect for skill type apType and recycles it after stayTime. A remote
    /// invisible player shows none except 4002 and gets null, so callers must handle null.
    /// </summary>
    public GameObject CreateOneAttackEffect(AttackPoolType apType, Vector3 pos, float stayTime)
    {
        if (!photonView.IsMine && IsInvisible && apType != AttackPoolType.ATK_SKILL_ID_4002)
        {
            return null;
        }
        GameObject attackGO = WeaponPool.instance.GetAttackGO(apType);
        switch (apType)
        {
            case AttackPoolType.ATK_SKILL_ID_2001:
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.localScale = Vector3.one * 3f;
                attackGO.transform.position = pos;
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_1001:
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.localScale = Vector3.one * 3f;
                attackGO.transform.position = pos - new Vector3(0f, 0f, 0f);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_6002:
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.localScale = Vector3.one;
                // Type 6002 also spawns a weapon piece under this character that is recycled after
                // 0.8 s.
                attackGO.transform.position = new Vector3(pos.x, bulletShotPoint_T.position.y, pos.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                GameObject weaponGO = WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_6002, null);
                weaponGO.transform.SetParent(transform);
                weaponGO.transform.localScale = Vector3.one;
                weaponGO.transform.position = new Vector3(pos.x, bulletShotPoint_T.position.y, pos.z);
                weaponGO.GetComponent<PoolTick>().DestorySelf(0.8f);
                break;
            case AttackPoolType.ATK_SKILL_ID_6003:
                attackGO.transform.SetParent(effectObj.transform);
                attackGO.transform.localScale = Vector3.one;
                // Type 6003 sits just above the ground at the character's x and z.
                float groundY = 0.02f;
                attackGO.transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_4002:
                attackGO.transform.SetParent(transform);
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
                break;
            case AttackPoolType.ATK_SKILL_ID_3003:
                attackGO.transform.SetParent(effectObj.transform);
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
                break;
            case AttackPoolType.ATK_SKILL_ID_4004:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(characterAni.transform);
                attackGO.transform.position = bulletShotPoint_T.position;
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_6006:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectObjInPlayerAni.transform);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            // The 2101 effect is kept so Remove_Skill_2101Buff can end it early.
            case AttackPoolType.ATK_SKILL_ID_2101:
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.localScale = Vector3.one;
                Skill2101_EffectPoolTick = attackGO.GetComponent<AttackPoolTick>();
                attackGO.transform.position = pos - new Vector3(0f, 0.6f, 0f);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_6105:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectObjInPlayerAni.transform);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y + 0.4f, transform.position.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_6102_1:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y - 0.5f, transform.position.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            case AttackPoolType.ATK_SKILL_ID_6102_2:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
            // Type 3104 faces horizontally from the local player toward the camera, so it needs a
            // local player and a main camera.
            case AttackPoolType.ATK_SKILL_ID_3104:
                Vector3 cameraPos = Camera.main.transform.position;
                cameraPos.y = 0f;
                Vector3 localPlayerPos = LocalPlayerInstance.transform.position;
                localPlayerPos.y = 0f;
                Vector3 lookDir = cameraPos - localPlayerPos;
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectObj.transform);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
                attackGO.transform.rotation = Quaternion.LookRotation(lookDir);
                break;
            case AttackPoolType.ATK_SKILL_ID_80007:
            case AttackPoolType.ATK_SKILL_ID_80001:
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.SetParent(effectObj.transform);
                attackGO.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y - 0.5f, transform.position.z);
                break;
            default:
                attackGO.transform.SetParent(effectStay_T);
                attackGO.transform.localScale = Vector3.one;
                attackGO.transform.position = pos;
                attackGO.transform.rotation = characterAni.transform.rotation;
                break;
        }
        // The lifetime is applied only when the object has an AttackPoolTick; it is returned
        // either way.
        if (attackGO.GetComponent<AttackPoolTick>() != null)
        {
            attackGO.GetComponent<AttackPoolTick>().DestorySelf(stayTime);
        }
        else
        {
            DebugGame.LogError("未使用对象池对象请检查");
        }
        return attackGO;
    }

    /// <summary>
    /// Places obj at bornV3 + adjustV3 with this character's rotation. A stayTime of zero or less
    /// skips the recycle timer, so the object stays until something else removes it.
    /// </summary>
    public GameObject CreateOneObj(GameObject obj, Transform parent, float stayTime, Vector3 adjustV3, Vector3 bornV3, float adjustScaleRate = 1f)
    {
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one * adjustScaleRate;
        obj.transform.position = bornV3 + adjustV3;
        obj.transform.rotation = transform.rotation;
        if (stayTime > 0f)
        {
            if (obj.GetComponent<PoolTick>() != null)
            {
                obj.GetComponent<PoolTick>().DestorySelf(stayTime);
            }
            else if (obj.GetComponent<AttackPoolTick>() != null)
            {
                obj.GetComponent<AttackPoolTick>().DestorySelf(stayTime);
            }
            else
            {
                DebugGame.LogError("未使用对象池对象请检查");
            }
        }
        return obj;
    }

    public List<SkillEffect> GetSelfSkillEffectList(int _skillId)
    {
        return null;
    }

    /// <summary>
    /// Stops tracking a bullet and records its hit count without destroying it on screen, unlike
    /// RPC_DestroyBullet.
    /// </summary>
    public void DestroyBullet(int skillid, long tempid, int hittimes = 0)
    {
        if (bulletDic.ContainsKey(skillid))
        {
            SkillSystem skillSy = null;
            // The loop breaks right after Remove, so the enumerator is never advanced over the
            // changed list.
            foreach (SkillSystem item in bulletDic[skillid])
            {
                if (item.SSP.instanceID == tempid)
                {
                    bulletDic[skillid].Remove(item);
                    skillSy = item;
                    break;
                }
            }
            if (skillSy != null)
            {
                skillSy.SSP.hitTimes = hittimes;
            }
        }
    }

    /// <summary>
    /// Swaps between the freeze material and the normal material; Base_RefreshState calls it
    /// whenever states change.
    /// </summary>
    public void PlayerFreezeShow(bool isFreeze)
    {
        if (isFreeze)
        {
            smRender.material = freezeMaterial;
        }
        else
        {
            smRender.material = normalMaterial;
        }
    }
    /// <summary>
    /// A network hit effect also plays this character's hurt flash.
    /// </summary>
    [PunRPC]
    protected override void RPC_HitBulletEffectShow()
    {
        base.RPC_HitBulletEffectShow();
        PlayerHurtShow();
    }
    public void PlayerHurtShow()
    {
        StartCoroutine(HurtShow());
    }

    /// <summary>
    /// A hit on a character whose renderer is off clears its Invisible state. A visible character
    /// plays the hit animation and turns the hurt flash on for 0.3 s, and the owning human's camera
    /// shakes.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator HurtShow()
    {
        if (!smRender.enabled)
        {
            playerStateNum[(int)PlayerState.Invisible] = 0;
            Base_RefreshState(false);
        }
        else
        {
            characterAni.SetTrigger(Trigger_hit);
            _beAtk = true;
            Base_RefreshState(true);
        }
        if (photonView.IsMine && !isRobot)
        {
            FollowTarget.instance.ShakeCamera_BeAtk();
        }
        // After the flash, the state refresh puts the normal or freeze material back.
        yield return new WaitForSeconds(0.3f);
        _beAtk = false;
        Base_RefreshState(false);
    }

    /// <summary>
    /// After base handling, game-mode damage goes to the lava-room shove logic.
    /// </summary>
    protected override void OnGameModeDamageReceive(int _damage, string shoterID, string skillId, float thrust)
    {
        base.OnGameModeDamageReceive(_damage, shoterID, skillId, thrust);
        OnWarlockDamage(skillId, thrust, shoterID);
    }


    /// <summary>
    /// Lava-room knockback. A hit with thrust from a real player, whose id is longer than three
    /// characters, is broadcast as a shove when a rune skill id is set. For robot shooters the
    /// thrust is scaled by 0.5 + AiLevel × 0.1 of this controller, so AiLevel 3 gives 0.8.
    /// </summary>
    void OnWarlockDamage(string skillId, float thrust, string shoterID)
    {
        // Invincible characters return here, before RuneSkillId is cleared.
        if (playerStateNum[(int)PlayerState.Invincible] > 0)
        {
            return;
        }
        if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight || GameDataManager.RoomType == RoomType.LavaGuide)
        {
            if (thrust != 0)
            {
                if (shoterID.Length > 3 && !string.IsNullOrEmpty(RuneSkillId))
                {

                    CharacterBaseCtrl baseCtrl = null;
                    baseCtrl = RoomDataManager.instance.GetPlayerCtrl(shoterID);
                    if (baseCtrl != null)
                    {
                        photonView.RPC(Method_RPC_ShoveNewAdd, RpcTarget.All, shoterID, thrust * (baseCtrl.isRobot ? (0.5f + AiLevel * 0.1f) : 1));
                    }
                }
            }
        }

        // The rune skill id is consumed by each damage event that gets this far.
        RuneSkillId = string.Empty;
    }
    /// <summary>
    /// Applies an absolute health value from the network once initialised. The killer id and time
    /// are recorded for real shooters; an environmental hit replaces the killer only when that
    /// record is more than 5 LocalServerTime units old. Health 0 starts the death sequence.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator IE_ChangeHP(int _hp, string shoterID)
    {
        while (!InitDown)
        {
            yield return new WaitForEndOfFrame();
        }
        // Dead characters ignore health updates, so death runs once until rebirth.
        if (!HasDead)
        {
            health = _hp;
            if (shoterID.Length > 3)
            {
                ppData.wasKilledby_ID = shoterID;
                ppData.wasKilledTime = GameDataManager.LocalServerTime;
            }
            else if (ppData.wasKilledby_ID.Length > 3 &&
                     ppData.wasKilledTime + 5 < GameDataManager.LocalServerTime)
            {
                ppData.wasKilledby_ID = shoterID;
            }

            if (_hp == 0)
            {
                StartCoroutine(OnDeath(shoterID));
            }
        }
    }

    /// <summary>
    /// Heals through Base_AddBlood once initialised, which acts only on the owner and shows the
    /// heal flash.
    /// </summary>
    [SkipRenameAttribute]
    IEnumerator IE_AddHP(int _hp, string shoterID)
    {
        while (!InitDown)
        {
            yield return new WaitForEndOfFrame();
        }

        Base_AddBlood(_hp, false);
    }


    /// <summary>
    /// Chooses the body material. A hit uses the hurt texture (Self for the local player, Other for
    /// others) and a timer ends the flash after 300 ms. A heal with isAddHp uses the heal texture
    /// for 200 ms. Otherwise the normal material returns unless a BecomeSheep buff is active.
    /// </summary>
    void SetHurtMaterial(bool isAddHp = false)
    {
        if (!InitDown)
        {
            return;
        }
        // When a hit or heal flag is set, both outcomes end by assigning the hurt material.
        if (_beAtk || isTreat)
        {
            if (!isAddHp && _beAtk)
            {
                if (this == LocalPlayerInstance)
                {
                    _hurtMaterial.SetTexture("_MatCap", HurtTexture_Self);
                }
                else
                {
                    _hurtMaterial.SetTexture("_MatCap", HurtTexture_Other);
                }
                // After the timer the flag is cleared and the state refresh restores the material.
                TimerSystem.Inst.AddTimer(300, () =>
             {
                 _beAtk = false;
                 Base_RefreshState(false);
             });
            }
            else if (isAddHp && isTreat)
            {
                _hurtMaterial.SetTexture("_MatCap", HurtTexture_AddHp);
                TimerSystem.Inst.AddTimer(200, () =>
              {
                  isTreat = false;
                  Base_RefreshState(false);
              });
            }
            smRender.material = _hurtMaterial;
        }
        else
        {
            // Normal material is not restored while the BecomeSheep buff is active.
            if (_buffManager.GetBuff(SkillEffectType.BecomeSheep) == null)
            {
                smRender.material = normalMaterial;
            }
        }
    }

    /// <summary>
    /// Shows or hides buff effects by toggling the first grandchild of each child under the three
    /// effect roots. Children with no children are skipped, and only differing states are changed.
    /// </summary>
    public void SetBuffObjActive(bool isActive)
    {
        int length = effectObj.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            if (effectObj.transform.GetChild(i).childCount > 0)
            {
                Transform t = effectObj.transform.GetChild(i).GetChild(0);
                if (t != null)
                {
                    if (t.gameObject.activeSelf != isActive)
                    {
                        t.gameObject.SetActive(isActive);
                    }
                }
            }
        }
        length = effectObjInPlayerAni.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            if (effectObjInPlayerAni.transform.GetChild(i).childCount > 0)
            {
                Transform t = effectObjInPlayerAni.transform.GetChild(i).GetChild(0);
                if (t != null)
                {
                    if (t.gameObject.activeSelf != isActive)
                    {
                        t.gameObject.SetActive(isActive);
                    }
                }
            }
        }
        length = effectObjInPlayerBone.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            if (effectObjInPlayerBone.transform.GetChild(i).childCount > 0)
            {
                Transform t = effectObjInPlayerBone.transform.GetChild(i);
                if (t != null)
                {
                    Transform t2 = t.GetChild(0);
                    if (t2 != null)
                    {
                        if (t2.gameObject.activeSelf != isActive)
                        {
                            t2.gameObject.SetActive(isActive);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates the deceleration effect once; the null check keeps repeated calls from stacking
    /// copies until Delay_Hero_Death clears it.
    /// </summary>
    private void Delay_Hero_Deceleration()
    {
        if (decelerationEffectPoolTick == null)
        {
            decelerationEffectPoolTick = WeaponPool.instance.GetHitGO(HitPoolType.HERO_DECELERATION).GetComponent<HitPoolTick>();

            decelerationEffectPoolTick.transform.SetParent(effectObj.transform);
            decelerationEffectPoolTick.transform.localScale = Vector3.one;
            decelerationEffectPoolTick.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y, transform.position.z);
            decelerationEffectPoolTick.transform.rotation = characterAni.transform.rotation;
        }
    }

    /// <summary>
    /// Creates the silence effect once, 0.75 units above shot height, with the same once-only rule.
    /// </summary>
    private void Delay_Hero_Silent()
    {
        if (silentEffectPoolTick == null)
        {
            silentEffectPoolTick = WeaponPool.instance.GetHitGO(HitPoolType.HERO_SILENT).GetComponent<HitPoolTick>();
            silentEffectPoolTick.transform.SetParent(effectObj.transform);
            silentEffectPoolTick.transform.localScale = Vector3.one;
            silentEffectPoolTick.transform.position = new Vector3(transform.position.x, bulletShotPoint_T.position.y + 0.75f, transform.position.z);
            silentEffectPoolTick.transform.rotation = characterAni.transform.rotation;

        }
    }

    /// <summary>
    /// Unlike PlayerChangeArea, this keeps at most one copy of each area key.
    /// </summary>
    public void PlayerChangeAreaForFireSmoke(string targetArea, bool isEnter = true)
    {
        if (isEnter)
        {
            if (!AreaNumberList.Contains(targetArea))
            {
                AreaNumberList.Add(targetArea);
            }
        }
        else
        {
            if (AreaNumberList.Contains(targetArea))
            {
                AreaNumberList.Remove(targetArea);
            }
        }
    }

    /// <summary>
    /// Shows or hides the body, weapon, buff effects and nameplate together. A dead or
    /// rebirth-hidden character cannot be shown, and HideSkin blocks showing but still allows
    /// hiding.
    /// </summary>
    public void PlayerBodyActive(bool _b)
    {
        if (health <= 0 || onRebornHide)
        {
            if (_b)
            {
                _b = false;
            }
        }

        if (_b && playerStateNum[(int)PlayerState.HideSkin] > 0)
        {
            return;
        }

        if (smRender.enabled != _b)
        {
            smRender.enabled = _b;
        }
        _wponComponent.Wpon.SetActive(_b);
        SetBuffObjActive(_b);
        nb.Active(_b);
    }

    /// <summary>
    /// Returns milliseconds elapsed since the Unix epoch, with the epoch converted to local time;
    /// ticks divided by 10000 give milliseconds.
    /// </summary>
    public long GetBulletID()
    {
        DateTime dtNow = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
        long t = (DateTime.Now.Ticks - dtNow.Ticks) / 10000;
        return t;
    }

    /// <summary>
    /// Accepts a reflect request only when no recent one for the same skill from the same player
    /// has an instance id within 1000. Only the last eight digits of the id are compared: 123456789
    /// becomes 23456789, and a stored 23457000 is 211 away, so the request is rejected.
    /// </summary>
    public bool CanReflect(long instanceID, int skillid, string playerid)
    {
        long temp = instanceID % 100000000;
        if (reflectSkillDic.ContainsKey(skillid))
        {
            foreach (var item in reflectSkillDic[skillid])
            {
                if (item.fromPlayerID == playerid)
                {
                    if (Mathf.Abs(item.instanceId - temp) < 1000)
                    {
                        return false;
                    }
                }
            }
        }
        else
        {
            // The first request for a skill id creates its list.
            reflectSkillDic.Add(skillid, new List<ReflectData>());
        }

        //添加新的反弹数据
        ReflectData newData = new ReflectData();
        newData.instanceId = temp;
        newData.fromPlayerID = playerid;
        reflectSkillDic[skillid].Add(newData);
        // Only the five most recent accepted records per skill are kept.
        if (reflectSkillDic[skillid].Count > 5)
        {
            reflectSkillDic[skillid].RemoveAt(0);
        }
        return true;
    }

    /// <summary>
    /// Bean pickup on the owner while alive. Exp is multiplied by 1 + playerExpRate + ExpSpeed and
    /// floored. Bean type decides extra healing, a passive pick, a crystal or an armour effect, and
    /// at most one level-up happens per call.
    /// </summary>
    public void EatBean(string id, int _initExp, int beanType, int skID)
    {
        if (HasDead || health <= 0 || !photonView.IsMine)
        {
            return;
        }
        _initExp = Mathf.FloorToInt(_initExp * (1 + ppData.playerExpRate + _totalAddition.Add.ExpSpeed));
        if (!isRobot)
        {
            playerExp += _initExp;
            playerScore += _initExp;
        }
        else
        {
            // Robots gain max(1, ⌊exp × 0.142 × AiLevel⌋), so 10 exp at level 3 gives 4.
            playerExp += Mathf.Max(1, (int)(_initExp * 0.142f * AiLevel));
            playerScore += Mathf.Max(1, (int)(_initExp * 0.142f * AiLevel));
        }

        int addHp = 0;
        switch ((BuildingPoolType)beanType)
        {
            case BuildingPoolType.BEAN_1: addHp = 0;
                break;
            case BuildingPoolType.BEAN_2: addHp = 0;
                break;
            case BuildingPoolType.BEAN_3: addHp = 0;
                break;
            // Red crystals heal 30; unlisted types heal 1.
            case BuildingPoolType.BEAN_4_RedCrystal: addHp = 30;
                break;
            // Passive beans add a point and open a random passive choice in the local button UI.
            case BuildingPoolType.BEAN_5_PassiveSK:
                ppData.PassivePoint += 1;
                PlayerButtonEventReg.instance.PassivePanel.CreateRandomSkill(this);
                break;
            case BuildingPoolType.BEAN_6_CrystalKey:
                addHp = 0;
                AddCrystalNum(1);
                if (GameDataManager.IsOpenGuide && GameDataManager.GuideLevel < 2)
                {
                    MyGameManager.Instance.UpdateLocalGuide(7);
                }
                break;
            // Boss balls summon the armour robot on every client, or fully repair existing armour
            // through a negative-damage call.
            case BuildingPoolType.BEAN_7_BossBall:
                if (armouredCom == null)
                {
                    photonView.RPC(Method_RPC_SuperEvolve, RpcTarget.All, (int)SceneItemName.Robot_001);
                }
                else
                {
                    armouredCom.OnDamage(-armouredCom.maxHealth);
                }
                break;
            default: addHp = 1;
                break;
        }

        if (addHp > 0)
        {
            Base_AddBlood(addHp, true);
        }
        // Only one level is gained per call: with max exp 100, 250 exp becomes level +1 and 150
        // exp.
        if (playerExp >= ppData.playerMaxExp)
        {
            // Do LevelUp stuff
            playerLevel++;
            playerExp -= (int)(long)ppData.playerMaxExp;
            _scale = ppData.playerScaleRate;

        }
    }

    /// <summary>
    /// Owner-only exp and score award with the same one-level-per-call rule as EatBean.
    /// </summary>
    public void AddScore(int _Exp)
    {
        if (photonView.IsMine)
        {
            playerExp += _Exp;
            playerScore += _Exp;
            if (playerExp >= ppData.playerMaxExp)
            {
                // Do LevelUp stuff
                playerLevel++;
                playerExp -= (int)(long)ppData.playerMaxExp;
                _scale = ppData.playerScaleRate;
            }
        }
    }

    /// <summary>
    /// Saves the original config only on the first override, so nested overrides still restore the
    /// first value.
    /// </summary>
    public void SetAIConfig(int configId)
    {
        if (_oldConfigId == 0)
        {
            _oldConfigId = AIConfigId;
        }
        AIConfigId = configId;
    }

    public void ResumeConfigId()
    {
        AIConfigId = _oldConfigId;
        _oldConfigId = 0;
    }

    #region 升级刷新
    /// <summary>
    /// Sets max health by room: 200 in ranked lava rooms, and in LavaGuide 200 for the local player
    /// and 60 for others. It also resets the base scale, stores the level and fills health when the
    /// level is 1.
    /// </summary>
    private void RefreshLevelInfo(byte level)
    {
        if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight)
        {
            ppData.playerMaxHealth = 200;
        }
        else if (GameDataManager.RoomType == RoomType.LavaGuide)
        {
            if (LocalPlayerInstance == this)
            {
                ppData.playerMaxHealth = 200;
            }
            else
            {
                ppData.playerMaxHealth = 60;
            }
        }
        _scale = 1;
        maxHealth = ppData.playerMaxHealth;
        ppData.Level = level;
        if (nb != null)
        {
            nb.SetLevel(level);
        }
        if (ppData.Level == 1)
        {
            health = maxHealth;
        }
    }

    /// <summary>
    /// Sums passive-skill values by item id into ppData rates and applies the room's max health.
    /// The change from _curMaxHeadth is then added as health, so a max raised from 150 to 200 heals
    /// 50 and a lowered max removes health, with the result clamped.
    /// </summary>
    private void RefreshPPData(int _curMaxHeadth)
    {
        ObscuredFloat hpRate = 0.0f;
        ObscuredFloat speedRate = 0.0f;
        ObscuredFloat reduceRate = 0.0f;
        ObscuredFloat apRate = 0.0f;
        ObscuredFloat doubleRate = 0.0f;
        ObscuredFloat coolDownRate = 0.0f;
        ObscuredFloat vampireRate = 0.0f;
        ObscuredInt regionValue = 0;
        ObscuredFloat bloodRate = 0;
        ObscuredFloat expRate = 0;
        ObscuredFloat playerRate_5011 = 0;
        ObscuredFloat playerRate_5012 = 0;
        ObscuredFloat playerRate_5013 = 0;
        ObscuredInt playerValue_5014 = 0;
        ObscuredInt playerValue_5015 = 0;
        // Passive ids with no skill or skill info are skipped.
        for (int i = 0; i < ppData.passiveSkillIdList.Count; i++)
        {

            RefSkill skill = BaseRefDataSingleton<RefSkillList>.Instance.GetRefSkillBySkillId(ppData.passiveSkillIdList[i]);
            if (skill == null)
            {
                continue;
            }
            RefSkillInfo info = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skill.itemId);
            if (info == null)
            {
                continue;
            }
            switch (skill.itemId)
            {
                case 5001: hpRate += info.skillValueRate;
                    break;
                case 5002: speedRate += info.skillValueRate;
                    break;
                case 5003: reduceRate += info.skillValueRate;
                    break;
                case 5004: apRate += info.skillValueRate;
                    break;
                case 5005: coolDownRate += info.skillValueRate;
                    break;
                case 5006: doubleRate += info.skillValueRate;
                    break;
                case 5007: vampireRate += info.skillValueRate;
                    break;
                case 5008: regionValue += info.skillValue;
                    break;
                case 5009: bloodRate += info.skillValueRate;
                    break;
                case 5010: expRate += info.skillValueRate;
                    break;
                case 5011: playerRate_5011 += info.skillValueRate;
                    break;
                case 5012: playerRate_5012 += info.skillValueRate;
                    break;
                case 5013: playerRate_5013 += info.skillValueRate;
                    break;
                case 5014: playerValue_5014 += info.skillValue;
                    break;
                case 5015: playerValue_5015 += info.skillValue;
                    break;
            }
        }
        hpRate += _totalAddition.Add.PlayerHpPer;
        //本地属性上限
        if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight)
        {
            // Ranked lava rooms fix max health at 200 and LavaGuide at 50; other rooms keep the
            // current value.
            ppData.playerMaxHealth = 200;
        }
        else if (GameDataManager.RoomType == RoomType.LavaGuide)
        {
            ppData.playerMaxHealth = 50;
        }

        if ((float)hpRate > 0)
        {
            DebugGame.Log("<Color=Yellow>自身最大血量增幅：" + hpRate + "</Color>", DebugColor.Null);
        }

        ppData.playerReduceRate = reduceRate;
        ppData.playerSpeedRate = 1.0f;
        ppData.playerApRate = 1.0f;
        ppData.playerCoolCDRate = coolDownRate;
        ppData.playerDoubleRate = doubleRate;
        ppData.playerVampireRate = vampireRate;
        ppData.playerRegionValue = regionValue;
        ppData.playerBloodRate = bloodRate;
        ppData.playerExpRate = expRate;
        ppData.player_5011_Rate = playerRate_5011;
        ppData.player_5012_Rate = playerRate_5012;
        ppData.player_5013_Rate = playerRate_5013;
        ppData.player_5014_Value = playerValue_5014;
        ppData.player_5015_Value = playerValue_5015;

        maxHealth = ppData.playerMaxHealth;
        // Base_AddBlood acts only on the owner while alive, with no flash.
        Base_AddBlood(ppData.playerMaxHealth - _curMaxHeadth, true);
        _scale = 1;
        // Armour scale is set to the inverse of the player's scale rate.
        if (armouredCom != null)
        {
            armouredCom.transform.localScale = Vector3.one * (1.0f / ppData.playerScaleRate);
        }
    }

    /// <summary>
    /// Records the skill pick for the fight task, then adds the passive on every client by id.
    /// </summary>
    public void SetPassiveSkill(PassiveData dt)
    {
        _isCreateRandomSkill = false;
        FightTaskInfoBase f_task = new FightTaskInfoBase(TaskType.GetSkillsOneGame, (int)GameDataManager.RoomType, 1);
        GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.CalculateFightTask, f_task);

        photonView.RPC(Method_RPC_SetPassiveSkillIdList, RpcTarget.All, dt.Id);
    }
    #endregion

    /// <summary>
    /// Death cleanup, run from RPC_SetHealthUIActive(false): clears areas and all state counters,
    /// plays the death effect, lifts silence, stops continuous skills and destroys held state
    /// effects.
    /// </summary>
    void Delay_Hero_Death()
    {
        AreaNumberList.Clear();
        GameObject hpObj = WeaponPool.instance.GetHitGO(HitPoolType.HERO_DEATH);
        hpObj.transform.SetParent(BuildingPool.instance.poolObjStay_T);
        hpObj.transform.localScale = Vector3.one;
        hpObj.transform.position = transform.position;

        Array.Clear(playerStateNum, 0, 20);

        // StopCoroutine with a string only stops a coroutine started with the same string.
        StopCoroutine("SlienceReset");
        if (photonView.IsMine && !isRobot)
        {
            PlayerButtonEventReg.instance.SilenceAllSkill(false);
        }

        // Ends any continuous skill and its callback and resets the animation.
        Base_ContinueSkillStop();

        if (silentEffectPoolTick != null)
        {
            silentEffectPoolTick.DestorySelf();
            silentEffectPoolTick = null;
        }

        if (decelerationEffectPoolTick != null)
        {
            decelerationEffectPoolTick.DestorySelf();
            decelerationEffectPoolTick = null;
        }

        if (newShoveEffectPoolTick != null)
        {
            newShoveEffectPoolTick.DestorySelf();
            newShoveEffectPoolTick = null;
        }

        if (hpObj.GetComponent<HitPoolTick>() != null)
        {
            hpObj.GetComponent<HitPoolTick>().DestorySelf(1);

        }
        else
        {
            DebugGame.LogError("未使用对象池对象请检查");
        }
    }

    /// <summary>
    /// Ends the 2101 effect: Vacuum is cleared directly, Invincible and RecoverHP buffs are
    /// interrupted if set, and the held effect is recycled at once.
    /// </summary>
    public void Remove_Skill_2101Buff()
    {
        if (playerStateNum[(int)PlayerState.Vacuum] > 0)
        {
            playerStateNum[(int)PlayerState.Vacuum] = 0;
        }
        if (playerStateNum[(int)PlayerState.Invincible] > 0)
        {
            _buffManager.InterruptBuffByType(SkillEffectType.Invincible);
        }
        if (playerStateNum[(int)PlayerState.RecoverHP] > 0)
        {
            _buffManager.InterruptBuffByType(SkillEffectType.RecoverHP);
        }
        if (Skill2101_EffectPoolTick != null && Skill2101_EffectPoolTick.gameObject != null)
        {
            Skill2101_EffectPoolTick.DestorySelf(0f);
        }
        Base_RefreshState(false);
    }

    /// <summary>
    /// Creates events for every listed skill except 6003, which is always added here as an
    /// effect-only event whether or not it is in the list.
    /// </summary>
    public void InitSkillEvent(List<int> skillList)
    {
        for (int i = 0; i < skillList.Count; i++)
        {
            if (skillList[i] != 6003)
            {
                InitBaseEventWithID(skillList[i]);
            }
        }
        if (!baseSkillEventDic.ContainsKey(6003))
        {
            SkillEvent_OnlyEffectSK onlyEffectEvent = gameObject.AddComponent<SkillEvent_OnlyEffectSK>();
            onlyEffectEvent.Init(6003, this);
            baseSkillEventDic.Add(6003, onlyEffectEvent);
        }
    }

    /// <summary>
    /// Adds one skill-event component for skillid, chosen by skill kind. An id already present
    /// returns early, so each id gets one component.
    /// </summary>
    public void InitBaseEventWithID(int skillid)
    {
        if (baseSkillEventDic.ContainsKey(skillid))
        {
            return;
        }
        switch (skillid)
        {
            case 6107:
            case 4003:
            case 4004:
            case 4008:
            case 1001:
            case 2001:
            case 7002:
            case 2103:
            case 3001:
            case 3002:
            case 3102:
            case 4101:
            case 9001:
            case 9007:
                SkillEvent_Shot shotEvent = gameObject.AddComponent<SkillEvent_Shot>();
                shotEvent.Init(skillid, this);
                baseSkillEventDic.Add(skillid, shotEvent);
                break;
            case 1002:
                SkillEvent_ID1002 event1002 = gameObject.AddComponent<SkillEvent_ID1002>();
                event1002.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event1002);
                break;
            case 1005:
            case 2008:
            case 3103:
                SkillEvent_ContinueSK continueEvent = gameObject.AddComponent<SkillEvent_ContinueSK>();
                continueEvent.Init(skillid, this);
                baseSkillEventDic.Add(skillid, continueEvent);
                break;
            case 1007:
                SkillEvent_ID1007 event1007 = gameObject.AddComponent<SkillEvent_ID1007>();
                event1007.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event1007);
                break;
            case 2003:
            case 7001:
                SkillEvent_ID2003 event2003 = gameObject.AddComponent<SkillEvent_ID2003>();
                event2003.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event2003);
                break;
            case 6003:
            case 6005:
            case 6102:
            case 6105:
            case 4002:
            case 2004:
            case 2101:
            case 3003:
            case 3104:
                SkillEvent_OnlyEffectSK onlyEffectEvent = gameObject.AddComponent<SkillEvent_OnlyEffectSK>();
                onlyEffectEvent.Init(skillid, this);
                baseSkillEventDic.Add(skillid, onlyEffectEvent);
                break;
            case 6001:
            case 6004:
            case 6007:
            case 6009:
            case 6010:
            case 6101:
            case 6103:
            case 6104:
            case 6106:
            case 6108:
            case 4005:
            case 4007:
            case 1003:
            case 1004:
            case 2002:
            case 7003:
            case 7004:
            case 7005:
            case 2102:
            case 2104:
            case 3005:
            case 3101:
            case 1101:
                SkillEvent_CircleSK circleEvent = gameObject.AddComponent<SkillEvent_CircleSK>();
                circleEvent.Init(skillid, this);
                baseSkillEventDic.Add(skillid, circleEvent);
                break;
            case 4001:
                SkillEvent_ID4001 event4001 = gameObject.AddComponent<SkillEvent_ID4001>();
                event4001.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event4001);
                break;
            case 6002:
                SkillEvent_ID6002 event6002 = gameObject.AddComponent<SkillEvent_ID6002>();
                event6002.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event6002);
                break;
            case 6006:
                SkillEvent_ID6006 event6006 = gameObject.AddComponent<SkillEvent_ID6006>();
                event6006.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event6006);
                break;
            case 6008:
                SkillEvent_ID6008 event6008 = gameObject.AddComponent<SkillEvent_ID6008>();
                event6008.Init(skillid, this);
                baseSkillEventDic.Add(skillid, event6008);
                break;
            // An unlisted id only logs, leaving no dictionary entry.
            default:
                DebugGame.LogError("初始化技能事件出现未配置技能，未配置ID = " + skillid);
                break;
        }
    }

    /// <summary>
    /// Applies the hero passive: a permanent aura effect, a larger bean pickup radius, or a passive
    /// component (80009 also gets a circle skill event). Any existing baseHeroPassiveSkill is
    /// initialised with the given id, including one set by an earlier call.
    /// </summary>
    public void InitBaseHeroPassiveSkillByID(int passiveID)
    {
        switch (passiveID)
        {
            case 80001:
                CreateOneAttackEffect(AttackPoolType.ATK_SKILL_ID_80001, transform.position, 999f);
                break;
            case 80002:
                beanCollector.radius = 2.275f;
                break;
            case 80004:
                baseHeroPassiveSkill = gameObject.AddComponent<HeroPassive_80004>();
                break;
            case 80006:
                baseHeroPassiveSkill = gameObject.AddComponent<HeroPassive_80006>();
                break;
            case 80009:
                baseHeroPassiveSkill = gameObject.AddComponent<HeroPassive_80009>();
                if (!baseSkillEventDic.ContainsKey(80009))
                {
                    SkillEvent_CircleSK circleEvent = gameObject.AddComponent<SkillEvent_CircleSK>();
                    circleEvent.Init(80009, this);
                    baseSkillEventDic.Add(80009, circleEvent);
                }
                break;
        }
        if (baseHeroPassiveSkill != null)
        {
            baseHeroPassiveSkill.Init(this, passiveID);
        }
    }

    /// <summary>
    /// Unsubscribes from scene loads and hides the nameplate.
    /// </summary>
    public override void OnDisable()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
        if (nb != null)
        {
            nb.Active(false);
        }

    }

    void CalledOnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Forwards the loaded scene's build index.
    /// </summary>
    void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode loadingMode)
    {
        CalledOnLevelWasLoaded(scene.buildIndex);
    }

    /// <summary>
    /// Unity's overloaded equality makes this true for a destroyed object, so no coroutine is
    /// started on it. The coroutine is started by name.
    /// </summary>
    public override void OnMasterClientSwitched(Player newMasterClient)
    {
        if (this == null)
        {
            return;
        }
        StartCoroutine(Method_SwitchMaster, newMasterClient);
    }

    /// <summary>
    /// Waits for initialisation, then rebuilds AI ownership after a master change. The new master
    /// restarts robot AI and frees robots from movement-blocking buffs. Every other case, including
    /// human players, clears the AI, AI-move and skill components.
    /// </summary>
    [SkipRenameAttribute]
    private IEnumerator IE_SwitchMaster(Player newMasterClient)
    {
        while (!InitDown)
        {
            yield return new WaitForEndOfFrame();
        }
        DebugGame.Log("玩家预制体" + ppData.NickName + "触发房主切换逻辑，新房主为" + newMasterClient.NickName, DebugColor.Custom_PurplePlus);

        BaseRefDataSingleton<AIConfigList>.Instance.ResetAIConfig();
        // On clients that are not master, robot copies lose movement-blocking buffs.
        if (!PhotonNetwork.IsMasterClient && isRobot)
        {
            RemoveCanMoveBuff();
        }
        if (this.isRobot && PhotonNetwork.IsMasterClient)
        {
            DebugGame.LogWarning("机器人重启", DebugColor.Custom_PurplePlus);
            onRebornHide = false;
            search_T.gameObject.SetActive(false);
            // Outside the lava rooms a dead robot is revived when the master changes.
            if (HasDead && GameDataManager.RoomType != RoomType.LavaRank && GameDataManager.RoomType != RoomType.LavaRankDeadFight && GameDataManager.RoomType != RoomType.LavaGuide)
            {
                OnReborn();
            }
            AI_Init();
            RemoveCanMoveBuff();
        }
        else
        {
            DebugGame.LogWarning("机器人清空", DebugColor.Custom_PurplePlus);
            RemoveAIComponents();
        }
    }

    /// <summary>
    /// Clears and nulls the AI-move, skill and AI components so Update stops ticking them.
    /// </summary>
    private void RemoveAIComponents()
    {
        if (_aiMoveComponent != null)
        {
            _aiMoveComponent.Clear();
            _aiMoveComponent = null;
        }
        if (_skillComponent != null)
        {
            _skillComponent.Clear();
            _skillComponent = null;
        }
        if (_aiComponent != null)
        {
            _aiComponent.Clear();
            _aiComponent = null;
        }
    }

    /// <summary>
    /// Restores default speed and interrupts each buff type that stops or forces movement.
    /// </summary>
    private void RemoveCanMoveBuff()
    {
        moveSpeed = moveSpeedDefault;
        _buffManager.InterruptBuffByType(SkillEffectType.Freeze);
        _buffManager.InterruptBuffByType(SkillEffectType.Vacuum);
        _buffManager.InterruptBuffByType(SkillEffectType.STOP);
        _buffManager.InterruptBuffByType(SkillEffectType.Silent);
        _buffManager.InterruptBuffByType(SkillEffectType.Haul);
        _buffManager.InterruptBuffByType(SkillEffectType.HaulToPosition);
        _buffManager.InterruptBuffByType(SkillEffectType.Shove);
        _buffManager.InterruptBuffByType(SkillEffectType.WarlockShove);
    }

    /// <summary>
    /// Streams ten values in a fixed order: owner id, robot flag, health, accumulated damage, exp,
    /// score, level, crystals, score string and ping. Writer and reader must keep the same order
    /// and types.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        {
            stream.SendNext(OwnerID);
            stream.SendNext(isRobot);
            // Protected values are decrypted before sending, so the stream carries plain values.
            stream.SendNext(health.GetDecrypted());
            stream.SendNext(accumulationDamage.GetDecrypted());
            stream.SendNext(playerExp.GetDecrypted());
            stream.SendNext(playerScore.GetDecrypted());
            stream.SendNext(playerLevel.GetDecrypted());
            stream.SendNext(playerCrystalNum.GetDecrypted());
            stream.SendNext(ppDataScoreStr.GetDecrypted());
            stream.SendNext(playerPing);

        }
        else
        {
            OwnerID = (string)stream.ReceiveNext();
            isRobot = (bool)stream.ReceiveNext();
            // The casts must match the sent types (int health, float damage, byte level), or the
            // unboxing throws.
            health = (int)stream.ReceiveNext();
            accumulationDamage = (float)stream.ReceiveNext();
            playerExp = (int)stream.ReceiveNext();
            playerScore = (int)stream.ReceiveNext();
            playerLevel = (byte)stream.ReceiveNext();
            playerCrystalNum = (int)stream.ReceiveNext();
            ppDataScoreStr = (string)stream.ReceiveNext();
            playerPing = (byte)stream.ReceiveNext();

        }
    }

    /// <summary>
    /// Clamps crystals to 0..999. Spending (a negative add) counts toward the hook-use fight task,
    /// and the local player's listeners receive the new count. LocalPlayerInstance must be set.
    /// </summary>
    public void AddCrystalNum(int add)
    {
        playerCrystalNum = Mathf.Clamp(playerCrystalNum + add, 0, 999);

        if (add < 0)
        {
            FightTaskInfoBase f_task = new FightTaskInfoBase(TaskType.UseHookOneGame, (int)GameDataManager.RoomType, 1);
            GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.CalculateFightTask, f_task);
        }

        if (LocalPlayerInstance.OwnerID == OwnerID && crystalUpdateDelegate != null)
        {
            crystalUpdateDelegate(playerCrystalNum);
        }
    }

    /// <summary>
    /// Adds a listener to the crystal-update delegate; UnRegisterCrystalUpdate removes one.
    /// </summary>
    public void RegisterCrystalUpdate(System.Action<int> act)
    {
        crystalUpdateDelegate += act;
    }

    public void UnRegisterCrystalUpdate(System.Action<int> act)
    {
        crystalUpdateDelegate -= act;
    }

    /// <summary>
    /// Removes a tracked bullet and destroys it with its effect. Skill 3102 is not destroyed; its
    /// trail end time is set from the haul time between this player and the bullet.
    /// </summary>
    [PunRPC]
    void RPC_DestroyBullet(int skillid, long tempid, int hittimes)
    {
        if (bulletDic.ContainsKey(skillid))
        {
            SkillSystem skillSy = null;
            foreach (SkillSystem item in bulletDic[skillid])
            {
                if (item.SSP.instanceID == tempid)
                {
                    bulletDic[skillid].Remove(item);
                    skillSy = item;
                    break;
                }
            }
            if (skillSy != null)
            {
                if (skillid != 3102)
                {
                    skillSy.SSP.hitTimes = hittimes;
                    skillSy.DestroyBulletByRPC();
                }
                else
                {
                    skillSy.myTrailTick.SetTrailTimeEnd(skillSy.GetHaulTime(this.transform.position, skillSy.transform.position));
                }
            }
            else
            {
                DebugGame.Log("同步销毁收到无效tempid = " + tempid, DebugColor.Red);
            }
        }
        else
        {
            DebugGame.Log("同步销毁收到无效skillid = " + skillid, DebugColor.Red);
        }
    }

    /// <summary>
    /// 使用该方法时，要在对象池回收对象时重置物理碰撞状态
    /// </summary>
    /// <param name="skillid"></param>
    /// <param name="tempid"></param>
    [PunRPC]
    void RPC_DestroyBullet2(int skillid, long tempid)
    {
        // Same lookup and removal as RPC_DestroyBullet, but the bullet is removed without its
        // destroy effect and without setting a hit count.
        if (bulletDic.ContainsKey(skillid))
        {
            SkillSystem skillSy = null;
            foreach (SkillSystem item in bulletDic[skillid])
            {
                if (item.SSP.instanceID == tempid)
                {
                    bulletDic[skillid].Remove(item);
                    skillSy = item;
                    break;
                }
            }
            if (skillSy != null)
            {
                skillSy.DestroyBulletByRPC_WithNoEffect();
            }
            else
            {
                DebugGame.Log("同步销毁收到无效tempid = " + tempid, DebugColor.Red);
            }
        }
        else
        {
            DebugGame.Log("同步销毁收到无效skillid = " + skillid, DebugColor.Red);
        }
    }

    /// <summary>
    /// Redirects a tracked bullet from startPos along nextDir. The bullet stays tracked.
    /// </summary>
    [PunRPC]
    void RPC_BulletSkillReflect(int skillid, long tempid, Vector3 startPos, Vector3 nextDir)
    {
        if (bulletDic.ContainsKey(skillid))
        {
            SkillSystem skillSy = null;
            foreach (SkillSystem item in bulletDic[skillid])
            {
                if (item.SSP.instanceID == tempid)
                {
                    skillSy = item;
                    break;
                }
            }
            if (skillSy != null)
            {
                skillSy.DoReflect(startPos, nextDir);
            }
            else
            {
                DebugGame.Log("同步反射收到无效tempid = " + tempid, DebugColor.Red);
            }
        }
        else
        {
            DebugGame.Log("同步反射收到无效skillid = " + skillid, DebugColor.Red);
        }
    }

    /// <summary>
    /// Moves a bouncing bullet from lastID to nextID; the bullet stays tracked until hittimes
    /// reaches 0.
    /// </summary>
    [PunRPC]
    void RPC_SkillBounce(int skillid, long tempid, string lastID, string nextID, int hittimes)
    {
        if (bulletDic.ContainsKey(skillid))
        {
            SkillSystem skillSy = null;
            foreach (SkillSystem item in bulletDic[skillid])
            {
                if (item.SSP.instanceID == tempid)
                {
                    skillSy = item;
                    if (hittimes <= 0)
                    {
                        bulletDic[skillid].Remove(item);
                    }
                    break;
                }
            }
            if (skillSy != null)
            {
                // The bounce applies only if the bullet has no trace target yet (an id under three
                // characters) or its last target matches lastID, so a second client's report of
                // the same bounce is dropped.
                if (skillSy.lastTracePlayerID.Length < 3 || skillSy.lastTracePlayerID == lastID)
                {
                    skillSy.SSP.hitTimes = hittimes;

                    skillSy.DoBounce(lastID, nextID);
                    skillSy.DestroyBulletByRPCForBounce(lastID);
                }
                else
                {
                    DebugGame.LogWarning("出现预知的不同客户端同时感应的bug，已忽略", DebugColor.Null);
                }
            }
            else
            {
                DebugGame.Log("弹射技能收到无效tempid = " + tempid, DebugColor.Red);
            }
        }
        else
        {
            DebugGame.Log("弹射技能收到无效skillid = " + skillid, DebugColor.Red);
        }
    }
    /// <summary>
    /// Fires the attack trigger; BeginAttackAni broadcasts it to every client.
    /// </summary>
    [PunRPC]
    void RPC_AttackTrigger()
    {
        characterAni.SetTrigger(Trigger_attack);
    }

    /// <summary>
    /// Runs a skill action received from the network. A missing event component is created first;
    /// for an id InitBaseEventWithID does not list, no entry is added and the lookup that follows
    /// throws KeyNotFoundException.
    /// </summary>
    [PunRPC]
    void RPC_SkillAction(string jsonStr)
    {
        SkillParameterData data = new SkillParameterData(JsonUtilityPlus.ToObjectFromJS(jsonStr));

        if (baseSkillEventDic.ContainsKey(data.skillID))
        {
            baseSkillEventDic[data.skillID].SkillActionFromRPC(data);
        }
        else
        {
            InitBaseEventWithID(data.skillID);
            baseSkillEventDic[data.skillID].SkillActionFromRPC(data);
        }
    }

    /// <summary>
    /// Shows or hides the nameplate and sets HasDead to the opposite. Hiding also runs the death
    /// cleanup; showing clears the rebirth hide.
    /// </summary>
    [PunRPC]
    void RPC_SetHealthUIActive(bool b)
    {
        if (!b)
        {
            Delay_Hero_Death();
        }

        DebugGame.Log("RPC SetHealthUIActive = " + b, DebugColor.Blue);
        HasDead = !b;
        if (b)
        {
            onRebornHide = false;
        }
        // The bar fill is refreshed as health / max, capped at 1, before the nameplate is shown or
        // hidden.
        float amount = (float)Health / (float)maxHealth;
        if (amount > 1)
        {
            amount = 1;
        }
        if (nb != null)
        {
            nb.Hp.fillAmount = amount;
        }
        nb.RefreshPos(transform.position);
        nb.Active(b);
    }

    /// <summary>
    /// Replaces the state array with the received one, accepting it only if it is at least as long,
    /// then refreshes the animator and materials.
    /// </summary>
    [PunRPC]
    void RPC_RefreshStateUI(int[] psNum)
    {
        if (psNum == null || psNum.Length < playerStateNum.Length)
        {
            return;
        }
        playerStateNum = psNum;
        DebugGame.Log(ppData.NickName + "接收到RPC_RefreshStateUI   playerStateNum[(int)PlayerState.Invincible]= " + playerStateNum[(int)PlayerState.Invincible], DebugColor.Blue);
        Base_RefreshState();
    }

    /// <summary>
    /// Applies [index, value] pairs to the state array, skipping short pairs and out-of-range
    /// indices, then refreshes.
    /// </summary>
    [PunRPC]
    void RPC_ChangeTargetState(int[][] psNum)
    {
        if (psNum == null)
        {
            return;
        }
        for (int i = 0; i < psNum.Length; i++)
        {
            if (psNum[i] == null || psNum[i].Length < 2)
            {
                continue;
            }
            int stateIndex = psNum[i][0];
            if (stateIndex < 0 || stateIndex >= playerStateNum.Length)
            {
                continue;
            }
            playerStateNum[stateIndex] = psNum[i][1];
        }
        Base_RefreshState();
    }


    /// <summary>
    /// Moves the character on every client. With needResetScale it also revives: rebirth hide, data
    /// reset, full health, default speed, restored scale and material, and the joystick shown
    /// again.
    /// </summary>
    [PunRPC]
    void RPC_ChangePos(Vector3 pos, bool needResetScale)
    {
        transform.position = pos;
        if (needResetScale)
        {
            SetBuffObjActive(true);
            // The body stays hidden until RPC_SetHealthUIActive(true) clears this flag.
            onRebornHide = true;
            ppData.OnReborn();
            health = maxHealth;
            moveSpeed = moveSpeedDefault;
            _scale = ppData.playerScaleRate;
            transform.localScale = Vector3.one * _scale;
            AreaNumber = 0;
            smRender.material = normalMaterial;
            if (JoyStick_T != null)
            {
                JoyStick_T.gameObject.SetActive(true);
            }
            // The owner, or the master for a robot, hides the aim helpers, clears dead and attack
            // flags and broadcasts the health UI as shown. It then starts the rebirth-state
            // coroutine.
            if (photonView.IsMine || (PhotonNetwork.IsMasterClient && isRobot))
            {
                AimAtTarget_T.gameObject.SetActive(false);
                CircleAimRoot_T.gameObject.SetActive(false);
                HasDead = false;
                isAttack = false;

                photonView.RPC(Method_RPC_SetHealthUIActive, RpcTarget.All, true);
                StartCoroutine(rebornStateAdd());
            }
        }
    }

    /// <summary>
    /// Applies a displacement already scaled by the sender in ConstraintMove.
    /// </summary>
    [PunRPC]
    void RPC_ConstraintMove(Vector3 movementDir)
    {
        characterController.Move(movementDir);
    }

    /// <summary>
    /// The owner adds the room's existing beans on joining. Arrays of different lengths are
    /// rejected.
    /// </summary>
    [PunRPC]
    void RPC_CreateBeansOnConnected(string[] beansIdArray, Vector2[] addBeansArray, int beanCreateID)
    {
        if (photonView.IsMine)
        {
            DebugGame.Log("接到初始化豆豆数据，长度=" + beansIdArray.Length, DebugColor.Null);
            if (beansIdArray.Length != addBeansArray.Length)
            {
                DebugGame.Log("生成长度不对等请检查！", DebugColor.Red);
                return;
            }
            MyGameManager.Instance.AddLotBeanOnEnterRoom(beansIdArray, addBeansArray, beanCreateID);
        }
    }

    /// <summary>
    /// Sets the level on this client and derives the base charge. Level 3 gives (3 − 1) × 6 / 4 ×
    /// 0.5 = 1.5, and PressTime is raised to at least that.
    /// </summary>
    [PunRPC]
    void RPC_RefreshLevel(int level)
    {
        InitPressTime = (level - 1) * 6f / 4f * 0.5f;
        if (PressTime < InitPressTime)
        {
            PressTime = InitPressTime;
        }
        RefreshLevelInfo((byte)level);
    }

    /// <summary>
    /// Stores the star count in ppData and on the nameplate.
    /// </summary>
    [PunRPC]
    void RPC_RefreshStars(int count)
    {
        RefreshStarInfo(count);
    }

    void RefreshStarInfo(int count)
    {
        ppData.Stars = count;
        if (nb != null)
        {
            nb.SetStars(count);
        }
    }

    /// <summary>
    /// Owner-side damage feedback. Type 1 for this player with skill 5007 heals ceil(value ×
    /// playerVampireRate), so 40 damage at rate 0.15 heals 6. Type 2 does nothing.
    /// </summary>
    [PunRPC]
    void RPC_DamageCallBack(int callbackType, string _playerID, int _skillId, int value)
    {
        if (HasDead || health <= 0 || !photonView.IsMine)
        {
            return;
        }
        switch (callbackType)
        {
            case 1:
                if (_playerID == OwnerID)
                {
                    switch (_skillId)
                    {
                        case 5007:
                            if (health > 0 && !HasDead && ppData.playerVampireRate > 0)
                            {
                                Base_AddBlood(Mathf.CeilToInt(value * ppData.playerVampireRate), false);
                            }
                            break;
                    }
                }
                break;
            case 2:
                break;
        }
    }
    /// <summary>
    /// Adds a passive skill on every client. The owning human also gets it in the panel, and level
    /// info is refreshed to reapply room max health.
    /// </summary>
    [PunRPC]
    void RPC_SetPassiveSkillIdList(string id)
    {
        ppData.PassiveSkillList.Add(id);
        _skillComponent.AddPassive(id);
        if (InitDown && photonView.IsMine && !isRobot)
        {
            var dt = BaseRefDataSingleton<RefPassiveDataList>.Instance.GetDataByID(id);
            if (dt != null)
            {
                PlayerButtonEventReg.instance.PassivePanel.AddUIPassive(dt);
            }
        }
        RefreshLevelInfo((byte)(int)ppData.Level);
    }
    /// <summary>
    /// Removes a passive from the skill component only; ppData's list keeps the id.
    /// </summary>
    [PunRPC]
    void RPC_RemovePassiveSkillById(string id)
    {
        _skillComponent.RemovePassive(id);
    }

    /// <summary>
    /// Recomputes passive stats and max health, passing the current max so only the change is
    /// healed.
    /// </summary>
    [PunRPC]
    void RPC_SetMaxHealth()
    {
        RefreshPPData(ppData.playerMaxHealth);
    }

    [PunRPC]
    void RPC_RemoveSkillID_2101_Buff()
    {
        Remove_Skill_2101Buff();
    }

    /// <summary>
    /// Health updates and heals run as coroutines so they wait for initialisation instead of being
    /// lost.
    /// </summary>
    [PunRPC]
    void RPC_HealthChange(int _health, string shoterID)
    {
        StartCoroutine(IE_ChangeHP(_health, shoterID));
    }
    [PunRPC]
    void RPC_AddHP(int _health, string shoterID)
    {
        StartCoroutine(IE_AddHP(_health, shoterID));
    }
    [PunRPC]
    void RPC_ShoveNewAdd(string _playerId, float _damageValue)
    {
        if (HasDead)
        {
            return;
        }
    }

    /// <summary>
    /// Type 1 restarts the emoji coroutine; stopping and starting it by the same name ensures the
    /// stop call finds it. Type 2 posts the text to chat.
    /// </summary>
    [PunRPC]
    void RPC_FaceShow(int type, string iconStr)
    {
        if (type == 1)//表情显示
        {
            if (faceTweener != null && faceTweener.IsPlaying())
            {
                faceTweener.Kill();
            }
            StopCoroutine(Method_FaceShow);
            StartCoroutine(Method_FaceShow, iconStr);
        }

        if (type == 2)//文本显示
        {
            if (PlayerButtonEventReg.instance != null)
            {
                PlayerButtonEventReg.instance.AddChatMsg(iconStr);
            }
        }
    }

    /// <summary>
    /// Turns the player into the armour robot. Every client hides the character model; the owner
    /// spawns a networked Robot_001 tagged with this owner id and applies three self buffs.
    /// </summary>
    [PunRPC]
    void RPC_SuperEvolve(int itemTypeInt)
    {
        SceneItemName slog = (SceneItemName)itemTypeInt;
        switch (slog)
        {
            case SceneItemName.Robot_001:
                characterAni.gameObject.SetActive(false);
                if (photonView.IsMine)
                {
                    GameObject go = PhotonNetwork.Instantiate("Robot_001", Vector3.zero, Quaternion.identity);
                    go.GetComponent<RobotComponent>().belongPlayerID = OwnerID;
                    // The first two buffs give 2 s of Vacuum and 2 s of invincibility.
                    SkillEffect newRobotSKill_1 = new SkillEffect();
                    newRobotSKill_1.skillId = "10086";
                    newRobotSKill_1.effectType = SkillEffectType.Vacuum;
                    newRobotSKill_1.buffTarget = SkillEffect.BuffTargetType.Atker;
                    newRobotSKill_1.effectInterval = -1f;
                    newRobotSKill_1.effectTime = 2;
                    newRobotSKill_1.buffProbability = 100;
                    newRobotSKill_1.FxName = string.Empty;
                    newRobotSKill_1.SuperpositionMax = 1;

                    SkillEffect newRobotSKill_2 = new SkillEffect();
                    newRobotSKill_2.skillId = "10087";
                    newRobotSKill_2.effectType = SkillEffectType.Invincible;
                    newRobotSKill_2.buffTarget = SkillEffect.BuffTargetType.Atker;
                    newRobotSKill_2.effectInterval = -1f;
                    newRobotSKill_2.effectTime = 2;
                    newRobotSKill_2.buffProbability = 100;
                    newRobotSKill_2.FxName = string.Empty;
                    newRobotSKill_2.SuperpositionMax = 1;

                    // effectTime −1 makes the debuff immunity last until removed.
                    SkillEffect newRobotSKill_3 = new SkillEffect();
                    newRobotSKill_3.skillId = OwnerID + "_" + 23.ToString();
                    newRobotSKill_3.effectType = SkillEffectType.ImmuneDeBuff;
                    newRobotSKill_3.buffTarget = SkillEffect.BuffTargetType.Atker;
                    newRobotSKill_3.effectInterval = -1f;
                    newRobotSKill_3.effectTime = -1;
                    newRobotSKill_3.buffProbability = 100;
                    newRobotSKill_3.FxName = string.Empty;
                    newRobotSKill_3.SuperpositionMax = 1;

                    List<SkillEffect> list = new List<SkillEffect>();
                    list.Add(newRobotSKill_1);
                    list.Add(newRobotSKill_2);
                    list.Add(newRobotSKill_3);
                    SkillEffectSelfCheck(list);
                }
                break;
            default:
                Debug.LogError("传参出错请检查siName=" + slog);
                break;
        }

    }

    /// <summary>
    /// Restores the character after armour: the animator is found by tag among the first two
    /// children, then the effect root and shot point are found and the collider and pickup radii
    /// reset.
    /// </summary>
    public void ResumeCharacter()
    {
        if (transform.GetChild(0).CompareTag("CharacterAni"))
        {
            characterAni = transform.GetChild(0).GetComponent<Animator>();
        }
        else if (transform.GetChild(1).CompareTag("CharacterAni"))
        {
            characterAni = transform.GetChild(1).GetComponent<Animator>();
        }

        //特效物体
        int length = characterAni.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            if (characterAni.transform.GetChild(i).name.Equals("effectStay"))
            {

                effectObjInPlayerAni = characterAni.transform.GetChild(i).gameObject;
                break;
            }
        }
        characterAni.gameObject.SetActive(true);
        bulletShotPoint_T = characterAni.transform.Find("bulletShotPoint");
        //角色碰撞
        characterController.radius = 0.5f;
        // Default pickup radius, 1.3; RPC_GetCharacterAni multiplies it for passive 80002.
        beanCollector.radius = 1.3f;
    }
    /// <summary>
    /// Leaves armour mode: restores the character, detaches the armour and restores the AI config.
    /// Robots rebuild AI, and humans rebuild skills and, if local, the buttons.
    /// </summary>
    [PunRPC]
    void RPC_GetCharacterAni()
    {
        DebugGame.Log("去掉装甲！", DebugColor.Null);
        ResumeCharacter();

        armouredCom.transform.SetParent(MyGameManager.Instance.EffectStay_T);
        ResumeConfigId();
        if (isRobot)
        {
            RemoveAIComponents();
            AI_Init();
        }
        else
        {
            InitPlayerSkill();
            if (this == LocalPlayerInstance)
            {
                PlayerButtonEventReg.instance.Init(this);
            }
        }

        // Passive 80002 enlarges the pickup radius to 1.3 × 1.75 = 2.275, the same value
        // InitBaseHeroPassiveSkillByID sets.
        if (ppData.heroPassiveSkillID == 80002)
        {
            beanCollector.radius *= 1.75f;
        }
    }
    #region 统一RPC部分
    /// <summary>
    /// The Base_RPC_ overrides route the base class's networked calls through this view by method
    /// name.
    /// </summary>
    public override void Base_RPC_SkillAction(RpcTarget rpcTarget, string jsonStr)
    {
        photonView.RPC(Method_RPC_SkillAction, rpcTarget, jsonStr);
    }

    public override void Base_RPC_HitEffectShow(RpcTarget rpcTarget, Vector3 targetPos, HitPoolType hitPoolType, string ownerID, int skillID)
    {
        photonView.RPC(Method_RPC_HitEffectShow, rpcTarget, targetPos, hitPoolType, ownerID, skillID);
    }

    public override void Base_RPC_RunTrigger(RpcTarget rpcTarget)
    {
        photonView.RPC(Method_RPC_RunTrigger, rpcTarget);
    }

    public override void Base_RPC_ChangeTargetState(RpcTarget rpcTarget, int[][] playerStateNum)
    {
        photonView.RPC(Method_RPC_ChangeTargetState, rpcTarget, playerStateNum);
    }

    #endregion
    /// <summary>
    /// Runs and clears the continuous-skill break callback, resets the skill animation on every
    /// client and frees movement on the owner.
    /// </summary>
    public override void Base_ContinueSkillStop()
    {
        if (continueSkillBreakOffCallback != null)
        {
            continueSkillBreakOffCallback();
        }
        continueSkillBreakOffCallback = null;
        characterAni.SetInteger(Integer_skill, 0);
        photonView.RPC(Method_RPC_RunTrigger, RpcTarget.All);
        if (photonView.IsMine)
        {
            isAttack = false;
        }
    }

    /// <summary>
    /// Recomputes visuals from states. Vacuum or Freeze stops the animator, self-deceleration runs
    /// it at 0.6 and otherwise it runs at 1. Freeze shows the freeze material; otherwise the hurt
    /// or normal material is chosen.
    /// </summary>
    public override void Base_RefreshState(bool isAttack = false)
    {
        if (playerStateNum[(int)PlayerState.Vacuum] > 0 || playerStateNum[(int)PlayerState.Freeze] > 0)
        {
            characterAni.speed = 0.0f;
        }
        else
        {
            if (playerStateNum[(int)PlayerState.EffectSeftDeceleration] > 0)
            {
                characterAni.speed = 0.6f;
            }
            else
            {
                characterAni.speed = 1.0f;
            }
        }

        if (playerStateNum[(int)PlayerState.Freeze] > 0)
        {
            PlayerFreezeShow(true);
        }
        else
        {
            PlayerFreezeShow(false);
            SetHurtMaterial();
        }
    }

    #region 战斗系统
    /// <summary>
    /// Sends a buff by id and JSON to the chosen clients.
    /// </summary>
    public override void Base_RPC_BuffAdd(RpcTarget rpcTarget, string buffID, string jsonStr)
    {
        photonView.RPC(Method_RPC_BuffAdd, rpcTarget, buffID, jsonStr);
    }

    /// <summary>
    /// Changes health on the owner only while alive, clamping to 0..playerMaxHealth, so a negative
    /// add can lower health. A flash plays unless dontShowMaterial is true; 180 + 50 with max 200
    /// gives 200.
    /// </summary>
    public override void Base_AddBlood(int add, bool dontShowMaterial = false)
    {
        if (!photonView.IsMine)
        {
            return;
        }
        if (health <= 0 || HasDead)
        {
            return;
        }
        health = Mathf.Clamp(health + add, 0, ppData.playerMaxHealth);
        if (!dontShowMaterial)
        {
            isTreat = true;
            SetHurtMaterial(true);
        }
    }
    #endregion
}
