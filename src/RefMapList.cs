/*
 * Map table from the "refMapList" asset with a random picker. Add appends parsed RefMap rows.
 * GetRandomMapInfo filters them by guide progress and readiness, then returns one at random.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefMapList : BaseRefDataSingleton<RefMapList>
{
    private RefMap tempRef;

    public List<RefMap> refList = new List<RefMap>();

    public void InitLogout()
    {
        this.refList.Clear();
        this.tempRef = null;
    }

    protected override string AssetPath
    {
        get
        {
            return "refMapList";
        }
    }

    protected override void Add(string dt)
    {
        RefMap[] refMapArray = JsonConvert.DeserializeObject<RefMap[]>(dt);
        this.refList.AddRange(refMapArray);
    }

    /// <summary>
    /// With GameDataManager.GuideLevel below 2 only mapType 1 qualifies; otherwise only mapType 2
    /// does. Either way mapIsReady must be true. Example: GuideLevel 3 with three ready type-2 maps
    /// gives ran.Next(3), an index from 0 to 2. No qualifying map returns null.
    /// </summary>
    public RefMap GetRandomMapInfo()
    {
        System.Random ran = new System.Random();
        List<RefMap> mapTempList = new List<RefMap>();
        foreach(RefMap map in refList)
        {
            if (GameDataManager.GuideLevel < 2)
            {
                if(map.mapType == 1 && map.mapIsReady == true)
                {
                    mapTempList.Add(map);
                }
            }
            else
            {
                if (map.mapType == 2 && map.mapIsReady == true)
                {
                    mapTempList.Add(map);
                }
            }
           
        }
        if(mapTempList.Count > 0)
        {
            RefMap mapTemp = mapTempList[ran.Next(mapTempList.Count)];
            return mapTemp;
        }
        return null;
    }
}

[System.Serializable]
public class RefMap
{
    public int id;
    public string mapName;
    public int mapType;
    public bool mapIsReady;
}
