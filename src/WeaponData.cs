/*
 * Serializable weapon row with private fields behind get/set properties, filled by RefWeaponList
 * from the WeaponList JSON. Id is the key for GetDataByID. SkillId is a string, not an int, and
 * GetDataBySkillId and IsWeapon compare it as exact text.
 */
using System;

[Serializable]
public class WeaponData
{
    private int id;

    private int positionId;

    private string name;

    private string desc;

    private string chinese;

    private string skillId;

    private string modelName;

    private string iconName;

    private int lockTaskId;

    private int currencyCT;

    private int currencyDT;

    private int wponType;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public int PositionId
    {
        get { return positionId; }
        set { positionId = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string Desc
    {
        get { return desc; }
        set { desc = value; }
    }

    public string Chinese
    {
        get { return chinese; }
        set { chinese = value; }
    }

    /// <summary>
    /// Because the match is textual, "12" and "012" are different keys.
    /// </summary>
    public string SkillId
    {
        get { return skillId; }
        set { skillId = value; }
    }

    public string ModelName
    {
        get { return modelName; }
        set { modelName = value; }
    }

    public string IconName
    {
        get { return iconName; }
        set { iconName = value; }
    }

    public int LockTaskId
    {
        get { return lockTaskId; }
        set { lockTaskId = value; }
    }

    public int CurrencyCT
    {
        get { return currencyCT; }
        set { currencyCT = value; }
    }

    public int CurrencyDT
    {
        get { return currencyDT; }
        set { currencyDT = value; }
    }

    public int WponType
    {
        get { return wponType; }
        set { wponType = value; }
    }
}
