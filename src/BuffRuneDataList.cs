/*
 * Loads buff rune records from JSON and looks them up by Id. Each BuffRuneData holds two parallel
 * groups of ten string settings, one prefixed damage_ and one prefixed function_, covering
 * probability, target, type, duration, interval, damage type, value, effect name, stacking and
 * effect description. Every value stays a string, so any numeric meaning has to be parsed by
 * whoever reads it. A group can be filled in one call through SetDamageBuff or SetFunctionBuff, or
 * field by field through the public properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefBuffRuneDataList : BaseRefDataSingleton<RefBuffRuneDataList>
{
    public List<BuffRuneData> refList = new List<BuffRuneData>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "BuffRuneData"; }
    }
    protected override void Add(string dt)
    {
        try
        {
            // A parse error is caught and discarded, so a bad payload adds nothing and leaves
            // refList as it was.
            BuffRuneData[] list = JsonConvert.DeserializeObject<BuffRuneData[]>(dt);
            refList.AddRange(list);
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// 获取行为数据
    /// </summary>
    /// <param name="id">行为的id</param>
    public BuffRuneData GetDataByID(int id)
    {
        // Scans in load order and returns the first record with the Id, or null when none matches.
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].Id == id)
            {
                return refList[i];
            }
        }
        return null;
    }
}
/// <summary>
/// Json.NET fills this record through its public properties, since every backing field is private.
/// </summary>
[System.Serializable]
public class BuffRuneData
{
    /// <summary>
    /// Lookup key compared by GetDataByID, read and written through Id.
    /// </summary>
    private int id;

    /// <summary>
    /// Buff给攻击效果
    /// </summary>
    private string damage_BuffProbability = string.Empty;           // buff 产生的概率
    /// <summary>
    /// Like the probability field above it, each setting starts as string.Empty, so a field that is
    /// never assigned reads as empty rather than null.
    /// </summary>
    private string damage_BuffTarget = string.Empty;                // buff 产生的目标
    private string damage_BuffType = string.Empty;                  // buff的类型
    private string damage_BuffTime = string.Empty;                  // buff的作用持续的时间
    private string damage_BuffInterval = string.Empty;              // buff的时间间隔
    private string damage_BuffDamageType = string.Empty;            // buff的伤害类型
    private string damage_BuffValue = string.Empty;                 // buff的值
    private string damage_FxName = string.Empty;                    // buff附带的特效名称
    private string damage_Superposition = string.Empty;             // buff是否可以叠加效果
    private string damage_FxDescription = string.Empty;             // buff的特效描述

    /// <summary>
    /// Buff给功能增加效果
    /// </summary>
    private string function_BuffProbability = string.Empty;        // buff 产生的概率
    /// <summary>
    /// The function group mirrors the damage group field for field; the two groups are independent
    /// of each other.
    /// </summary>
    private string function_BuffTarget = string.Empty;             // buff 产生的目标
    private string function_BuffType = string.Empty;               // buff的类型
    private string function_BuffTime = string.Empty;               // buff的作用持续的时间
    private string function_BuffInterval = string.Empty;           // buff的时间间隔
    private string function_BuffDamageType = string.Empty;         // buff的伤害类型
    private string function_BuffValue = string.Empty;              // buff的值
    private string function_FxName = string.Empty;                 // buff附带的特效名称
    private string function_Superposition = string.Empty;          // buff是否可以叠加效果
    private string function_FxDescription = string.Empty;          // buff的特效描述

    /// <summary>
    /// Overwrites nine damage fields in one call, in parameter order; Damage_FxDescription is not
    /// among them and keeps its value. A null argument stores null.
    /// </summary>
    public void SetDamageBuff(string damage_BuffProbability, string damage_BuffTarget, string damage_BuffType, string damage_BuffTime, string damage_BuffInterval, string damage_BuffDamageType, string damage_BuffValue, string damage_FxName, string damage_Superposition)
    {
        this.damage_BuffProbability = damage_BuffProbability;
        this.damage_BuffTarget = damage_BuffTarget;
        this.damage_BuffType = damage_BuffType;
        this.damage_BuffTime = damage_BuffTime;
        this.damage_BuffInterval = damage_BuffInterval;
        this.damage_BuffDamageType = damage_BuffDamageType;
        this.damage_BuffValue = damage_BuffValue;
        this.damage_FxName = damage_FxName;
        this.damage_Superposition = damage_Superposition;
    }

    /// <summary>
    /// Works like SetDamageBuff for the function group; Function_FxDescription is left unchanged.
    /// </summary>
    public void SetFunctionBuff(string function_BuffProbability, string function_BuffTarget, string function_BuffType, string function_BuffTime, string function_BuffInterval, string function_BuffDamageType, string function_BuffValue, string function_FxName, string function_Superposition)
    {
        this.function_BuffProbability = function_BuffProbability;
        this.function_BuffTarget = function_BuffTarget;
        this.function_BuffType = function_BuffType;
        this.function_BuffTime = function_BuffTime;
        this.function_BuffInterval = function_BuffInterval;
        this.function_BuffDamageType = function_BuffDamageType;
        this.function_BuffValue = function_BuffValue;
        this.function_FxName = function_FxName;
        this.function_Superposition = function_Superposition;
    }

    /// <summary>
    /// Key that GetDataByID compares against.
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    #region Damage
    /// <summary>
    /// Damage-group accessors: each reads or writes its backing field with no checks, so null can
    /// be stored through them.
    /// </summary>
    public string Damage_BuffProbability
    {
        get { return damage_BuffProbability; }
        set { damage_BuffProbability = value; }
    }

    public string Damage_BuffTarget
    {
        get { return damage_BuffTarget; }
        set { damage_BuffTarget = value; }
    }

    public string Damage_BuffType
    {
        get { return damage_BuffType; }
        set { damage_BuffType = value; }
    }

    public string Damage_BuffTime
    {
        get { return damage_BuffTime; }
        set { damage_BuffTime = value; }
    }

    public string Damage_BuffInterval
    {
        get { return damage_BuffInterval; }
        set { damage_BuffInterval = value; }
    }

    public string Damage_BuffDamageType
    {
        get { return damage_BuffDamageType; }
        set { damage_BuffDamageType = value; }
    }

    public string Damage_BuffValue
    {
        get { return damage_BuffValue; }
        set { damage_BuffValue = value; }
    }

    public string Damage_FxName
    {
        get { return damage_FxName; }
        set { damage_FxName = value; }
    }

    public string Damage_Superposition
    {
        get { return damage_Superposition; }
        set { damage_Superposition = value; }
    }

    /// <summary>
    /// After construction, this property is the only way to set the damage effect description,
    /// since SetDamageBuff skips it.
    /// </summary>
    public string Damage_FxDescription
    {
        get { return damage_FxDescription; }
        set { damage_FxDescription = value; }
    }
    #endregion


    #region Function
    /// <summary>
    /// Function-group accessors, with the same pass-through behaviour as the damage group.
    /// </summary>
    public string Function_BuffProbability
    {
        get { return function_BuffProbability; }
        set { function_BuffProbability = value; }
    }

    public string Function_BuffTarget
    {
        get { return function_BuffTarget; }
        set { function_BuffTarget = value; }
    }

    public string Function_BuffType
    {
        get { return function_BuffType; }
        set { function_BuffType = value; }
    }

    public string Function_BuffTime
    {
        get { return function_BuffTime; }
        set { function_BuffTime = value; }
    }

    public string Function_BuffInterval
    {
        get { return function_BuffInterval; }
        set { function_BuffInterval = value; }
    }

    public string Function_BuffDamageType
    {
        get { return function_BuffDamageType; }
        set { function_BuffDamageType = value; }
    }

    public string Function_BuffValue
    {
        get { return function_BuffValue; }
        set { function_BuffValue = value; }
    }

    public string Function_FxName
    {
        get { return function_FxName; }
        set { function_FxName = value; }
    }

    public string Function_Superposition
    {
        get { return function_Superposition; }
        set { function_Superposition = value; }
    }

    /// <summary>
    /// Function effect description; like its damage twin, it can be set only through this property.
    /// </summary>
    public string Function_FxDescription
    {
        get { return function_FxDescription; }
        set { function_FxDescription = value; }
    }
    #endregion
}
