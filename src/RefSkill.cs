/*
 * Serializable skill row read from JSON by RefSkillList, whose sorted listings overwrite SortNum
 * at run time.
 */
using System;
using IO.Operations;

[Serializable]
public class RefSkill
{
    public int itemId;

    public string displayName;

    public MySkillType skillType;

    public VirtualCurrencyPrices virtualCurrencyPrices;

    public string skillIcon;

    public string description;

    public SkillActiveType skillActiveType;

    public string skillTag;

    public int SortNum;

    public int quality;
}
