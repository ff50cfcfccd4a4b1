using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家排行列表控制器
/// </summary>
public class WndPlayerRankMono : BaseMono
{
    /// <summary>
    /// This only holds the UI references for one ranking row and has no logic.
    /// </summary>
    public GameObject rankFirstImage;//第一名专属表情

    public Text playerRankTxt; //排名
    public Text playerNameTxt; //名字
    public Text playerExpTxt; //经验
}
