// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (the platform's Game Center / leaderboard
// service; the engine is not available here). No user is signed in: the local user is not authenticated,
// loading scores yields none, reporting a score fails and the leaderboard UI shows nothing.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        bool underage { get; }
        IUserProfile[] friends { get; }
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        DateTime date { get; }
        int rank { get; }
    }

    public interface IAchievement
    {
    }

    public interface IAchievementDescription
    {
    }

    internal sealed class SignedOutUser : ILocalUser
    {
        public string userName { get { return string.Empty; } }
        public string id { get { return string.Empty; } }
        public bool authenticated { get { return false; } }
        public bool underage { get { return false; } }
        public IUserProfile[] friends { get { return new IUserProfile[0]; } }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        private static readonly ILocalUser s_LocalUser = new SignedOutUser();

        public static ILocalUser localUser
        {
            get { return s_LocalUser; }
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            if (callback != null)
            {
                callback(new IScore[0]);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ShowLeaderboardUI()
        {
        }
    }
}
