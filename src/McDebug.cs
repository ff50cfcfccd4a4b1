/*
 * On-screen debug overlay. It averages the frame rate over one-second windows and draws a column
 * of IMGUI buttons at the right edge while isShow is set. When isShow is cleared, drawing passes
 * to a McDebugCheat panel. The static layout fields are shared: McDebugCheat reads them to place
 * its own controls. The two classes' static isShow flags decide which panel is drawn. A coroutine
 * can also load ResPath from a DebugConfig.txt file in persistent storage.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Beebyte.Obfuscator;

public class McDebug : MonoBehaviour {


	string connectIp = string.Empty;

	public string Name=string.Empty;

	public static bool isShow;
	public static float width = 80;
	public static float height = 30;
	public static float xOffset;
	public static float yOffset = 80;
	public static float yInterval = 20;
	private float updateInterval = 1.0f;
	private int frames;
	private string fps;
	private float accum;
	private float timeLeft;
	public static bool StartRefreshCombat = false;

	public static string ResPath=string.Empty;

	private	McDebugCheat debugCheat;


	// Use this for initialization
	void Start ()
	{	
		// Buttons are width 80 and yOffset is also 80, so this puts the button column flush
		// against the right edge; for example, Screen.width 1280 gives x 1200.
		xOffset = Screen.width - yOffset;
		isShow = true;
		debugCheat=new McDebugCheat ();
	}


	// Update is called once per frame
	void Update ()
	{	
		// Each frame adds its instantaneous rate, scaled by timeScale, and the average is taken
		// once timeLeft runs out. For example, 60 frames at 1/60 s give accum 3600 and fps
		// "60.00". timeLeft starts at 0, so the first value is set after just one frame.
		timeLeft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeLeft <= 0.0 )
		{
			fps = (accum/frames).ToString("f2");
			timeLeft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		if (StartRefreshCombat) {
				}
	}

	/// <summary>
	/// Requests a fixed address and hides the button column if the response body is exactly "Hello
	/// World!".
	/// </summary>
	[SkipRename]
	private IEnumerator GetText() {
		WWW myWWW = new WWW("http://203.0.113.10/helloWorld.php");
		yield return myWWW;
		if(myWWW.text.Equals("Hello World!")){
				isShow=false;
		}
		print(myWWW.text);
	}
	/// <summary>
	/// Logs each received string with a "Success" prefix.
	/// </summary>
	public void Success(string[] datas)
	{
		foreach(string value in datas)
		{
			DebugGame.Log("Success"+value, DebugColor.Null);
		}
	}
	public void Error(string errorMessage){
		DebugGame.Log("Error"+errorMessage, DebugColor.Null);
	}

	private string GetWriteToTxtPath() {
		
		// Builds the path to DebugConfig.txt in the platform's persistent data folder.
		string realURL = Application.persistentDataPath + "/DebugConfig.txt";
		
		return realURL;
	}

	/// <summary>
	/// Polls the request each frame until it finishes. An error is only logged and leaves ResPath
	/// unchanged; non-empty content replaces ResPath.
	/// </summary>
	[SkipRename]
	public IEnumerator dealCoroutine(){

		string realURL = GetWriteToTxtPath();
		WWW _m_wDownloadingObj=new WWW(realURL);

		if(_m_wDownloadingObj == null)
			yield break;
		while( !_m_wDownloadingObj.isDone)
			yield return 0;
		if(!string.IsNullOrEmpty(_m_wDownloadingObj.error))
		{
			UnityEngine.Debug.Log(_m_wDownloadingObj.error);
		}
		else
		{
						
			UnityEngine.Debug.Log(_m_wDownloadingObj.text);
			if(!_m_wDownloadingObj.text.Equals(string.Empty))
			{
				ResPath=_m_wDownloadingObj.text;
			}
		}
	}


	void OnGUI() {
		
		if (isShow) {

			// Buttons sit on rows yOffset + n*height with n of 0, 2, 3 and 5. This one hides the
			// column and shows the cheat panel.
			if (GUI.Button (new Rect (xOffset, yOffset, width, height), "openDebug")) {
					isShow=false;
					McDebugCheat.isShow=true;
				}

			if (GUI.Button (new Rect (xOffset, yOffset + 2*height, width, height), "AllHero")) 
			{
				JsonValue jsonValue=new JsonValue();
				
				jsonValue.Add("MailTitle","gmtest1");
				jsonValue.Add("MailContent","i am gm");
			
				string ItemInfo=string.Empty;
				for(int i=0;i<BaseRefDataSingleton<RefHeroList>.Instance.refList.Count;i++)
				{
					// Every hero id is appended as "id:0;", e.g. ids 101 and 102 give
					// "101:0;102:0;".
					ItemInfo=ItemInfo+BaseRefDataSingleton<RefHeroList>.Instance.refList[i].itemId+":"+0+";";
				}
				// Drops the trailing ';'. An empty hero list would make Remove(-1) throw
				// ArgumentOutOfRangeException.
				ItemInfo=ItemInfo.Remove(ItemInfo.Length-1);
				jsonValue.Add("MailRewardString",ItemInfo);
				
				jsonValue.Add("MailSenderName","gm");
				jsonValue.Add("MailSenderIcon","Avatar_1");
			}

			if (GUI.Button (new Rect (xOffset, yOffset + 3*height, width, height), "Allskill")) 
			{
				JsonValue jsonValue=new JsonValue();
				
				jsonValue.Add("MailTitle","gmtest1");
				jsonValue.Add("MailContent","i am gm");
				
				string ItemInfo=string.Empty;
				for(int i=0;i<BaseRefDataSingleton<RefSkillList>.Instance.refList.Count;i++)
				{
					// Only passive skills are listed, in the same "id:0;" form as the hero button.
					if(BaseRefDataSingleton<RefSkillList>.Instance.refList[i].skillType==IO.Operations.MySkillType.PASSIVE)
					ItemInfo=ItemInfo+BaseRefDataSingleton<RefSkillList>.Instance.refList[i].itemId+":"+0+";";
				}
				ItemInfo=ItemInfo.Remove(ItemInfo.Length-1);
				jsonValue.Add("MailRewardString",ItemInfo);
				
				jsonValue.Add("MailSenderName","gm");
				jsonValue.Add("MailSenderIcon","Avatar_1");
			}

			// Labelled with the inspector-set Name, which is empty by default.
			if (GUI.Button (new Rect (xOffset, yOffset + 5*height, width, height), Name)) {
						StartCoroutine (GetText ());
			}
		} else {
				
			// Runs every OnGUI while the column is hidden; it draws nothing unless
			// McDebugCheat.isShow is set.
			debugCheat.OnGuiUpdate();
		}
	}




}
