/*
 * Fixed Chinese display strings kept as constants: stat labels and two failure messages, each
 * compiled into the code that uses it.
 */
using UnityEngine;

public class LanguageTxt
{
    public const string Damage = "伤害";	//伤害
    public const string Speed = "速度";	//速度
    public const string Distance = "范围";	//范围
    public const string CD = "冷却";	//冷却
    public const string Scale = "大小";	//大小
    public const string Duration = "持续时间";		//持续时间

    public const string ResovleLimit = "技能数量不足，不可分解";	//技能数量不足，不可分解.
    public const string BuyRuneFail = "购买符文失败，奥术之尘数量不足！";	//购买符文失败.
}
