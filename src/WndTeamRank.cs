/*
 * Serializable pairing of a team ID with the Text showing its score.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 队伍排行列表控制器
/// </summary>
[System.Serializable]
public class WndTeamRank
{
    public int TeamID;
    public Text Score;
}
