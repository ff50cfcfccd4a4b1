/*
 * Loads passive skill rows from the "PassiveData" asset and runs a three-step combination scheme.
 * Add puts every row in List and rows with nonzero SkillType also in SubList, and both lists share
 * the same objects. Callers pick element types step by step with GetRandomPassivesType, resolve
 * three chosen passives with Combine, and reset used recipes with Clear. InitLogout empties both
 * lists.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefPassiveDataList : BaseRefDataSingleton<RefPassiveDataList>
{
    public List<PassiveData> List=new List<PassiveData>();
    public List<PassiveData> SubList = new List<PassiveData>();//不含Type=0的数组
    public void InitLogout()
    {
        List.Clear();
        SubList.Clear();
    }

    protected override string AssetPath
    {
        get { return "PassiveData"; }
    }
    protected override void Add(string dt)
    {
        try
        {
            PassiveData[] arr = JsonConvert.DeserializeObject<PassiveData[]>(dt);
            for (int i = 0, count = arr.Length; i < count; i++)
            {
                PassiveData passive = arr[i];
                this.List.Add(passive);
                // Any HasCombined value read from JSON is overwritten, so newly loaded recipes
                // start unused.
                passive.HasCombined = false;
                if (passive.SkillType != 0)
                    SubList.Add(passive);
            }
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Ordinal string comparison on Id; returns the first match, or null.
    /// </summary>
    public PassiveData GetDataByID(string id)
    {
        for (int i = 0, count = this.List.Count; i < count; i++)
            if (this.List[i].Id == id)
                return this.List[i];
        return null;
    }

    //合成
    public PassiveData Combine(PassiveData item1, PassiveData item2, PassiveData item3)
    {
        // Finds the first row whose ElementType_1, _2 and _3 equal the SkillType of item1, item2
        // and item3, in that order, so swapping inputs matches a different row. That row is marked
        // HasCombined and returned; otherwise the result is null. Rows are not filtered by their
        // own SkillType or HasCombined here.
        for (int i = 0, count = this.List.Count; i < count; i++)
        {
            PassiveData item = this.List[i];
            if (item.ElementType_1 == item1.SkillType && item.ElementType_2 == item2.SkillType && item.ElementType_3 == item3.SkillType
                )
            {
                item.HasCombined = true;
                return item;
            }


        }
        return null;
    }

    /// <summary>
    /// Value grouping of three type numbers and a combined flag, all set through its constructor.
    /// </summary>
    public struct PassiveCombination
    {
        public int type1;
        public int type2;
        public int type3;
        public bool hasCombined;
        public PassiveCombination(int type1,int type2,int type3,bool hasCombined)
        {
            this.type1 = type1;
            this.type2 = type2;
            this.type3 = type3;
            this.hasCombined = hasCombined;
        }
    }

    /// <summary>
    /// ids.Count % 4 picks the step. 0 lists first element types, 1 lists second types after the
    /// passive named by the last id, 2 lists third types after the last two, and 3 returns an empty
    /// list. Example: 6 ids gives 6 % 4 = 2, so GetRandomType3 uses the SkillType of ids[4] and
    /// ids[5].
    /// </summary>
    public List<int> GetRandomPassivesType(List<string> ids)
    {
        var lis = new List<int>();
        switch (ids.Count % 4)
        {
            case 0:


                lis = GetRandomType1();
                break;
            case 1:
                // Each looked-up id must exist in List, because SkillType is read directly from
                // the result.
                lis = GetRandomType2(GetDataByID(ids[ids.Count - 1]).SkillType);
                break;
            case 2:
                lis = GetRandomType3(GetDataByID(ids[ids.Count - 2]).SkillType, GetDataByID(ids[ids.Count - 1]).SkillType);
                break;
            case 3:

                break;
        }
        return lis;
    }
    /// <summary>
    /// Collects distinct ElementType_1 values from unused SkillType 0 rows, in list order; nothing
    /// is shuffled.
    /// </summary>
    public List<int> GetRandomType1()
    {
        var data = new List<int>();
        for (int i = 0, count = List.Count; i < count; i++)
        {
            PassiveData passive = this.List[i];
            if (passive.SkillType == 0 && !passive.HasCombined && !data.Contains(passive.ElementType_1))
            {
                data.Add(passive.ElementType_1);
            }
        }
        return data;
    }
    /// <summary>
    /// Uses the same filter narrowed to rows whose ElementType_1 equals preType, and collects
    /// distinct ElementType_2 values.
    /// </summary>
    public List<int> GetRandomType2(int preType)
    {
        var data = new List<int>();
        for (int i = 0, count = List.Count; i < count; i++)
        {
            PassiveData passive = this.List[i];
            if (passive.SkillType == 0 && !passive.HasCombined && passive.ElementType_1 == preType && !data.Contains(passive.ElementType_2))
            {
                data.Add(passive.ElementType_2);
            }

        }
        return data;
    }
    /// <summary>
    /// Narrows on both earlier types and collects distinct ElementType_3 values. An empty result
    /// means no unused recipe continues that prefix.
    /// </summary>
    public List<int> GetRandomType3(int preType1, int preType2)
    {
        var data = new List<int>();
        for (int i = 0, count = List.Count; i < count; i++)
        {
            PassiveData passive = this.List[i];
            if (passive.SkillType == 0 && !passive.HasCombined && passive.ElementType_1 == preType1 && passive.ElementType_2 == preType2 && !data.Contains(passive.ElementType_3))
            {
                data.Add(passive.ElementType_3);
            }

        }
        return data;
    }
    /// <summary>
    /// Resets HasCombined on every row in List. SubList holds the same objects, so its rows are
    /// reset too.
    /// </summary>
    public void Clear()
    {
        for (int i = 0, count = List.Count; i < count; i++)
            List[i].HasCombined = false;
    }


}

/// <summary>
/// Passive row whose private fields are filled through the public property setters during
/// deserialization. HasCombined is a public field that Add resets.
/// </summary>
[System.Serializable]
public class PassiveData
{


    private string id;
    private string name;
    private string description;
    private string icon_Id;
    private int skillType;
    private int elementType_1;
    private int elementType_2;
    private int elementType_3;
    public bool HasCombined;

    public string Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public string Description
    {
        get
        {
            return description;
        }

        set
        {
            description = value;
        }
    }

    public string Icon_Id
    {
        get
        {
            return icon_Id;
        }

        set
        {
            icon_Id = value;
        }
    }

    public int SkillType
    {
        get
        {
            return skillType;
        }

        set
        {
            skillType = value;
        }
    }

    public int ElementType_1
    {
        get
        {
            return elementType_1;
        }

        set
        {
            elementType_1 = value;
        }
    }

    public int ElementType_2
    {
        get
        {
            return elementType_2;
        }

        set
        {
            elementType_2 = value;
        }
    }

    public int ElementType_3
    {
        get
        {
            return elementType_3;
        }

        set
        {
            elementType_3 = value;
        }
    }
}
