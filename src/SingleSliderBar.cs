/*
 * A screen-space bar that follows a world Transform and shows a fill amount and optional text. The
 * button variant also shows a yes or no image chosen by the local player's crystal count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SingleSliderBar : MonoBehaviour
{

    [HideInInspector]
    public SliderBarType barType;

    public Image sliderImage;
	public Image buttonYesImage;
	public Image buttonNoImage;
	public Text showText;

    Transform target;

    Action buttonAction;

	public void Init(Transform t)
    {
        target = t;
    }

	/// <summary>
	/// Wires the yes image's click to act. The yes image shows only while the local player holds at
	/// least one crystal.
	/// </summary>
	public void Init(Transform t,Action act)
	{
        target = t;
		buttonAction = act;

		CommonFunction.SetButtonClick(buttonYesImage.gameObject, ButtonClick);

		if ((int)PlayerCtrl.LocalPlayerInstance.playerCrystalNum > 0)
		{
			SetButtonState(true);
		}
		else
		{
			SetButtonState(false);
		}
	}

	void ButtonClick(GameObject go)
	{
		if(buttonAction != null)
		{
			buttonAction();
		}
	}

    public void SetButtonState(bool yes)
    {
		buttonYesImage.gameObject.SetActive(yes);
		buttonNoImage.gameObject.SetActive(!yes);
    }

    public void UpdateValue(float f)
    {
		sliderImage.fillAmount = f;
	}

	public void UpdateValueText(float f,string text)
	{
        sliderImage.fillAmount = f;
		showText.text = text;
	}

	/// <summary>
	/// Runs after Update, so the bar uses the target's final position for the frame.
	/// </summary>
	void LateUpdate()
    {
		if (target != null)
		{
			//UI世界坐标跟随
			transform.position = Camera.main.WorldToScreenPoint(target.position);
		}
	}


}
