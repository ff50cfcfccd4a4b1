/*
 * Gives MyGameManager getters for mode-specific UI and spawn lists, read from the static instance
 * of the Team, Normal or Lava component that the scene holds, plus two fields of the manager
 * itself. Only the tower-count getter copes with a missing component. The other component getters
 * read instance directly, so they can be used only in scenes where that mode's component has set
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MyGameManager 的扩展取值：各模式场景里的 MyGameMgr_Extensions_Normal / _Team / _Lava 组件持有的界面与位置。
/// </summary>
public static class MyGameMgr_Extensions
{
    /// <summary>
    /// 战旗占领数文本。Scenes without the team extension give an empty list, which the callers'
    /// Count check skips.
    /// </summary>
    public static List<Text> GetTowerCountTextList(this MyGameManager mgr)
    {
        if (MyGameMgr_Extensions_Team.instance == null)
        {
            // A new empty list on each call, so nothing a caller adds to it is kept or shared.
            return new List<Text>();
        }
        return MyGameMgr_Extensions_Team.instance.towerCountTextList;
    }

    public static List<RebornPosition> GetTeamRebornPositionList(this MyGameManager mgr)
    {
        // Like the Normal and Lava getters below, this reads the static instance with no null
        // check, so it is meant only for a scene that carries the team component.
        return MyGameMgr_Extensions_Team.instance.teamRebornPositionList;
    }

    public static List<Transform> GetRebornPositionList(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Normal.instance.rebornPosTransList;
    }

    public static List<WndPlayerRankMono> GetrankItemList(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Normal.instance.rankItemList;
    }

    public static WndPlayerRankMono GetRankItemSelf(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Normal.instance.rankItemSelf;
    }

    public static Text GetAliveCountText(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Lava.instance.AliveCount;
    }

    public static Text GetWarlockTimeText(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Lava.instance.WarlockTimeText;
    }

    public static GameObject GetNewModeTimeText(this MyGameManager mgr)
    {
        return MyGameMgr_Extensions_Lava.instance.newModeTimeText;
    }

    /// <summary> 新手引导的提示文本（引导第一行） </summary>
    public static Text GetGuideText(this MyGameManager mgr)
    {
        // Unlike the getters above, the last two read fields of the manager passed in, not a mode
        // component.
        return mgr.txtGuide_1;
    }

    /// <summary> 引导结束面板 </summary>
    public static GameObject GetGuideEndObj(this MyGameManager mgr)
    {
        return mgr.FinishObj;
    }
}
