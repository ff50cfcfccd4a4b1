using UnityEngine;
using UnityEngine.UI;

public class WndNewShopMono : BaseMono 
{
	public GameObject btnClose;		// 关闭
	public Text txtCloseName_Language;

	public Text txtHero_Language;		// Hero
	public Text txtArms_Language;		// Arms

	public GameObject objToggle_1;
	public GameObject objToggleBg_1;	// 英雄
	public GameObject objToggle_2;
	public GameObject objToggleBg_2;	// 皮肤

	/// <summary>
	/// Weapons and skins each have their own scroll view, grid parent and row reference of the same
	/// item type.
	/// </summary>
	public GameObject objScrollArms;
	public GameObject objGridArms;	// 武器父节点
	public WndNewShopItemMono objItemArms;	// 武器Item

	public GameObject objScrollSkin;
	public GameObject objGridSkin;	// 皮肤父节点
	public WndNewShopItemMono objItemSkin;	// 皮肤Item

	public GameObject objUnlocked;		// 解锁
	public Text txtUnlocked_Language;	// 解锁 文字

	public GameObject objGroupQuest;	// 任务分组
	public Text txtQuestName;			// 任务名字
	public Text txtQuestFill;			// 任务
	public Image imgQuestFill;			// 任务fill

	/// <summary>
	/// Gold and diamond unlock groups mirror each other: group, button, label, then required value.
	/// </summary>
	public GameObject objGroupPurchaseGold;	// 金币购买分组
	public GameObject btnUnlockPurchaseGold;// 金币解锁
	public Text txtUnlockGold_Language;		// 金币解锁文字
	public Text txtUnlockGold_Value;		// 金币解锁需要值

	public GameObject objGroupPurchaseDiamond;	// 钻石购买分组
	public GameObject btnUnlockPurchaseDiamond;	// 钻石解锁
	public Text txtUnlockDiamond_Language;		// 钻石解锁文字
	public Text txtUnlockDiamond_Value;			// 钻石解锁需要值

}
