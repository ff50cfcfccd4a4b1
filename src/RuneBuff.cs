/*
 * Serializable buff settings kept in private fields behind get/set properties that store any value
 * without checks. Unity's serializer skips the private fields, while Json.NET reads and writes the
 * data through the public properties.
 */
using System;

[Serializable]
public class RuneBuff
{
    private int buffId;

    private int buffProbability;

    private int buffType;

    private float buffTime;

    private float buffInterval;

    private float buffValue;

    private string fxName;

    public int BuffId
    {
        get { return buffId; }
        set { buffId = value; }
    }

    public int BuffProbability
    {
        get { return buffProbability; }
        set { buffProbability = value; }
    }

    public int BuffType
    {
        get { return buffType; }
        set { buffType = value; }
    }

    public float BuffTime
    {
        get { return buffTime; }
        set { buffTime = value; }
    }

    public float BuffInterval
    {
        get { return buffInterval; }
        set { buffInterval = value; }
    }

    public float BuffValue
    {
        get { return buffValue; }
        set { buffValue = value; }
    }

    public string FxName
    {
        get { return fxName; }
        set { fxName = value; }
    }
}
