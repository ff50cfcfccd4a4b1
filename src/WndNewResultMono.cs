using UnityEngine;
using UnityEngine.UI;

public class WndNewResultMono : BaseMono 
{
	public Text txtRank_Language;		// 添加排名
	public Text txtRankNum;				// 添加排名 数字

	public Text txtAddCurrency;			// 增加资源
	public GameObject objGrid;			// item 父物体
	/// <summary>
	/// One row reference; rows sit under objGrid, and the row's own rank objects mark the top
	/// three.
	/// </summary>
	public WndNewResultItemMono objItem;// 排名grid item
	
	public GameObject objRankPanel;		// 排名 平台
	public Text txtRankName;			// 排名 名字
	public Image imgRankIcon;			// 排名 icon
	public Text txtRankFill;			// 排名 title
	public Image imgRankFill;			// 排名 图标
	public GameObject objReturn;		// 返回按钮
	public Text txtReturnName_Language;

	public GameObject objAdsToLottery;		// 抽奖按钮
	public Text txtAdsToLottery_Language;	// 抽奖 名字
	public Text txtAdsTips_Language;		// 抽奖 tips

	public GameObject objFlyGrailshine;		// 排名 发光
	public GameObject objFillAni;			// 排名 fill 播放动画

	/// <summary>
	/// Two tip texts plus one count text, all for the remaining ad count.
	/// </summary>
	public Text txtTips_1_Language;			// 剩余广告次数 tips
	public Text txtTips_2_Language;			// 剩余广告次数 tips
	public Text txtTipsNum;					// 剩余广告次数 次数 tips
}
