using GooglePlayGames;

/// <summary>
/// Reports achievements through the Play Games platform.
/// </summary>
public class Achievements
{
	public static void Unlock(string id, string description)
	{
		PlayGamesPlatform.Instance.ReportProgress(id, 100.0, (bool success) => {});
	}

	public static void Increment(string id, string description, int steps)
	{
		PlayGamesPlatform.Instance.IncrementAchievement(id, steps, (bool success) => {});
	}
}
