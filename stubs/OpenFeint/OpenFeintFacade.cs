// Plain stand-in for the OpenFeint online leaderboard service: there is no network here, so each
// call is written with Debug.Log to show what the game sent.
using UnityEngine;

public class OpenFeintFacade
{
	public enum LogLevel
	{
		Debug,
		Warning,
		Error,
		Silent
	}

	bool initialized;

	public void Init(string productName, string productKey, string productSecret, string applicationId, LogLevel logLevel)
	{
		initialized = true;
		Debug.Log("OpenFeint Init " + productName + " " + applicationId);
	}

	public bool isInitialized()
	{
		return initialized;
	}

	public void SubmitHighScore(long score, string displayText, string leaderboardId, bool silent)
	{
		Debug.Log("OpenFeint SubmitHighScore " + score + " \"" + displayText + "\" " + leaderboardId + " " + silent);
	}

	public void UnlockAchievement(long achievementId)
	{
		Debug.Log("OpenFeint UnlockAchievement " + achievementId);
	}

	public void LaunchDashboard()
	{
		Debug.Log("OpenFeint LaunchDashboard");
	}
}
