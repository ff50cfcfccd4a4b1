using UnityEngine;
using UnityEngine.UI;

public class WndNewResultItemMono : BaseMono 
{
	/// <summary>
	/// Top three ranks get their own objects; txtOtherRankNum covers every other position.
	/// </summary>
	public GameObject objRank_1;	// 排名第一
	public GameObject objRank_2;	// 排名第二
	public GameObject objRank_3;	// 排名第三

	public Text txtOtherRankNum;	// 其他地方的 排名
	public Image imgRankIcon;		// 玩家 icon
	public Text txtPlayerName;		// 玩家 名字
	public Text txtAddRank;			// 玩家加上的 排名 积分
	public GameObject objToggle;	// 是否显示

	public GameObject objFlyGrail;	// 升排名飞图标
}
