using UnityEngine;
using UnityEngine.UI;

public class WndNewVIPMono : BaseMono 
{	
	public GameObject objClose;		// 关闭

	public Text txtVipTitle;

	/// <summary>
	/// Three privilege slots, numbered 1 to 3, each with its own icon, name and description.
	/// </summary>
	public Image imgItemIcon_1;	// 父页签特权的icon
	public Text txtItemName_1;	// 父页签特权的功能名字
	public Text txtItemDesc_1;	// 父页签特权的功能描述

	public Image imgItemIcon_2;	// 皮肤特权的icon
	public Text txtItemName_2;	// 皮肤特权的功能名字
	public Text txtItemDesc_2;	// 皮肤特权的功能描述

	public Image imgItemIcon_3;	// 武器特权的icon
	public Text txtItemName_3;	// 武器特权的功能名字
	public Text txtItemDesc_3;	// 武器特权的功能描述

	public Text txtReward_Language_1;
	public Text txtReward_Language_2;

	public Text txtFree_Language;	// 武器 免费
	public Text txtFree_Language_2;	// 武器 免费

	public Text txtTitleDesc_Language;	// vip的描述
	
	/// <summary>
	/// Buying and the bought state use separate objects: btnBuy and objHadBuy.
	/// </summary>
	public GameObject btnBuy;		// 购买按钮
	public GameObject objHadBuy;	// 已购买物体

	public Text txtBtnName_Language;		// “终身VIP” 的 Language
	public Text txtBtnDescPrice_Language;	// “终身VIP” 的 描述 价格

	public Text txtBtnHadName_Language;		// “终身VIP” 的 描述 已购买

}
