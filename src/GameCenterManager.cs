/*
 * Connects the game to the platform's social service. It keeps one static instance and, after a
 * successful sign-in, logs the local user's profile and requests the player's two leaderboard
 * scores. It uploads scores to the board chosen by a GameCenterID and opens the leaderboard UI.
 * The callbacks here only write to the log, and ReportScore and ShowLeaderboard do nothing until
 * Social.localUser is authenticated. Board IDs are the GameCenterID member names, so renaming a
 * member changes which board is read or written.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


/// <summary>
/// Game center manager.重要游戏中心脚本
/// </summary>
public class GameCenterManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; later copies stay alive but never replace it.
    /// </summary>
    public static GameCenterManager instance;

    /// <summary>
    /// Filled by HandleAuthenticated with name, ID and underage flag on separate lines; it stays
    /// null until a sign-in succeeds.
    /// </summary>
    [HideInInspector]
    public string userInfo;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        if (Android2Unity.InIPhone)
        {
        }
    }

    // This function gets called when Authenticate completes
    // Note that if the operation is successful, Social.localUser will contain data from the server.
    private void HandleAuthenticated(bool success)
    {
        // Social.localUser only holds server data after a successful sign-in, so the profile read
        // and the score requests happen only in this branch.
        if (success)
        {
            DebugGame.Log("苹果游戏中心初始化成功！", DebugColor.Green);

            // Show user info
            userInfo = "Username: " + Social.localUser.userName +
            "\nUser ID: " + Social.localUser.id +
                "\nIsUnderage: " + Social.localUser.underage;
            DebugGame.Log(userInfo, DebugColor.Null);

            // 获取自己的分数
            Social.LoadScores(GameCenterID.Magic_Diamond.ToString(), LoadScoreCallBack);
            // Each LoadScores call reports into its own callback, and the board ID is the enum
            // member's name, the same as in ReportScore.
            Social.LoadScores(GameCenterID.PlayerRank.ToString(), LoadRankCallBack);
        }
        else
        {
            Debug.LogError("苹果游戏中心初始化失败！");
        }
    }

    /// <summary>
    /// Passed to Social.ReportScore for the diamond board; it only logs whether the upload
    /// succeeded.
    /// </summary>
    public void HandleDiamondScoreReported(bool success)
    {
        Debug.Log("*** DiamondReported: success = " + success);
    }

    public void HandleRankScoreReported(bool success)
    {
        Debug.Log("*** RankReported: success = " + success);
    }

    // 报告游戏状态
    private void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
    }

    // 加载所有的游戏中心朋友
    private void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);
        // Walks whatever Social.localUser.friends holds when the callback runs and logs each
        // profile.
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("* friend = " + friend);
        }
    }

    // 加载游戏中心成就报告
    private void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        Debug.Log("* HandleAchievementsLoaded");
        // Logs every achievement the service returned, one line each.
        foreach (IAchievement achievement in achievements)
        {
            Debug.Log("* achievement = " + achievement);
        }
    }

    // 加载所有的游戏中心成就
    private void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchievementDescriptionsLoaded");
        // Logs every achievement description returned, one line each.
        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {
            Debug.Log("* achievementDescription = " + achievementDescription);
        }
    }

    /// <summary>
    /// 读取自己的排名结果.
    /// </summary>
    /// <param name="myScores">My scores.</param>
    private void LoadScoreCallBack(IScore[] myScores)
    {
        // For each returned score it logs the board ID, the value, the global rank and the time of
        // the last update.
        foreach (IScore score in myScores)
        {
            Debug.Log("类型id" + score.leaderboardID);
            Debug.Log("类型值" + score.value);
            Debug.Log("该值在全球实时排名为：" + score.rank);
            Debug.Log("该值上次更新时间：" + score.date);
        }

    }

    /// <summary>
    /// 读取自己的排名结果.
    /// </summary>
    /// <param name="myScores">My scores.</param>
    private void LoadRankCallBack(IScore[] myScores)
    {
        // Same logging as LoadScoreCallBack, reached through the PlayerRank board request.
        foreach (IScore score in myScores)
        {
            Debug.Log("类型id" + score.leaderboardID);
            Debug.Log("类型值" + score.value);
            Debug.Log("该值在全球实时排名为：" + score.rank);
            Debug.Log("该值上次更新时间：" + score.date);
        }

    }

    /// <summary>
    /// 上传本地排名结果.
    /// </summary>
    public void ReportScore(GameCenterID centerID, int score)
    {
        // Off iPhone, or before sign-in, the score is dropped silently and never retried.
        if (!Android2Unity.InIPhone)
        {
            return;
        }

        if (Social.localUser.authenticated == false)
        {
            return;
        }

        // Only PlayerRank and Magic_Diamond are reported; any other GameCenterID value matches no
        // case and nothing is sent. The int score is widened to long for the API.
        switch (centerID)
        {
            case GameCenterID.PlayerRank:
                Social.ReportScore((long)score, centerID.ToString(), HandleRankScoreReported);
                break;

            case GameCenterID.Magic_Diamond:
                Social.ReportScore((long)score, centerID.ToString(), HandleDiamondScoreReported);
                break;
        }
    }

    /// <summary>
    /// 显示排行榜.
    /// </summary>
    public void ShowLeaderboard()
    {
        // Without sign-in it only logs and returns, and no UI is shown.
        if (!Social.localUser.authenticated)
        {
            DebugGame.Log("GameCenter 未登录！", DebugColor.Null);
            return;
        }

        Social.ShowLeaderboardUI();
    }
}
