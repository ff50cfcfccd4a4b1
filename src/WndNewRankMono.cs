using UnityEngine;
using UnityEngine.UI;

public class WndNewRankMono : BaseMono 
{
	public GameObject btnClose;		// 关闭
	public GameObject btnCloseBg;	// 关闭背景

	public GameObject objGrid;		// Item父物体
	/// <summary>
	/// One row reference; the list's rows sit under objGrid.
	/// </summary>
	public WndNewRankItemMono objItem;	// Item

	public WndNewRankItemMono objSelf;	// 本玩家 信息

	public Text txtTitleName;		// 标题
	public Text txtRank_Language;	// 排名
	public Text txtName_Language;	// 名字
	public Text txtSorce_Language;	// 分数
}
