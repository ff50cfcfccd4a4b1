using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds references assigned in the Inspector. Unity serializes these public fields by name,
/// so renaming one drops its assignment in saved scenes and prefabs.
/// </summary>
public class WndNewMainMono : BaseMono 
{
	public InputField inputFieldPlayerName;
	public GameObject btnDiamondAndGold;
	public GameObject btnAddCurrency;		// 添加资源

	public GameObject btnGoldCurrency;
	public GameObject btnDiamondCurrency;

	public Text txtDiamond;
	public Text txtGold;

	public GameObject btnChinaGold;
	public Text txtChinaGold;

	public GameObject btnSetting;		// 设置
	public GameObject btnLeaderboard;	// 排行版
	public GameObject btnCloseAds;		// 关闭广告
	public GameObject btnVIP;			// 终身VIP
	public Image imgPlayerRank;			// 主角 排行 icon
	public Text txtPlayerRank;			// 主角 排行 名字
	public Image imgPlayerRankFill;		// 主角 排行 title
	public Text txtPlayerRankFill;		// 主角 排行 名字
	public GameObject btnShop;			// 商店
	public Text txtShopName_Language;
	public GameObject btnBattle;		// 战斗
	public Text txtBattleName_Language;
	public GameObject objAds_1;			// 展示弹窗1
	public GameObject objAds_2;			// 展示弹窗2
	public GameObject btnGetBattleBuff;	// 战斗增益点击

	public GameObject objFlyGold_1;
	public GameObject objFlyGold_2;
	public GameObject objFlyDiamond;
}
