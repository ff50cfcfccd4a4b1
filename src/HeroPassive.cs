/// <summary>
/// 猪英雄被动技能类
/// 保存被动技能ID
/// </summary>
public class HeroPassive
{
    /// <summary>
    /// Each constant holds the number in its name, running 80001 to 80010 in steps of one as
    /// compile-time ints.
    /// </summary>
    public const int ID_80001 = 80001;
    public const int ID_80002 = 80002;
    public const int ID_80003 = 80003;
    public const int ID_80004 = 80004;
    public const int ID_80005 = 80005;
    public const int ID_80006 = 80006;
    public const int ID_80007 = 80007;
    public const int ID_80008 = 80008;
    public const int ID_80009 = 80009;
    public const int ID_80010 = 80010;
}
