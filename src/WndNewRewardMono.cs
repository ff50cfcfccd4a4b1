using UnityEngine;
using UnityEngine.UI;

public class WndNewRewardMono : BaseMono 
{
	public GameObject btnClose;		// 关闭
	public GameObject objCloseBg;	// 关闭背景

	public Text txtOK_Language;		// 确认 文本

	public Text txtRewardName;		// 领取奖励 名字
	public Text txtRewardCount;		// 领取奖励 数量
	public Image imgRewardIcon;		// 领取奖励 icon

	/// <summary>
	/// Kept apart from the reward fields above, so a reward and a currency gain each show their own
	/// icon and count.
	/// </summary>
	public Text txtCurrencyCount;	// 获取资源 数量
	public Image imgCurrencyIcon;	// 获取资源 icon

	public GameObject objParentFlyGold;	// 飞的父对象
	public GameObject objDotweenCurrency;//飞的图标
	public GameObject objDiamondCurrency;//钻石


}
