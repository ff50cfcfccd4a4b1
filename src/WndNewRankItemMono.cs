using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same type serves the list rows and the player's own row in WndNewRankMono.
/// </summary>
public class WndNewRankItemMono : BaseMono 
{
	public GameObject objRank_1;		// 排名 根据 物体
	public GameObject objRank_2;		// 排名 根据 物体
	public GameObject objRank_3;		// 排名 根据 物体

	public Text txtRankNum;				// 排名 如 第1名
	public Text txtRankPlayerName;		// 排名 玩家名字
	public Image imgRankIcon;			// 排名 icon
	public Text txtRankValue;			// 排名 减少方向 的 积分
}
