/*
 * Gift table from the "Gift_List" asset holding RefNewGift rows, searchable by either key. Add
 * parses and appends inside a try block, and a thrown exception is caught and adds nothing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefGiftList : BaseRefDataSingleton<RefGiftList>
{
    public List<RefNewGift> refList = new List<RefNewGift>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Gift_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefNewGift[] arr = JsonConvert.DeserializeObject<RefNewGift[]>(dt);
            this.refList.AddRange(arr);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Compares the string itemId with ==, which is ordinal and case-sensitive. Returns the first
    /// match, or null.
    /// </summary>
    public RefNewGift GetRefNewGiftByItemId(string _id)
    {
        foreach (RefNewGift gift in this.refList)
        {
            if (gift.itemId == _id)
                return gift;
        }

        return null;
    }

    /// <summary>
    /// Looks up by the int id field instead and returns the first match, or null.
    /// </summary>
    public RefNewGift GetRefNewGiftById(int _id)
    {
        foreach(RefNewGift gift in this.refList)
        {
            if (gift.id == _id)
                return gift;
        }

        return null;
    }
}
