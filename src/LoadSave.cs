using UnityEngine;
using PowerEngine;

/*
This class loads all the saved game data to re-use it and update it accordingly.
*/

public class LoadSave : MonoBehaviour 
{
    #region Awake
  //-------------------
    /*
    This function is meant to retrieve saved data. It is recommended to only use
    this script once. Also, if you add more data to save, replicate the process,
    and, if necessary, save/load at different points of the project for optimial
    visualization. This function works conjointly with the Statistics.cs script, 
    which holds the player's overall statistics.
    */
    #endregion
	void Awake () 
    {
        //Retrieves data from Statistics.cs
        Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");

        // Missing keys give PlayerPrefs' default of 0, so a new player starts with all statistics
        // at zero.
        Statistics.highScore = PlayerPrefs.GetInt("HighScore");
        Statistics.totalKills = PlayerPrefs.GetInt("TotalKills");
        Statistics.survivorsKilled = PlayerPrefs.GetInt("SurvivorsKilled");
        Statistics.coinsEarned = PlayerPrefs.GetInt("CoinsEarned");
        Statistics.gameOvers = PlayerPrefs.GetInt("GameOvers");
        Statistics.timePlayed = PlayerPrefs.GetFloat("TimePlayed");
        

        //Retrieves data to re-use the player's settings
        Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");

        // On a first run there is no saved settings data, so default settings are used: sound on,
        // full volume, tutorial enabled, credits not read.
        if (Statistics.playedAlready == false)
        {
            Settings.sound = true;
            
            Settings.volume = 1;
            Settings.lastValue = 1;

            AudioListener.volume = Settings.volume;

            Options.tutorial = true;

            Options.creditsRead = false;
        }
        else
        {    
            // The stored volume is applied to the AudioListener right away, so the first scene
            // plays at the saved level.
            Settings.volume = PlayerPrefs.GetFloat("Volume");
            Settings.sound = PlayerPreferences.GetBool("Sound"); 
            Settings.lastValue = PlayerPrefs.GetFloat("LastValue");
            AudioListener.volume = Settings.volume;

            Options.tutorial = PlayerPreferences.GetBool("Tutorial");
            Options.creditsRead = PlayerPreferences.GetBool("CreditsRead");
        }


        //Retrieves the player's coins
        Currency.coins = PlayerPrefs.GetInt("Coins");
    }
}
