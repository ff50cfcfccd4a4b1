/*
 * Guild icon table from the "GuildIcon_List" asset. Add appends parsed RefGuildIcon rows to
 * refList, and InitLogout clears them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefGuildIconList : BaseRefDataSingleton<RefGuildIconList>
{

    public List<RefGuildIcon> refList = new List<RefGuildIcon>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "GuildIcon_List";
        }
    }

    protected override void Add(string dt)
    {
        RefGuildIcon[] refGuildIconArray = JsonConvert.DeserializeObject<RefGuildIcon[]>(dt);
        this.refList.AddRange(refGuildIconArray);
    }

    /// <summary>
    /// Scans with foreach and returns the first icon whose itemId equals the argument, or null when
    /// none does.
    /// </summary>
    public RefGuildIcon GetRefGuildIconInfoById(int _id)
    {
        foreach (RefGuildIcon icon in this.refList)
        {
            if (icon.itemId == _id)
                return icon;
        }

        return null;
    }
}

/// <summary>
/// Guild icon row: id, display text, icon name and quality.
/// </summary>
public class RefGuildIcon
{
    public int itemId;
    public string displayName;
    public string description;
    public string headIconName;
    public int quality;
}
