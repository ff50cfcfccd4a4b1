using UnityEngine;
using UnityEngine.UI;

public class WndNewPurchaseGiftItemMono : BaseMono 
{
	/// <summary>
	/// Plain public string, serialized with the prefab like the references below, so each instance
	/// keeps its own value.
	/// </summary>
	public string itemId;
	public Text txtGiftName;		// 大礼包名字
	public Text txtGiftTips_Language;// 礼包信息
	public Text txtAds_Language;	// 广告Language
	public Text txtCT_1;			// CT1
	public Text txtCT_2;			// CT2
	public Image imgHeroIcon;		// 英雄icon
	public Text txtHeroName;		// 英雄名字
	public Image imgArmsIcon;		// 兵器icon
	public Text txtArmsName;		// 兵器名字

	public GameObject btnBuy;		// 购买
	public Text txtBuyPrice;		// 购买金额

	public GameObject objTimes;		// 购买次数
	public Text txtTimes_Language;	// 购买次数
	public Text txtTimes;			// 购买次数
}
