using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One kill feed row; Obj_Times holds one icon object per kill count.
/// </summary>
public class WndComboItemMono : BaseMono
{
    /// <summary>
    /// 击杀者名
    /// </summary>
    public Text Txt_Killer;


    /// <summary>
    /// 死亡者名
    /// </summary>
    public Text Txt_Victim;

    /// <summary>
    /// 击杀图标队列
    /// </summary>
    public List<GameObject> Obj_Times;
}
