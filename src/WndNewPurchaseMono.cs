/*
 * Holds the references for a purchase window: close controls, a title text, three gift entries and
 * five item entries, each entry being its own component with an id and text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewPurchaseMono : BaseMono 
{
	public GameObject objClose;		// 关闭
	public GameObject objCloseBg;	// 关闭背景

	public WndNewPurchaseGiftItemMono objGift_1;		// 礼包1
	public WndNewPurchaseGiftItemMono objGift_2;		// 礼包2
	public WndNewPurchaseGiftItemMono objGift_3;		// 礼包3

	public WndNewPurchaseItemMono objItem_1;			// 物品1
	public WndNewPurchaseItemMono objItem_2;			// 物品2
	public WndNewPurchaseItemMono objItem_3;			// 物品3
	public WndNewPurchaseItemMono objItem_4;			// 物品4
	public WndNewPurchaseItemMono objItem_5;			// 物品5

	public Text txtTitleName;		// 标题名字
}
