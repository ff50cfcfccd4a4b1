using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bindings for the large streak banner; Obj_Panel is toggled to play its animation.
/// </summary>
public class WndComboMono : BaseMono
{


    /// <summary>
    /// 大的超大图片，禁用和启动做动画
    /// </summary>
    public GameObject Obj_Panel;

    /// <summary>
    /// 击杀者名
    /// </summary>
    public Text Txt_Killer;

    /// <summary>
    /// 死亡者名
    /// </summary>
    public Text Txt_Killed;

    /// <summary>
    /// 连杀描述
    /// </summary>
    public Text Txt_KillName_Language;

}
