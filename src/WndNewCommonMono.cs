using UnityEngine;

/// <summary>
/// 这个界面常驻
/// </summary>
public class WndNewCommonMono : BaseMono
{
    /// <summary>
    /// 英雄父亲节点
    /// </summary>
    public GameObject objHeroParanct;

    /// <summary>
    /// 毛玻璃过度时间
    /// </summary>
    public int tranpTime;

    /// <summary>
    ///3D摄像机
    /// </summary>
    public Camera obj3DCamera;

    /// <summary>
    /// BG，只有旅途，物语，boss战场才显示
    /// </summary>
    public GameObject obj3DBG;

}
