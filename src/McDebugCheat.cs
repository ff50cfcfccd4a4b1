/*
 * Cheat panel drawn through McDebug.OnGUI whenever McDebug.isShow is false, using McDebug's static
 * layout values. It edits a reward string and a user id, builds a mail-style JsonValue from them,
 * and saves the reward string. An ip-and-port text and a guide toggle are kept in PlayerPrefs
 * through static properties that cache the stored values. "Back" returns to McDebug's buttons.
 * "CloseDebug" clears both flags, after which neither panel draws.
 */
using System;
using UnityEngine;

public class McDebugCheat : MonoBehaviour
{
	string ItemInfo=string.Empty;
	
	private static  string ipAndPort=string.Empty;
	
	public static bool isShow;
	
	private static bool isOpenGuideAndCG=true;
	
	string UserId = string.Empty;
	
	public McDebugCheat ()
	{
		// Restores the reward string last saved by the Cheat button.
		ItemInfo = PlayerPrefs.GetString ("cheatSting");	
	}
	
	public static string IpAndPort {
		get {
			// An empty cache triggers a PlayerPrefs read. If the stored value is empty as well,
			// every get reads PlayerPrefs again.
			if (ipAndPort.Equals (string.Empty)) {
				ipAndPort = PlayerPrefs.GetString ("localSetIpPort");
				return ipAndPort;
			} else {
				return ipAndPort;
			}
		}
		set {
			// Writes only when the value differs from the stored one. OnGuiUpdate assigns this on
			// every GUI pass, so unchanged text causes no writes.
			if (!PlayerPrefs.GetString ("localSetIpPort").Equals (value)) {
				ipAndPort = value;
				PlayerPrefs.SetString ("localSetIpPort", value);
			}
		}
	}
	
	public static bool IsOpenGuideAndCG {
		get {
			//如果注册表里面存在这个key 就可以从注册表去取
			if (PlayerPrefs.HasKey ("localSetIsOpenGuideAndCG")) {
				// A stored 1 means true and any other stored int means false. Without the key, the
				// cached value is returned, which starts as true.
				isOpenGuideAndCG = (PlayerPrefs.GetInt ("localSetIsOpenGuideAndCG") == 1) ? true : false;	
			}
			return isOpenGuideAndCG;
		}
		set {
			//如果注册表存在这个key
			if (PlayerPrefs.HasKey ("localSetIsOpenGuideAndCG")) {
				bool preUse = (PlayerPrefs.GetInt ("localSetIsOpenGuideAndCG") == 1) ? true : false;
				//变化了
				if (preUse != value) {
					if (value) {
						PlayerPrefs.SetInt ("localSetIsOpenGuideAndCG", 1);
					} else {
						PlayerPrefs.SetInt ("localSetIsOpenGuideAndCG", 0);
					}
				}
			} else {
				PlayerPrefs.SetInt ("localSetIsOpenGuideAndCG", value ? 1 : 0);
			}
			isOpenGuideAndCG = value;
		}
	}
	
	
	
	
	
	public void OnGuiUpdate ()
	{
		if (isShow) {
													
			if (GUI.Button (new Rect (McDebug.xOffset, McDebug.yOffset, McDebug.width, McDebug.height), "Back")) {
				isShow = false;
				McDebug.isShow = true;
			}
			
			// Text fields sit 150 pixels from the right edge on rows 1, 2 and 5 of McDebug's
			// layout.
			ItemInfo = GUI.TextField (new Rect (Screen.width - 150, McDebug.yOffset + McDebug.height, 200, McDebug.height), ItemInfo);
			UserId = GUI.TextField (new Rect (Screen.width - 150, McDebug.yOffset + 2 * McDebug.height, 200, McDebug.height), UserId);		
				
				
			if (GUI.Button (new Rect (McDebug.xOffset, McDebug.yOffset + 3 * McDebug.height, McDebug.width, McDebug.height), "Cheat")) {
				JsonValue jsonValue = new JsonValue ();			
				jsonValue.Add ("MailTitle", "gmtest1");
				jsonValue.Add ("MailContent", "i am gm");
				jsonValue.Add ("MailRewardString", ItemInfo);
				jsonValue.Add ("MailSenderName", "gm");
				jsonValue.Add ("MailSenderIcon", "Avatar_1");
				jsonValue.Add ("MailSendToId", UserId);
				// Persisting here lets the constructor restore the text on the next run.
				PlayerPrefs.SetString ("cheatSting", ItemInfo);
			}
			
					
			// Clears both flags, so McDebug calls OnGuiUpdate but nothing is drawn.
			if (GUI.Button (new Rect (McDebug.xOffset, McDebug.yOffset + 4 * McDebug.height, McDebug.width, McDebug.height), "CloseDebug")) {
				McDebug.isShow = false;
				isShow = false;
			}
			
			IpAndPort = GUI.TextField (new Rect (Screen.width - 150, McDebug.yOffset + 5 * McDebug.height, 200, McDebug.height), IpAndPort);

			
			if (GUI.Button (new Rect (McDebug.xOffset, McDebug.yOffset + 6 * McDebug.height, McDebug.width, McDebug.height), "SetIPAndPort")) {
			}
			
			// The toggle shares row 6 with SetIPAndPort, placed to its right, and is written back
			// through the setter on every pass.
			IsOpenGuideAndCG = GUI.Toggle (new Rect (Screen.width - 150, McDebug.yOffset + 6 * McDebug.height, 200, McDebug.height), IsOpenGuideAndCG, "OpenGuideAndCG");
			
		}
	}
	
}
