using UnityEngine;
using UnityEngine.UI;

public class WndNewSettingMono : BaseMono 
{
	public GameObject objClose;		// 关闭
	public GameObject objCloseBg;	// 关闭背景

	public Toggle objToggleMusic;	// Toggle, 是否播放音乐
	public Text txtMusic_Language;	// 是否播放音乐 txt

	public Toggle objToggleMusicBg;		// Toggle, 是否播放背景音乐
	public Text txtMusicBg_Language;	// 是否播放背景音乐 txt

	/// <summary>
	/// Three language toggles as separate fields; adding a language means adding a field here.
	/// </summary>
	public Toggle objToggleChinese;		// Toggle, 中文简体
	public Toggle objToggleEnglish;		// Toggle, 英文
	public Toggle objToggleChinese2;	// Toggle, 中文繁体

	public GameObject objBuy;		// 购买 恢复 Toggle,
	public Text txtBuy_Language;	// 购买 恢复 txt
}
