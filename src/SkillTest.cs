/*
 * A Unity debug panel for trying rune skills. Four rune ids are picked by index from RefRuneList's
 * ActionList, ElementDataList, BuffRuneList and PropertyList, shown in the input boxes, then
 * joined into one key that ParseSkillTxt turns into a RuneSkillData. CreateSkill either casts that
 * skill at once by broadcasting UseSkillTest through the local player's Notify, or rebuilds the
 * local player's skill component around it. NextSkill walks the four indices like an odometer, and
 * AutoPlay can drive it from a repeating TimerSystem timer. Other buttons spawn test robots,
 * change weapon through RPC_ChangeWpon, send random skill sets over RPC_SyncTestSkill and set the
 * static Thrust.
 */
using Photon.Pun;
using SkillTrigger;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
public class SkillTest : MonoBehaviour
{
    /// <summary>
    /// 间隔的索引
    /// </summary>
    public int IntervalIndex = 1;
    /// <summary>
    /// 类型递进的間隔
    /// </summary>
    public int SkillTypeInterval = 4;
    #region 全局变量
    /// <summary>
    /// Static, so it is shared by every user of the class; in this class only ThrustChange writes
    /// it, by parsing ThrustInput, and it starts at 0.
    /// </summary>
    public static float Thrust;
    /// <summary>
    /// 符文输入框
    /// </summary>
    public InputField Rune1Input;
    /// <summary>
    /// These boxes only display the current rune ids: Start and ShowSkill write them, but nothing
    /// reads them back, so typing in them does not change which skill is built.
    /// </summary>
    public InputField Rune2Input;
    public InputField Rune3Input;
    public InputField Rune4Input;
    /// <summary>
    /// 符文id
    /// </summary>
    private int _rune1Id = 1001;
    /// <summary>
    /// Together with _rune1Id these are the ids that CreateSkill and RemoveRandom concatenate, in
    /// order 1 to 4. Start shows the initial values, and ShowSkill replaces all four with itemIds
    /// from the lists.
    /// </summary>
    private int _rune2Id = 4001;
    private int _rune3Id = 5001;
    private int _rune4Id = 6001;
    /// <summary>
    /// 输入框
    /// </summary>
    public InputField InputIndex1;
    /// <summary>
    /// Editing an index box parses its text with int.Parse into the matching _curIndex and calls
    /// ShowSkill, so an empty or non-numeric box throws a FormatException.
    /// </summary>
    public InputField InputIndex2;
    public InputField InputIndex3;
    public InputField InputIndex4;
    /// <summary>
    /// 创建用于显示的技能
    /// </summary>
    public Button CreateUIBtn;
    public Button ActiveBtn;
    /// <summary>
    /// 下一个技能
    /// </summary>
    public Button NextBtn;
    public Button OkBtn;
    public Button AiBtn;
    /// <summary>
    /// 符文索引
    /// </summary>
    private int _curIndex1;
    /// <summary>
    /// Positions in ActionList, ElementDataList, BuffRuneList and PropertyList for runes 1 to 4;
    /// NextSkill advances them and the index boxes set them directly.
    /// </summary>
    private int _curIndex2;
    private int _curIndex3;
    /// <summary>
    /// Starts at -1 so that, with IntervalIndex 1, the first NextSkill step lands on 0 and shows
    /// the first property rune instead of skipping it.
    /// </summary>
    private int _curIndex4 = -1;
    /// <summary>
    /// 类型文本
    /// </summary>
    public Text Rune1Text;
    public Text Rune2Text;
    public Text Rune3Text;
    public Text Rune4Text;
    /// <summary>
    /// 自动播放
    /// </summary>
    public Button AutoPlayBtn;
    public Text AutoPlayState;
    /// <summary>
    ///  开始自动播放
    /// </summary>
    private bool _start;
    /// <summary>
    /// 进行自动刷新的计时器
    /// </summary>
    private TimerSystem.Timer _timer;
    /// <summary>
    /// 子菜单
    /// </summary>
    public GameObject ChildPanel;
    /// <summary>
    /// 随机被动
    /// </summary>
    public Button RandomSkillBtn;
    public Button RemoveSkillBtn;
    /// <summary>
    /// 下一个AIconfig
    /// </summary>
    public Button NextAIButton;
    public Text CurAIConfigID;
    /// <summary>
    /// 被动效果
    /// </summary>
    public Text PassiveTxt;
    /// <summary>
    /// 当前专线id
    /// </summary>
    private int _curAiConfigId = 1;
    /// <summary>
    /// 额外加成文本
    /// </summary>
    public Text AdditionalTxt;
    public Button PreWeaponBtn;
    public Button NextWeaponBtn;
    public InputField SkillIdInput;
    /// <summary>
    /// 当前武器ID
    /// </summary>
    private int _curWeaponId;
    public Button ChooseWeaponBtn;
    public InputField ThrustInput;
    #endregion
    /// <summary>
    /// Fills the rune boxes with the starting ids and wires each button and input to its handler;
    /// every UI field used here must be assigned before Start runs.
    /// </summary>
    void Start()
    {
        Rune1Input.text = _rune1Id.ToString();
        Rune2Input.text = _rune2Id.ToString();
        Rune3Input.text = _rune3Id.ToString();
        Rune4Input.text = _rune4Id.ToString();
        #region 屏蔽控件
        ActiveBtn.onClick.AddListener(() =>
        {
            ChildPanel.SetActive(!ChildPanel.activeSelf);
        });
        NextBtn.onClick.AddListener(() =>
        {
            NextSkill();
        });
        OkBtn.onClick.AddListener(() =>
        {
            CreateSkill(false);
        });
        AutoPlayBtn.onClick.AddListener(() =>
        {
            AutoPlay();
        });
        AiBtn.onClick.AddListener(() =>
        {
            // Spawns a test robot with config 0 four units ahead of the local player's character
            // model, also passing the player's position.
            LaunchManager.instance.CreateTestRobot(0, PlayerCtrl.LocalPlayerInstance.characterAni.transform.forward * 4 + PlayerCtrl.LocalPlayerInstance.transform.position, PlayerCtrl.LocalPlayerInstance.transform.position);
        });
        #endregion
        #region 输入框监听
        InputIndex1.onValueChanged.AddListener((str) =>
        {
            _curIndex1 = int.Parse(InputIndex1.text);
            ShowSkill();
        });
        InputIndex2.onValueChanged.AddListener((str) =>
        {
            _curIndex2 = int.Parse(InputIndex2.text);
            ShowSkill();
        });
        InputIndex3.onValueChanged.AddListener((str) =>
        {
            _curIndex3 = int.Parse(InputIndex3.text);
            ShowSkill();
        });
        InputIndex4.onValueChanged.AddListener((str) =>
        {
            _curIndex4 = int.Parse(InputIndex4.text);
            ShowSkill();
        });
        ThrustInput.onValueChanged.AddListener((str) =>
        {
            ThrustChange();
        });
        CreateUIBtn.onClick.AddListener(() =>
        {
            CreateSkill(true);
        });
        RandomSkillBtn.onClick.AddListener(() =>
        {
            RandomSkill();
        });
        RemoveSkillBtn.onClick.AddListener(() =>
        {
            RemoveRandom();
        });
        NextAIButton.onClick.AddListener(() =>
        {
            // Spawns a robot with the current config id and then advances the id, so the label
            // shows the next id to spawn; after spawning 1 it reads "Cur Id2".
            LaunchManager.instance.CreateTestRobot(_curAiConfigId, PlayerCtrl.LocalPlayerInstance.characterAni.transform.forward * 4 + PlayerCtrl.LocalPlayerInstance.transform.position, PlayerCtrl.LocalPlayerInstance.transform.position);
            _curAiConfigId += 1; CurAIConfigID.text = "Cur Id" + _curAiConfigId.ToString();
        });
        #endregion
        PreWeaponBtn.onClick.AddListener(() =>
        {
            PreWeapon();
        });
        NextWeaponBtn.onClick.AddListener(() =>
        {
            NextWeapon();
        });
        ChooseWeaponBtn.onClick.AddListener(() =>
        {
            WeaponBtn();
        });
    }
    private void PreSkill()
    {
    }
    /// <summary>
    /// Each call flips _start. The timer is created on the first start and reused afterwards:
    /// starting re-adds the same instance and stopping removes it, and each tick calls NextSkill.
    /// </summary>
    private void AutoPlay()
    {
        _start = !_start;
        if (_start)
        {
            AutoPlayState.text = "Stop";
            if (_timer == null)
            {
                _timer = new TimerSystem.Timer();
                _timer.lifeTime = 999999999;
                _timer.interval = 2000;
                _timer.intervalCallback = (int num) =>
                {
                    NextSkill();
                };
            }
            TimerSystem.Inst.AddTimer(_timer);
        }
        else
        {
            AutoPlayState.text = "AutoPlay";
            TimerSystem.Inst.Remove(_timer);
        }
    }
    /// <summary>
    /// 上一个武器
    /// </summary>
    private void PreWeapon()
    {
        // Steps down and clamps to 1..23, so it stops at 1. Because _curWeaponId starts at 0, the
        // first press gives 0-1=-1, which clamps to 1.
        _curWeaponId -= 1;
        _curWeaponId = Mathf.Clamp(_curWeaponId, 1, 23);
        WeaponData data = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(_curWeaponId);
        SkillIdInput.text = data.SkillId;
        // Shows the weapon's SkillId in SkillIdInput, then asks the server to send RPC_ChangeWpon
        // to all clients with the weapon id and "0".
        PlayerCtrl.LocalPlayerInstance.NetSync.SendRpcToServer("RPC_ChangeWpon", RpcTarget.All, new string[] { _curWeaponId.ToString(),"0" });
    }
    /// <summary>
    /// 下一个武器
    /// </summary>
    private void NextWeapon()
    {
        _curWeaponId += 1;
        // Clamping stops the id at 23; the first press from 0 gives 1.
        _curWeaponId = Mathf.Clamp(_curWeaponId, 1, 23);
        WeaponData data = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(_curWeaponId);
        SkillIdInput.text = data.SkillId;
        PlayerCtrl.LocalPlayerInstance.NetSync.SendRpcToServer("RPC_ChangeWpon", RpcTarget.All, new string[] { _curWeaponId.ToString(), "0" });
    }
    /// <summary>
    /// 改变Thrust的值
    /// </summary>
    private void ThrustChange()
    {
        // float.Parse throws while the box is empty or holds non-numeric text, for example just
        // after it is cleared.
        Thrust = float.Parse(ThrustInput.text);
    }
    private void WeaponBtn()
    {
        string str = SkillIdInput.text;
        WeaponData data = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(_curWeaponId);
        // Re-sends RPC_ChangeWpon for the current weapon id without changing the id.
        PlayerCtrl.LocalPlayerInstance.NetSync.SendRpcToServer("RPC_ChangeWpon", RpcTarget.All, new string[] { _curWeaponId.ToString(),"0" });
    }
    //<summary>
    //下一个技能
    //</summary>
    private void NextSkill()
    {
        // Steps index 4 each call; when it passes the PropertyList count it wraps and index 3
        // advances. When index 3 passes the BuffRuneList count, index 2 and then index 1 advance.
        _curIndex4 += IntervalIndex;
        // Example with IntervalIndex 1 and three property runes: index 4 goes 0, 1, 2, then wraps
        // to 0 while index 3 goes up by 1.
        if (_curIndex4 >= RefRuneList.Instance.PropertyList.Count)
        {
            _curIndex4 = 0;
            _curIndex3 += IntervalIndex;
        }
        if (_curIndex3 >= RefRuneList.Instance.BuffRuneList.Count)
        {
            _curIndex3 = 0;
            _curIndex4 = 0;
            _curIndex2 += IntervalIndex;
            if (_curIndex2 >= RefRuneList.Instance.ElementDataList.Count)
            {
                _curIndex2 = 0;
                _curIndex4 = 0;
                _curIndex3 = 0;
                _curIndex1 += IntervalIndex;
                if (_curIndex1 >= RefRuneList.Instance.ActionList.Count)
                {
                    // Index 1 is clamped to the last ActionList entry and does not wrap, so the
                    // cycle stops moving there.
                    _curIndex1 = RefRuneList.Instance.ActionList.Count - 1;
                }
            }
        }
        // ShowSkill must run first so that the _runeId fields hold the new combination;
        // CreateSkill(false) then casts it at once.
        ShowSkill();
        CreateSkill(false);
    }
    void Update()
    {
        // Copies PlayerCtrl.AddtionalContent into the label every frame.
        AdditionalTxt.text = PlayerCtrl.AddtionalContent;
    }

    /// <summary>
    /// 更改显示
    /// </summary>
    private void ShowSkill()
    {
        // Index 4 is -1 until the first NextSkill, so it is raised to 0 when an index box is
        // edited first. Any other index out of range for its list throws here.
        _curIndex4 = Mathf.Max(_curIndex4, 0);
        _rune1Id = RefRuneList.Instance.ActionList[_curIndex1].itemId;
        _rune2Id = RefRuneList.Instance.ElementDataList[_curIndex2].itemId;
        _rune3Id = RefRuneList.Instance.BuffRuneList[_curIndex3].itemId;
        _rune4Id = RefRuneList.Instance.PropertyList[_curIndex4].itemId;
        Rune1Input.text = _rune1Id.ToString();
        Rune2Input.text = _rune2Id.ToString();
        Rune3Input.text = _rune3Id.ToString();
        Rune4Input.text = _rune4Id.ToString();
        InputIndex1.text = _curIndex1.ToString();
        InputIndex2.text = _curIndex2.ToString();
        InputIndex3.text = _curIndex3.ToString();
        // Writing an index box whose text has changed fires its listener, which re-parses the same
        // value and calls ShowSkill again. Unity's InputField raises no event when the text is set
        // to the same value, so this nesting ends.
        InputIndex4.text = _curIndex4.ToString();
    }
    /// <summary>
    /// 创建技能显示切换
    /// </summary>
    private void CreateSkill(bool createPointer)
    {
        // 2.通过符文Id去创建技能（创建出符文展示的数组）
        StringBuilder builder = new StringBuilder();
        builder.Append(_rune1Id);
        builder.Append(_rune2Id);
        builder.Append(_rune3Id);
        builder.Append(_rune4Id);
        // The key is the decimal digits of the four ids appended with no separator; the starting
        // ids 1001, 4001, 5001 and 6001 give "1001400150016001".
        RuneSkillData runeSkillData = ParseSkillTxt.Instance.AddRuneSkillData(builder.ToString());
        // 3.改变按钮上文本的显示
        if (runeSkillData.SkillType == RuneSkillType.Ball)
        {
            // ActionData is read as FlyRuneData for Ball skills and as AreaRune for Area skills;
            // Special skills leave Rune1Text as it was.
            Rune1Text.text = ((FlyType)(runeSkillData.ActionData as FlyRuneData).Type).ToString();

        }
        else if (runeSkillData.SkillType == RuneSkillType.Area)
        {
            Rune1Text.text = ((AreaActionType)(runeSkillData.ActionData as AreaRune).Type).ToString();

        }
        else if (runeSkillData.SkillType == RuneSkillType.Special)
        {

        }
        Rune2Text.text = ((ElementType)runeSkillData.ElementData.Type).ToString();

        if (runeSkillData.FunctionType == FunctionType.Damage)
        {
            if (!string.IsNullOrEmpty(runeSkillData.BuffRuneData.Damage_BuffType))
            {
                // Splits the '|' list and rejoins it with " | " after a "Damage|" prefix, so "A|B"
                // shows as "Damage|A | B"; if the buff type is empty, Rune3Text keeps its previous
                // text.
                string[] str = runeSkillData.BuffRuneData.Damage_BuffType.Split('|');
                string tempStr = "Damage|";
                for (int i = 0; i < str.Length; i++)
                {
                    tempStr += str[i];
                    if (i < str.Length - 1)
                    {
                        tempStr += " | ";
                    }
                }
                Rune3Text.text = tempStr;
            }
        }
        else if (runeSkillData.FunctionType == FunctionType.Function)
        {
            if (!string.IsNullOrEmpty(runeSkillData.BuffRuneData.Function_BuffType))
            {
                string[] str = runeSkillData.BuffRuneData.Function_BuffType.Split('|');
                string tempStr = "Function|";
                for (int i = 0; i < str.Length; i++)
                {
                    tempStr += str[i];
                    if (i < str.Length - 1)
                    {
                        tempStr += " | ";
                    }
                }
                Rune3Text.text = tempStr;
            }
        }
        // When true, the local player's skills are replaced by this one skill and the button
        // bindings are re-initialised; when false, the skill is cast once through the UseSkillTest
        // message.
        if (createPointer)
        {
            string str = _rune1Id.ToString() + _rune2Id.ToString() + _rune3Id.ToString() + _rune4Id.ToString();
            (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).Clear();
            (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).Init(PlayerCtrl.LocalPlayerInstance, new string[] { str });
            FindObjectOfType<PlayerButtonEventReg>().Init(PlayerCtrl.LocalPlayerInstance);
        }
        else
        {
            // 初始化技能目标
            SkillTarget skillTarget = new SkillTarget();
            // Targets an enemy within 200 of the local player; with no enemy found, TargetId is
            // "0".
            CharacterBaseCtrl target = SkillTools.GetSkillTarget(PlayerCtrl.LocalPlayerInstance, SkillTargetEnum.Enemy, 200);
            skillTarget.TargetId = target == null ? "0" : target.OwnerID;
            // 添加初始化起始点
            if (runeSkillData.SkillType == RuneSkillType.Area)
            {
                AreaRune data = runeSkillData.ActionData as AreaRune;
                // Only area actions with AreaType 2 start one unit ahead of the character model;
                // all other skills leave StartPos at its default.
                if (data.AreaType==2)
                {
                    skillTarget.StartPos = PlayerCtrl.LocalPlayerInstance.characterAni.transform.position + PlayerCtrl.LocalPlayerInstance.characterAni.transform.forward;
                }
               
            }
            PlayerCtrl.LocalPlayerInstance.Notify.broadcast<string, SkillTarget, RuneSkillData>((ushort)FightMsg.UseSkillTest, PlayerCtrl.LocalPlayerInstance.OwnerID, skillTarget, runeSkillData);
        }
    }
    /// <summary>
    /// 随机技能
    /// </summary>
    private void RandomSkill()
    {
        string[] strs = new string[4];
        // Builds three skill keys. Each key is ordered action, element, buff, property, the same
        // order CreateSkill uses, and each rune is drawn uniformly because Random.Range on ints
        // excludes the upper bound.
        for (int i = 0; i < 3; i++)
        {
            int runeID_1 = RefRuneList.Instance.ElementDataList[Random.Range(0, RefRuneList.Instance.ElementDataList.Count)].itemId;
            int runeID_2 = RefRuneList.Instance.BuffRuneList[Random.Range(0, RefRuneList.Instance.BuffRuneList.Count)].itemId;
            int runeID_3 = RefRuneList.Instance.ActionList[Random.Range(0, RefRuneList.Instance.ActionList.Count)].itemId;
            int runeID_4 = RefRuneList.Instance.PropertyList[Random.Range(0, RefRuneList.Instance.PropertyList.Count)].itemId;
            strs[i] = runeID_3.ToString() + runeID_1.ToString() + runeID_2.ToString() + runeID_4.ToString();
        }
        // The fourth entry is a running number that starts at 100001 and goes up by one per press
        // ("100001", then "100002"). It is also shown in PassiveTxt.
        strs[3] = (100000 + num).ToString();
        num++;
        PassiveTxt.text = strs[3];
        PlayerCtrl.LocalPlayerInstance.NetSync.SendRpcToServer("RPC_SyncTestSkill", RpcTarget.All, strs);
    }
    private int num = 1;
    private void RemoveRandom()
    {
        // Does the same skill-component rebuild as CreateSkill(true), but from the current ids and
        // without refreshing the rune texts.
        string str = _rune1Id.ToString() + _rune2Id.ToString() + _rune3Id.ToString() + _rune4Id.ToString();
        (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).Clear();
        (PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).Init(PlayerCtrl.LocalPlayerInstance, new string[] { str });
        FindObjectOfType<PlayerButtonEventReg>().Init(PlayerCtrl.LocalPlayerInstance);
    }
}
