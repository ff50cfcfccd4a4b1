/*
 * Holds the item id and text fields for one purchasable entry's name, values and price.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewPurchaseItemMono : BaseMono 
{
	public string itemId;
	public Text txtBuyName;				// 购买名字
	public Text txtItemValue;			// 物品黄金值
	public Text txtItemValue2;			// 物品钻石值
	public Text txtItemPrice;			// 物品购买价格
}
