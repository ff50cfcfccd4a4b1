/// <summary>
/// Plain data holder for a buff: effect type, method name, end time, value and superpositionMax.
/// </summary>
public class BuffData
{
    public SkillEffectType effectType;

    public string buffMethodName;

    public float buffEndTime;

    public float buffValue;

    public int superpositionMax;
}
