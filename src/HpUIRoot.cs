/*
 * Keeps one health bar per owner id under this root. Awake builds a bars layer and then a texts
 * layer. Get creates or reuses an item and lifts its texts into the upper layer, and Delete and
 * OnMyPlayerDisconnected remove or hide it. CheckAngelRotate gives every bar and text the root's
 * rotation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 血条根节点：每个角色一个 HpItem（Resources 里的 "HpItem" 预制），按 OwnerID 取用。Each item's Texts
/// go to one layer above all bars, so names and numbers are never covered by another bar; HpItem.ClearData
/// moves them back before the item is destroyed.
/// </summary>
public class HpUIRoot : MonoBehaviour
{
    public static HpUIRoot Instance;

    private const string HpItemPrefab = "HpItem";

    private Dictionary<string, HpItem> _items = new Dictionary<string, HpItem>();
    private Transform _barLayer;
    private Transform _textLayer;

    private void Awake()
    {
        Instance = this;
        // Texts is created second, so as the later sibling it draws over every bar.
        _barLayer = CreateLayer("Bars");
        _textLayer = CreateLayer("Texts");
    }

    private void OnDestroy()
    {
        // Clears the static only if no newer root has already replaced it in its own Awake.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private Transform CreateLayer(string layerName)
    {
        GameObject layer = new GameObject(layerName, typeof(RectTransform));
        layer.transform.SetParent(transform, false);
        return layer.transform;
    }

    /// <summary>
    /// 队友加入：确保他有血条
    /// </summary>
    public void AddPlayer(PlayerCtrl pc)
    {
        Get(pc.OwnerID);
    }

    /// <summary>
    /// 取角色的血条，没有就创建
    /// </summary>
    public HpItem Get(string ownerId)
    {
        HpItem item;
        // The Unity null test also catches an item destroyed elsewhere; that item is then created
        // anew and overwrites the stale entry.
        if (_items.TryGetValue(ownerId, out item) && item != null)
        {
            return item;
        }
        GameObject go = Instantiate(Resources.Load<GameObject>(HpItemPrefab), _barLayer, false);
        go.name = HpItemPrefab + "_" + ownerId;
        item = go.GetComponent<HpItem>();
        item.ID = ownerId;
        if (item.Texts != null)
        {
            // World position is kept, and from now on the texts no longer move with the item's
            // transform.
            item.Texts.SetParent(_textLayer, true);
        }
        _items[ownerId] = item;
        return item;
    }

    /// <summary>
    /// 删除角色的血条
    /// </summary>
    public void Delete(string ownerId)
    {
        HpItem item;
        if (_items.TryGetValue(ownerId, out item))
        {
            // The entry is removed even when the item is already destroyed, so a later Get makes a
            // fresh bar.
            _items.Remove(ownerId);
            if (item != null)
            {
                item.ClearData();
            }
        }
    }

    /// <summary>
    /// 玩家断线：隐藏他的血条
    /// </summary>
    public void OnMyPlayerDisconnected(string ownerId)
    {
        HpItem item;
        if (_items.TryGetValue(ownerId, out item) && item != null)
        {
            // The entry stays, so Get returns this hidden item without showing it again.
            item.Active(false);
        }
    }

    /// <summary>
    /// 每秒检查：血条和文字保持与根节点同一朝向（不随角色或相机转动）
    /// </summary>
    public void CheckAngelRotate()
    {
        foreach (HpItem item in _items.Values)
        {
            if (item == null)
            {
                continue;
            }
            if (item.transform.rotation != transform.rotation)
            {
                item.transform.rotation = transform.rotation;
            }
            if (item.Texts != null && item.Texts.rotation != transform.rotation)
            {
                item.Texts.rotation = transform.rotation;
            }
        }
    }
}
