/*
 * Holds one owned item: a record id, the item id with its RefItem looked up from the item table, a
 * count and an update time. It can be built from values or refreshed from JSON.
 */
using UnityEngine;


public class ItemInfo
{
    public int id;

    public int itemId;
    public RefItem refItem;
    public int count;
    public int updateTime;

    public ItemInfo(int _id, int _itemId, int _itemCount, int _updateTime)
    {
        id = _id;
        itemId = _itemId;
        refItem = BaseRefDataSingleton<RefItemList>.Instance.GetRefItemByID(_itemId);
        count = _itemCount;
        updateTime = _updateTime;
    }

    /// <summary>
    /// Leaves id, itemId and updateTime at 0; only the given RefItem and count are set.
    /// </summary>
    public ItemInfo(RefItem _refItem, int _count)
    {
        refItem = _refItem;
        count = _count;
    }

    public ItemInfo(int _itemId, int _itemCount)
    {
        itemId = _itemId;
        refItem = BaseRefDataSingleton<RefItemList>.Instance.GetRefItemByID(_itemId);
        count = _itemCount;
    }

    /// <summary>
    /// Reads ItemId, ItemCount and ItemGetTime; id is left unchanged.
    /// </summary>
    public void ResetInfo(JsonValue _json)
    {
        itemId = _json.Get("ItemId").GetInt();
        refItem = BaseRefDataSingleton<RefItemList>.Instance.GetRefItemByID(itemId);
        count = _json.Get("ItemCount").GetInt();
        updateTime = _json.Get("ItemGetTime").GetInt();
    }
    
}
