/// <summary>
/// Flattened medal reward entry built by RefMedalList.GetRefMedalListByLvl, one per reward piece.
/// </summary>
[System.Serializable]
public class RefMedalClass
{
    public int itemId;
    public int isVip;
    public string rewards;
    public string runeData;
}
