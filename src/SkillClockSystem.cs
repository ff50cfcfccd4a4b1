/*
 * Runs a skill cooldown display. NeedShowClock starts a countdown shortened by a ratio, and Update
 * drains it by frame time. DecreaseCDTime can shorten it, and ReSetClick ends it at once. Ending
 * hides the fill image, clears the text and invokes the callback given to NeedShowClock. Time
 * spent with the application paused is subtracted on resume. countDown and isCD use anti-cheat
 * obscured types that keep their values encrypted in memory.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SkillClockSystem : MonoBehaviour
{
	public GameObject fillImage_Bg;
	public Transform fillImage_T;

	public Text showNum_Text;

	[Beebyte.Obfuscator.SkipRenameAttribute] public ObscuredFloat countDown { get; private set; }
	[Beebyte.Obfuscator.SkipRenameAttribute] public ObscuredBool isCD { get; private set; }

	Action endCDAction;

	float maxCDTime = 3600;

	ObscuredFloat lastPauseUnityRealtime = 0.0f;

	void Awake()
	{
		isCD = false;
	}

	public void NeedShowClock(ObscuredFloat t, ObscuredFloat tt, Action a)
	{
		isCD.RandomizeCryptoKey();
		countDown.RandomizeCryptoKey();

		DebugGame.Log("缩减CD冷却时间比例：" + tt, DebugColor.Null);
		fillImage_T.gameObject.SetActive(true);

		endCDAction = a;
		
		// The tt ratio cuts the base time: t of 10 with tt of 0.2 gives 8 seconds. A tt of 1 gives
		// 0, which ends the cooldown on the next Update.
		maxCDTime = t * (1 - tt);
		countDown = t * (1 - tt);
		isCD = true;
	}

	void Update()
	{
		if (isCD)
		{
			countDown -= Time.deltaTime;
			if ((float) countDown <= 0)
			{
				isCD = false;
				fillImage_T.gameObject.SetActive(false);
				showNum_Text.text = string.Empty;
				if (endCDAction != null)
				{
					endCDAction();
				}
			}
			else
			{
				fillImage_T.GetComponent<Image>().fillAmount = countDown / maxCDTime;
				// Shows whole seconds rounded up, so 7.3 shows 8 and 0.4 shows 1.
				showNum_Text.text = ((int)(float)countDown + 1).ToString();
			}
		}
	}

	public void DecreaseCDTime(float dTime)
	{
		if (isCD)
		{
			countDown -= dTime;
			if (countDown <= 0)
			{
				isCD = false;
				fillImage_T.gameObject.SetActive(false);
				showNum_Text.text = string.Empty;
				if (endCDAction != null)
				{
					endCDAction();
				}
			}
			else
			{
				fillImage_T.GetComponent<Image>().fillAmount = countDown / maxCDTime;
				showNum_Text.text = ((int)(float)countDown + 1).ToString();
			}
		}
	}

	public void ReSetClick()
	{
		isCD = false;
		fillImage_T.gameObject.SetActive(false);
		showNum_Text.text = string.Empty;
		if (endCDAction != null)
		{
			endCDAction();
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			lastPauseUnityRealtime = Time.realtimeSinceStartup;
		}
		else
		{
			var deltaTime = Time.realtimeSinceStartup - lastPauseUnityRealtime;
			// The count is only clamped at 0 here. If a cooldown is running, the next Update
			// finishes it and fires the callback.
			countDown -= deltaTime;
			if (countDown < 0)
			{
				countDown = 0f;
			}
		}
	}
}
