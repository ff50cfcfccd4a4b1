using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared by the weapon and skin lists in WndNewShopMono.
/// </summary>
public class WndNewShopItemMono : BaseMono 
{
	public Image imgItemIcon;	// item icon
	public GameObject objItemLock;	// item 锁定
	public GameObject objItemToggle;// item toggle
	public GameObject objItemSelect;// item select
}
