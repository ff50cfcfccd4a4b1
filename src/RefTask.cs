/// <summary>
/// Data row for one task, filled by RefTaskList from the Task_List JSON and looked up by itemId, or
/// by type and condition.
/// </summary>
public class RefTask
{
    public int itemId;

    public string displayName;

    public string description;

    public string chinese2;

    public int condition;

    public int type;

    public int count;

    public string rewards;

    public string runeData;

    public string rewardType;

    public string reward;
}
