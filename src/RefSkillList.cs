/*
 * Loads skill rows from the Skill_List asset into refList and serves lookups, sorted listings and
 * random draws over them. Add deserializes a JSON array and appends it; a parse failure is
 * swallowed, so the list stays as it was. The listing methods write SortNum into each kept row
 * before sorting. The random draws copy the rows that qualify into a pool and remove each pick, so
 * no row is offered twice in one call. After InitLogout clears the list, lookups return null or
 * empty lists until Add runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using IO.Operations;

public class RefSkillList : BaseRefDataSingleton<RefSkillList>
{
    public List<RefSkill> refList = new List<RefSkill>();

    public void InitLogout()
    {
        this.refList.Clear();
    }


    protected override string AssetPath
    {
        get { return "Skill_List"; }
    }

    protected override void Add(string dt)
    {
        try
        {
            // If dt is the JSON literal null, DeserializeObject returns null and AddRange throws;
            // the empty catch absorbs that as well.
            RefSkill[] ary = JsonConvert.DeserializeObject<RefSkill[]>(dt);
            refList.AddRange(ary);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Linear scan that returns the first row with a matching itemId; later duplicates are never
    /// reached, and an unknown id gives null.
    /// </summary>
    public RefSkill GetRefSkillBySkillId(int _SkillId)
    {
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].itemId == _SkillId)
            {
                return refList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps ACTIVE rows that match the tag, then sorts them with the highest SortNum first.
    /// </summary>
    public List<RefSkill> GetSortList(MySkillType _skillType, SkillTag _skillTag)
    {
        List<RefSkill> list = new List<RefSkill>();
        for (int i = 0; i < refList.Count; i++)
        {
            RefSkill refSkill = refList[i];
            if (refSkill == null)
            {
                continue;
            }
            if (refSkill.skillType != MySkillType.ACTIVE)
            {
                continue;
            }
            // The tag test looks for the enum's name anywhere inside the skillTag string, while
            // SkillTag.All lets every row through.
            if ((_skillTag == SkillTag.All) || (refSkill.skillTag.Contains(_skillTag.ToString())))
            {
                refSkill.SortNum = GetSortNum(refSkill);
                list.Add(refSkill);
            }
        }
        // Comparing the second row to the first gives descending order. GetSortNum returns 1 for
        // every row, so all keys tie, and List.Sort, which is not stable, promises no particular
        // order among equal keys.
        list.Sort((RefSkill1, RefSkill2) => RefSkill2.SortNum.CompareTo(RefSkill1.SortNum));
        return list;
    }

    /// <summary>
    /// NONE works as a wildcard for the active type. Only ACTIVE rows are kept, and this overload
    /// sorts in ascending order.
    /// </summary>
    public List<RefSkill> GetSortList(MySkillType _skillType, SkillActiveType _activeType)
    {
        List<RefSkill> list = new List<RefSkill>();

        for (int i = 0; i < refList.Count; i++)
        {
            RefSkill refSkill = refList[i];
            if (refSkill == null)
            {
                continue;
            }
            if ((_activeType != SkillActiveType.NONE) && (_activeType != refSkill.skillActiveType))
            {
                continue;
            }
            if (refSkill.skillType != MySkillType.ACTIVE)
            {
                continue;
            }
            list.Add(refSkill);
            refSkill.SortNum = GetSortNum(refSkill);
        }
        list.Sort((RefSkill1, RefSkill2) => RefSkill1.SortNum.CompareTo(RefSkill2.SortNum));
        return list;
    }

    /// <summary>
    /// Gives every row the same key, 1.
    /// </summary>
    public int GetSortNum(RefSkill refSkill)
    {
        int num = 1;
        return num;
    }

    /// <summary>
    /// Pools the rows whose skillType equals _skillType, then draws _selectNum of them without
    /// replacement.
    /// </summary>
    public List<RefSkill> GetRandomSkill(MySkillType _skillType, int _selectNum)
    {
        List<RefSkill> list = new List<RefSkill>();
        List<RefSkill> list2 = new List<RefSkill>();
        foreach (RefSkill refSkill in refList)
        {
            if (refSkill == null)
            {
                continue;
            }
            if (refSkill.skillType == _skillType)
            {
                if (_skillType == MySkillType.ACTIVE)
                {
                    list.Add(refSkill);
                }
                else
                {
                    list.Add(refSkill);
                }
            }
        }
        // Random.Range with int arguments excludes its upper bound, so a pool of 5 gives an index
        // from 0 to 4; removing each pick keeps the picks distinct.
        for (int i = 0; i < _selectNum; i++)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            RefSkill item = list[index];
            list2.Add(item);
            list.Remove(item);
        }
        return list2;
    }

    /// <summary>
    /// Builds the offer pool from _passiveSkillIdList, the ids already picked, and the skills
    /// targetPC owns, then draws up to _selectNum entries without replacement.
    /// </summary>
    public List<RefSkill> GetRandomSkill(MySkillType _skillType, int _selectNum, List<int> _passiveSkillIdList, PlayerCtrl targetPC)
    {
        List<RefSkill> list = new List<RefSkill>();
        List<RefSkill> list2 = new List<RefSkill>();

        //未完成引导关卡，只返回固定的三个技能
        if (GameDataManager.GuideLevel < 2) {

            // During the tutorial the pool is exactly these three ids; a missing id adds null, and
            // asking for more than three returns the three.
            list.Add(GetRefSkillBySkillId(2103));
            list.Add(GetRefSkillBySkillId(2104));
            list.Add(GetRefSkillBySkillId(5004));

        } else {

            // Outside the tutorial, a row is considered only if RefSkillInfoList has an entry for
            // its itemId.
            foreach (var item in refList) {

                if (item != null) {

                    RefSkillInfo refItem = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(item.itemId);

                    if (refItem != null) {
                        if (item.skillType == MySkillType.PASSIVE) {

                            // A passive skill stays on offer until it appears three times in
                            // _passiveSkillIdList. An id listed twice gives count 2 and is kept;
                            // listed three times, it is dropped.
                            int count = 0;

                            foreach (var variable in _passiveSkillIdList) {
                                if (refItem.skillId == variable) {
                                    count++;
                                }
                            }
                            if (count < 3) {
                                list.Add(item);
                            }
                        } else if (CheckSkillInPlayer(targetPC, refItem.skillId)) {
                            // A skill of any other type enters the pool only if targetPC already
                            // owns it, and only while it has been picked fewer than two times.
                            int count = 0;
                            foreach (var variable in _passiveSkillIdList) {
                                if (refItem.skillId == variable) {
                                    count++;
                                }
                            }
                            if (count < 2) {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
        }

        // If the filtered pool is smaller than _selectNum, the draw stops once the pool empties.
        for (int i = 0; i < _selectNum && list.Count > 0; i++)
        {
            // With the three tutorial entries and _selectNum 3, all three come back in random
            // order.
            int index = UnityEngine.Random.Range(0, list.Count);
            RefSkill item = list[index];
            list2.Add(item);
            list.Remove(item);
        }
        return list2;
    }



    /// <summary>
    /// Draws one row at random from those of _skillType that have a RefSkillInfo entry and whose
    /// itemId is one of three fixed ids.
    /// </summary>
    public RefSkill GetRandomSkillForBean(MySkillType _skillType)
    {
        List<RefSkill> list2 = new List<RefSkill>();

        foreach (RefSkill item in refList) {

            if (item != null) {

                RefSkillInfo refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(item.itemId);

                if (refSkillInfo != null) {
                    if (item.skillType == _skillType) {

                        if (item.itemId == 5013 || item.itemId == 5012 || item.itemId == 5007)
                        {
                            list2.Add(item);
                        }
                    }
                }
            }
        }

        // When nothing matches, Range(0, 0) returns 0 and list2[0] throws, so the caller gets an
        // exception, not null.
        int index = UnityEngine.Random.Range(0, list2.Count);
        RefSkill itenRefSkill = list2[index];

        return itenRefSkill;
    }

    /// <summary>
    /// Linear search of the ids the player owns. pc, its ppData and SkillIDList are each
    /// dereferenced, so none of them may be null.
    /// </summary>
    private bool CheckSkillInPlayer(PlayerCtrl pc, int targetID) {

        foreach (var item in pc.ppData.SkillIDList) {

            if (targetID == item) {
                return true;
            }
        }
        return false;
    }
}
