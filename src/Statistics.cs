/*
 * Keeps lifetime player statistics in static fields, which Awake loads from PlayerPrefs. The
 * highScore setter ignores values outside 0 to 99999, so an out-of-range stored score leaves
 * _highScore unchanged.
 */
using UnityEngine;

public class Statistics : MonoBehaviour
{
	public static bool playedAlready;
	public static int _highScore;
	public static int totalKills;
	public static int survivorsKilled;
	public static int gameOvers;
	public static int coinsEarned;
	public static float timePlayed;

	public static int highScore
	{
		get
		{
			return _highScore;
		}
		set
		{
			if(value >= 0 && value <= 99999) _highScore = value;
		}
	}

	public static void Awake()
	{		
		// GET SETTINGS
		playedAlready = PowerEngine.PlayerPreferences.GetBool("FirstTime");
		highScore = PlayerPrefs.GetInt("HighScore");
		totalKills = PlayerPrefs.GetInt("TotalKills");
		survivorsKilled = PlayerPrefs.GetInt("SurvivorsKilled");
		gameOvers = PlayerPrefs.GetInt("GameOvers");
		coinsEarned = PlayerPrefs.GetInt("CoinsEarned");
		timePlayed = PlayerPrefs.GetFloat("TimePlayed");
	}
}
