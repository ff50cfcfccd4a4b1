/*
 * References the countdown number text and the localized waiting-message text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewWaitMono : BaseMono 
{
	public Text txtWaitTime;	// 数字倒计时
	public Text txtWait_Language;
}
