/*
 * Serializable VIP task row, grouped by taskType in RefVipTaskList.
 */
using System;

[Serializable]
public class RefVipTask
{
    public int itemId;

    public string displayName;

    public string description;

    public int condition;

    public string rewards;

    public int taskType;

    public string runeData;
}
