/*
 * Wraps Unity's Social API for leaderboards and achievements. When HandleAuthenticated gets
 * success, it loads friends, achievements and achievement descriptions, logs each through the
 * matching handler, and reports Max_Score to the Adv_dis leaderboard. The public report and show
 * methods act only when the local user is authenticated and otherwise do nothing; their callbacks
 * just log whether the call succeeded. MyMaxRunMeter reads the best classic run distance from
 * Data_record.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MaxScore {

	private void HandleAuthenticated(bool success)
    {
        Debug.Log("*** HandleAuthenticated: success = " + success);
        if (success)
        {
            Social.localUser.LoadFriends(HandleFriendsLoaded);
            Social.LoadAchievements(HandleAchievementsLoaded);
            Social.LoadAchievementDescriptions(HandleAchievementDescriptionsLoaded);
            // Max_Score has to be set before this runs, or its default of 0 is reported.
            ReportScore("Adv_dis", Max_Score);
        }
    }

    private void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);
        // This runs after LoadFriends completes; the list is read from Social.localUser.friends
        // rather than passed in.
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("*   friend = " + friend);
        }
    }

    private void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        Debug.Log("*** HandleAchievementsLoaded");
        foreach (IAchievement achievement in achievements)
        {
            Debug.Log("*   achievement = " + achievement);
        }
    }

    private void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchievementDescriptionsLoaded");
        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {
            Debug.Log("*   achievementDescription = " + achievementDescription);
        }
    }

    public void ReportProgress(string achievementId, double progress)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievementId, progress, HandleProgressReported);
        }
    }

    private void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
    }

    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ReportScore(string leaderboardId, long score)
    {
        if (Social.localUser.authenticated)
        {
            // Social.ReportScore takes the score first and the leaderboard id second, the reverse
            // of this method's parameters.
            Social.ReportScore(score, leaderboardId, HandleScoreReported);
        }
    }

    public void HandleScoreReported(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);
    }

    public void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
	
	public long Max_Score;
	
	public long MyMaxRunMeter
	{

		get{
			return Data_record.Instance.BestRunMeterClassic;
		}
	}
	
	
	public void AddGameCenterPaiHang(long x)
	{
	}
	
}
