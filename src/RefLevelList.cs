/*
 * Level reward table from the "Level_Reward" asset. Add appends parsed RefLevel rows to RefList,
 * InitLogout clears it, and GetDtByLevel looks rows up.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefLevelList : BaseRefDataSingleton<RefLevelList>
{

    public List<RefLevel> RefList = new List<RefLevel>();

    public void InitLogout()
    {
        this.RefList.Clear();
    }

    protected override string AssetPath
    {
        get {
            return "Level_Reward";
        }
    }

    protected override void Add(string dt)
    {
        RefLevel[] refLevelArray = JsonConvert.DeserializeObject<RefLevel[]>(dt);
        this.RefList.AddRange(refLevelArray);
    }

    /// <summary>
    /// Matches on lvl rather than itemId, returning the first row for that level or null. The count
    /// is read once before the loop.
    /// </summary>
    public RefLevel GetDtByLevel(int level)
    {
        int count = this.RefList.Count;
        for (int index = 0; index < count; ++index)
        {
            if (this.RefList[index].lvl == level)
                return this.RefList[index];
        }
        return null;
    }
}

public class RefLevel {
	public int itemId;
	public string displayName;
	public string description;
	public int lvl;
	public int lvlExp;
	public string reward;
	public string icon;
	public string dropName;
    public string type;	
}
