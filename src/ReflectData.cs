/// <summary>
/// Plain data pairing an instance id with the player id it came from.
/// </summary>
public class ReflectData
{
    public long instanceId;

    public string fromPlayerID;
}
