/*
 * Hands out screen-space progress bars for scene objects and reuses them through one pool per bar
 * type. An active bar is found by barKey, which is type × 10000 + key, so callers register, update
 * and recycle with the same key and type; UpdateSlider registers a bar on first use. Button bars
 * also follow the local player's crystal count through a callback that Start registers once the
 * local player exists and OnDestroy removes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滚动条管理器
/// </summary>
public class SliderBarManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the latest instance.
    /// </summary>
    public static SliderBarManager instance;

	/// <summary>
	/// Active bars by barKey; for example, type 3 with key 42 gives 30042. Keys stay distinct only
	/// while key is within 0 to 9999.
	/// </summary>
	private Dictionary<int, SingleSliderBar> sliderManager = new Dictionary<int, SingleSliderBar>();

	private Dictionary<int, Queue<SingleSliderBar>> sliderPool_Dict = new Dictionary<int, Queue<SingleSliderBar>>();

	void Awake()
	{
		instance = this;
        //为每个滚动条做一个池子
		for (int i = 0; i < 8; i++)
		{
			sliderPool_Dict.Add(i, new Queue<SingleSliderBar>());
		}
	}

	/// <summary>
	/// Waits frame by frame for the local player to exist, since the crystal callback is registered
	/// on it.
	/// </summary>
	IEnumerator Start()
	{
		while (PlayerCtrl.LocalPlayerInstance == null)
		{
			yield return null;
		}
		PlayerCtrl.LocalPlayerInstance.RegisterCrystalUpdate(OnCrystalUpdate);
	}
	/// <summary>
	/// 注册滚动条
	/// </summary>
	/// <param name="key"></param>
	/// <param name="target"></param>
	/// <param name="targetType"></param>
	public void RegisterSlider(int key, Transform target,SliderBarType targetType)
	{
        // NONE is ignored. A key that is already active logs an error and leaves the existing bar
        // in place.
        if(targetType == SliderBarType.NONE)
        {
            return;
        }
        int barKey = (int)targetType * 10000 + key;

		if (!sliderManager.ContainsKey(barKey))
		{
			SingleSliderBar sb = GetOne(targetType);
			sb.Init(target);
			sliderManager.Add(barKey, sb);
		}
		else
		{
			Debug.LogError("注册滚动条出错：" + barKey);
		}
	}

	/// <summary>
	/// Same as the other overload, but also wires the button action and sets the yes or no state.
	/// </summary>
	public void RegisterSlider(int key, Transform target, SliderBarType targetType,Action buttonAct)
	{
		if (targetType == SliderBarType.NONE)
		{
			return;
		}
		int barKey = (int)targetType * 10000 + key;

		if (!sliderManager.ContainsKey(barKey))
		{
			SingleSliderBar sb = GetOne(targetType);
			sb.Init(target, buttonAct);
			sliderManager.Add(barKey, sb);
		}
		else
		{
			Debug.LogError("注册滚动条出错：" + barKey);
		}
	}
	/// <summary>
	/// 判断滚动条是否存在
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public bool IsSliderExist(int key,SliderBarType targetType)
	{
		// Checks only the active set; recycled bars do not count.
		int barKey = (int)targetType * 10000 + key;
		return sliderManager.ContainsKey(barKey);
	}
    /// <summary>
    /// 更新滚动条
    /// </summary>
    /// <param name="key"></param>
    /// <param name="sliderValue"></param>
	public void UpdateSlider(int key, Transform target, float sliderValue,string showtxt, SliderBarType sbType)
	{
        if(sbType == SliderBarType.NONE)
        {
            return;
        }
        // An unknown key is registered with the plain Init, so a Button bar created here gets no
        // action. CD and HP types show text as well as fill, Circle, Box and ColorfulOpen show
        // fill only, and Button bars are left unchanged.
        int barKey = (int)sbType * 10000 + key;
		if (!sliderManager.ContainsKey(barKey))
		{
			RegisterSlider(key, target, sbType);
		}
        switch (sbType)
        {
            case SliderBarType.CircleCD:
            case SliderBarType.BoxCD:
            case SliderBarType.HP:
                sliderManager[barKey].UpdateValueText(sliderValue,showtxt);
                break;
            case SliderBarType.Circle:
            case SliderBarType.Box:
            case SliderBarType.ColorfulOpen:
                sliderManager[barKey].UpdateValue(sliderValue);
                break;
        }
	}
    /// <summary>
    /// 回收滚动条
    /// </summary>
    /// <param name="key"></param>
    public void RecycleSlider(int key,SliderBarType sbType)
    {
        if(sbType == SliderBarType.NONE)
        {
            return;
        }
        int barKey = (int)sbType * 10000 + key;
		// An absent key is ignored, so recycling the same bar twice does nothing.
		if (!sliderManager.ContainsKey(barKey))
        {
            return;
        }
        sliderManager[barKey].gameObject.SetActive(false);
        sliderPool_Dict[(int)sbType].Enqueue(sliderManager[barKey]);
        sliderManager.Remove(barKey);
    }

    public SingleSliderBar GetOne(SliderBarType barType)
    {
        // A pooled bar is reactivated and keeps its last target until the caller's Init replaces
        // it.
        if (sliderPool_Dict[(int)barType].Count > 0)
        {
            SingleSliderBar sb = sliderPool_Dict[(int)barType].Dequeue();
            sb.gameObject.SetActive(true);
            return sb;
        }
        else
        {
            switch (barType)
            {
                case SliderBarType.CircleCD:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_CircleCD"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        // SetParent keeps world scale by default, so local scale is reset to one
                        // under the UI layer.
                        go.transform.localScale = Vector3.one;
                        // The stored barType lets OnCrystalUpdate find Button bars among the
                        // active ones.
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.CircleCD;
                        return go.GetComponent<SingleSliderBar>();
                    }
                case SliderBarType.Circle:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_Circle"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        go.transform.localScale = Vector3.one;
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.Circle;
                        return go.GetComponent<SingleSliderBar>();
                    }
                case SliderBarType.BoxCD:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_BoxCD"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        go.transform.localScale = Vector3.one;
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.BoxCD;
                        return go.GetComponent<SingleSliderBar>();
                    }
                case SliderBarType.Box:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_Box"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        go.transform.localScale = Vector3.one;
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.Box;
                        return go.GetComponent<SingleSliderBar>();
                    }
                case SliderBarType.Button:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_Button"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        go.transform.localScale = Vector3.one;
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.Button;
                        return go.GetComponent<SingleSliderBar>();
                    }
                case SliderBarType.ColorfulOpen:
                    {
                        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_ColorfulOpen"));
                        go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
                        go.transform.localScale = Vector3.one;
                        go.GetComponent<SingleSliderBar>().barType = SliderBarType.ColorfulOpen;
                        return go.GetComponent<SingleSliderBar>();
                    }
				case SliderBarType.HP:
					{
						GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("SingleSliderBar_HP"));
						go.transform.SetParent(MyGameManager.Instance.Ins_Layer_Top_2);
						go.transform.localScale = Vector3.one;
						go.GetComponent<SingleSliderBar>().barType = SliderBarType.HP;
						return go.GetComponent<SingleSliderBar>();
					}
				default:
                    return null;
            }
            
        }
    }

	/// <summary>
	/// Called with the new crystal count; every active Button bar shows yes when the count is above
	/// zero.
	/// </summary>
	private void OnCrystalUpdate(int nowCount)
	{
		foreach (var kv in sliderManager)
		{
			if (kv.Value.barType == SliderBarType.Button)
			{
				kv.Value.SetButtonState(nowCount > 0);
			}
		}
	}
	void OnDestroy()
	{
		// Unregisters so the local player stops calling back into a destroyed manager.
		if (PlayerCtrl.LocalPlayerInstance != null)
		{
			PlayerCtrl.LocalPlayerInstance.UnRegisterCrystalUpdate(OnCrystalUpdate);
		}
	}
}
