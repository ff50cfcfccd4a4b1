/// <summary>
/// Gift row with two keys, an int id and a string itemId, each searchable in RefGiftList.
/// </summary>
[System.Serializable]
public class RefNewGift
{
    public int id;
    public string itemId;
    public string displayName;
    public string description;
    public string chinese2;
    public string rewards;
}
