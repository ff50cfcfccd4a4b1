/// <summary>
/// Area sub skill. IsChannel is fixed at construction (the SpiralFall performance), and copies of
/// the area take it over.
/// </summary>
public class SubSkill_Area : SubSkillBase
{
    protected bool _isChannel;

    public SubSkill_Area(bool isChannel)
    {
        _isChannel = isChannel;
    }

    public bool IsChannel
    {
        get { return _isChannel; }
    }

    /// <summary>
    /// The area performances end with this: the area effect goes back to the pool.
    /// </summary>
    public void RecycleFx()
    {
        RecycleGo();
    }
}
