// Stand-in for the platform's sign-in service (UnityEngine.Social and UnityEngine.SocialPlatforms):
// the local user is never signed in, so every load, report and show call answers as for a user
// who is not signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        IUserProfile[] friends { get; }
        void LoadFriends(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
    }

    public interface IAchievementDescription
    {
        string id { get; }
    }

    internal class SignedOutUser : ILocalUser
    {
        public bool authenticated { get { return false; } }
        public IUserProfile[] friends { get { return new IUserProfile[0]; } }
        public void LoadFriends(Action<bool> callback) { callback(false); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        public static ILocalUser localUser { get; } = new SignedOutUser();

        public static void LoadAchievements(Action<IAchievement[]> callback) { callback(new IAchievement[0]); }
        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { callback(new IAchievementDescription[0]); }
        public static void ReportProgress(string achievementId, double progress, Action<bool> callback) { callback(false); }
        public static void ReportScore(long score, string board, Action<bool> callback) { callback(false); }

        /// <summary>Shows nothing: there is no signed-in user.</summary>
        public static void ShowAchievementsUI() { }

        public static void ShowLeaderboardUI() { }
    }
}
