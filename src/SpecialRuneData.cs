/*
 * Extends ActionRuneDataBase with the settings of a special rune: hit-combo counts, a skill step
 * count with a wait time, a duration, a pointer shape, and two groups of buff settings, one
 * applied at start and one on hit. The constructor fills the core and pointer values, and
 * SetStartBuff, SetHitBuff and SetPointer each overwrite one group in a single call. All buff
 * values are kept as raw strings, and no code here parses them. The private fields are reached
 * through public properties, which is what Json.NET uses when RefSpecialRuneDataList loads or
 * copies a row.
 */
using System;

[Serializable]
public class SpecialRuneData : ActionRuneDataBase
{
    /// <summary>
    /// 连续命中的加成次数
    /// </summary>
    private int mutiple;
    public int Mutiple
    {
        get { return mutiple; }
        set { mutiple = value; }
    }

    /// <summary>
    /// 重置命中间隔
    /// </summary>
    private float mutipleInterval;
    public float MutipleInterval
    {
        get { return mutipleInterval; }
        set { mutipleInterval = value; }
    }

    /// <summary>
    /// 最大技能阶段，默认为1
    /// </summary>
    private int maxSkillStep = 1;
    /// <summary>
    /// The value is 1 unless a setter or deserialization changes it.
    /// </summary>
    public int MaxSkillStep
    {
        get { return maxSkillStep; }
        set
        {
            // The test checks the value held before the assignment. Setting 3 over 2 logs an error
            // with 3 in it, while setting 2 over 1 logs nothing; the new value is stored in both
            // cases.
            if (maxSkillStep == 2)
            {
                UnityEngine.Debug.LogError(value + "???????????");
            }
            maxSkillStep = value;
        }
    }

    /// <summary>
    /// 第二技能等待时长
    /// </summary>
    private float stepTime = 3;
    /// <summary>
    /// The value is 3 from construction unless something sets it.
    /// </summary>
    public float StepTime
    {
        get { return stepTime; }
        set { stepTime = value; }
    }


    /// <summary>
    /// The value is false until the setter or deserialization sets it; no method in this class
    /// changes it.
    /// </summary>
    private bool canStop;
    public bool CanStop
    {
        get { return canStop; }
        set { canStop = value; }
    }





    /// <summary>
    /// 类型
    /// </summary>
    private int type;
    public int Type
    {
        get { return type; }
        set { type = value; }
    }

    /// <summary>
    /// 持续时长
    /// </summary>
    private float duration;
    public float Duration
    {
        get { return duration; }
        set { duration = value; }
    }

    /// <summary>
    /// 指示器类型，0代表小，1代表大，2代表瞄准
    /// </summary>
    private int pointerType;
    /// <summary>
    /// The constructor and SetPointer write this value together with both pointer sizes.
    /// </summary>
    public int PointerType
    {
        get { return pointerType; }
        set { pointerType = value; }
    }

    /// <summary>
    /// 瞄准状态时小圆形的大小
    /// </summary>
    private float pointer_CircleSize;
    public float Pointer_CircleSize
    {
        get { return pointer_CircleSize; }
        set { pointer_CircleSize = value; }
    }

    /// <summary>
    /// 大小圆形的大小，非瞄准状态时的大小
    /// </summary>
    private float pointer_SmallSize;
    public float Pointer_SmallSize
    {
        get { return pointer_SmallSize; }
        set { pointer_SmallSize = value; }
    }

    #region Start_BUFF
    /// <summary>
    /// BUFF目标
    /// </summary>
    private string start_BuffTarget;
    /// <summary>
    /// Each Start_ field has a Hit_ field of the same meaning further down; both groups hold
    /// strings that are stored as given.
    /// </summary>
    public string Start_BuffTarget
    {
        get { return start_BuffTarget; }
        set { start_BuffTarget = value; }
    }

    /// <summary>
    /// BUFF类型，目前只用冰冻，击退，设置状态,  mp恢复，hp转移, hp恢复，攻击暴击几率，移动速度
    /// </summary>
    private string start_BuffType;
    public string Start_BuffType
    {
        get { return start_BuffType; }
        set { start_BuffType = value; }
    }

    /// <summary>
    /// BUFF持续时间
    /// </summary>
    private string start_BuffTime;
    public string Start_BuffTime
    {
        get { return start_BuffTime; }
        set { start_BuffTime = value; }
    }

    /// <summary>
    /// BUFF生效间隔
    /// </summary>
    private string start_BuffInterval;
    public string Start_BuffInterval
    {
        get { return start_BuffInterval; }
        set { start_BuffInterval = value; }
    }

    /// <summary>
    /// BUFF数值类型，0代表hp百分比，1代表mp百分比，2代表hp点数，3代表mp点数,4代表攻击暴击几率，5代表护甲暴击几率
    /// </summary>
    private string start_BuffDamageType;
    public string Start_BuffDamageType
    {
        get { return start_BuffDamageType; }
        set { start_BuffDamageType = value; }
    }

    /// <summary>
    /// BUFF数值
    /// </summary>
    private string start_BuffValue;
    public string Start_BuffValue
    {
        get { return start_BuffValue; }
        set { start_BuffValue = value; }
    }

    /// <summary>
    /// BUFF个体伤害效果
    /// </summary>
    private string start_FxName;
    public string Start_FxName
    {
        get { return start_FxName; }
        set { start_FxName = value; }
    }

    /// <summary>
    /// Written by SetStartBuff together with the other seven start values.
    /// </summary>
    private string start_Superposition;
    public string Start_Superposition
    {
        get { return start_Superposition; }
        set { start_Superposition = value; }
    }

    /// <summary>
    /// SetStartBuff does not write this field; only its setter or deserialization fills it.
    /// </summary>
    private string start_FxDescription;
    public string Start_FxDescription
    {
        get { return start_FxDescription; }
        set { start_FxDescription = value; }
    }


    #endregion

    #region Hit_BUFF
    /// <summary>
    /// BUFF目标
    /// </summary>
    private string hit_BuffTarget;
    public string Hit_BuffTarget
    {
        get { return hit_BuffTarget; }
        set { hit_BuffTarget = value; }
    }

    /// <summary>
    /// BUFF类型，目前只用冰冻，击退，设置状态,  mp恢复，hp转移, hp恢复，攻击暴击几率，移动速度
    /// </summary>
    private string hit_BuffType;
    public string Hit_BuffType
    {
        get { return hit_BuffType; }
        set { hit_BuffType = value; }
    }

    /// <summary>
    /// BUFF持续时间
    /// </summary>
    private string hit_BuffTime;
    public string Hit_BuffTime
    {
        get { return hit_BuffTime; }
        set { hit_BuffTime = value; }
    }

    /// <summary>
    /// BUFF生效间隔
    /// </summary>
    private string hit_BuffInterval;
    public string Hit_BuffInterval
    {
        get { return hit_BuffInterval; }
        set { hit_BuffInterval = value; }
    }

    /// <summary>
    /// BUFF数值类型，0代表hp百分比，1代表mp百分比，2代表hp点数，3代表mp点数,4代表攻击暴击几率，5代表护甲暴击几率
    /// </summary>
    private string hit_BuffDamageType;
    public string Hit_BuffDamageType
    {
        get { return hit_BuffDamageType; }
        set { hit_BuffDamageType = value; }
    }

    /// <summary>
    /// BUFF数值
    /// </summary>
    private string hit_BuffValue;
    public string Hit_BuffValue
    {
        get { return hit_BuffValue; }
        set { hit_BuffValue = value; }
    }

    /// <summary>
    /// BUFF个体伤害效果
    /// </summary>
    private string hit_FxName;
    public string Hit_FxName
    {
        get { return hit_FxName; }
        set { hit_FxName = value; }
    }

    /// <summary>
    /// Written by SetHitBuff together with the other seven hit values.
    /// </summary>
    private string hit_Superposition;
    public string Hit_Superposition
    {
        get { return hit_Superposition; }
        set { hit_Superposition = value; }
    }

    /// <summary>
    /// SetHitBuff does not write this field; only its setter or deserialization fills it.
    /// </summary>
    private string hit_FxDescription;
    public string Hit_FxDescription
    {
        get { return hit_FxDescription; }
        set { hit_FxDescription = value; }
    }

    #endregion

    /// <summary>
    /// The id goes to the base constructor. Only the core and pointer values are set here: Mutiple,
    /// MutipleInterval and CanStop start at zero or false, MaxSkillStep at 1, StepTime at 3, and
    /// every buff string at null until SetStartBuff or SetHitBuff runs.
    /// </summary>
    public SpecialRuneData(int id, int type, float duration, int pointerType, float pointer_SmallSize, float pointer_CircleSize) : base(id)
    {
        this.type = type;
        this.duration = duration;
        this.pointerType = pointerType;
        Pointer_SmallSize = pointer_SmallSize;
        Pointer_CircleSize = pointer_CircleSize;
    }

    /// <summary>
    /// Replaces all eight start values at once, nulls included, so a caller who wants to keep one
    /// must pass its current value.
    /// </summary>
    public void SetStartBuff(string start_BuffTarget, string start_BuffType, string start_BuffTime,
        string start_BuffInterval, string start_BuffDamageType, string start_BuffValue, string start_FxName, string start_Superposition)
    {

        this.start_BuffTarget = start_BuffTarget;
        this.start_BuffType = start_BuffType;
        this.start_BuffTime = start_BuffTime;
        this.start_BuffInterval = start_BuffInterval;
        this.start_BuffDamageType = start_BuffDamageType;
        this.start_BuffValue = start_BuffValue;
        this.start_FxName = start_FxName;
        this.start_Superposition = start_Superposition;
    }

    /// <summary>
    /// Replaces all eight hit values at once, nulls included, so a caller who wants to keep one
    /// must pass its current value.
    /// </summary>
    public void SetHitBuff(string hit_BuffTarget, string hit_BuffType, string hit_BuffTime,
        string hit_BuffInterval, string hit_BuffDamageType, string hit_BuffValue, string hit_FxName, string hit_Superposition)
    {

        this.hit_BuffTarget = hit_BuffTarget;
        this.hit_BuffType = hit_BuffType;
        this.hit_BuffTime = hit_BuffTime;
        this.hit_BuffInterval = hit_BuffInterval;
        this.hit_BuffDamageType = hit_BuffDamageType;
        this.hit_BuffValue = hit_BuffValue;
        this.hit_FxName = hit_FxName;
        this.hit_Superposition = hit_Superposition;
    }

    /// <summary>
    /// Updates only the pointer group, with the same three assignments the constructor makes.
    /// </summary>
    public void SetPointer(int pointerType, float pointer_SmallSize, float pointer_CircleSize)
    {
        this.pointerType = pointerType;
        Pointer_SmallSize = pointer_SmallSize;
        Pointer_CircleSize = pointer_CircleSize;
    }
}
