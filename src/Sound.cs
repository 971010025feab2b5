/*
 * Loads the saved sound preferences into Settings when the FirstTime flag is set. UpdateVolume
 * applies Settings to the global AudioListener, resuming it and setting its volume when sound is
 * on, and pausing it otherwise.
 */
using UnityEngine;

public class Sound : MonoBehaviour 
{
	public static float volume;
	
	private void Awake()
	{
		Statistics.playedAlready = PowerEngine.PlayerPreferences.GetBool("FirstTime");
		
		if(Statistics.playedAlready == true)
		{
			Settings.sound = PowerEngine.PlayerPreferences.GetBool("Sound");
			Settings.volume = PlayerPrefs.GetFloat("Volume");
			Settings.lastValue = PlayerPrefs.GetFloat("LastValue");
			volume = Settings.volume;
		}
	}

	// Controls the volume of sound depending of settings passed between scenes.

	public static void UpdateVolume()
	{
		volume = Settings.volume;
		
		if(Settings.sound == true)
		{
			if (AudioListener.pause == true)
			{
				AudioListener.pause = false;
			}

			AudioListener.volume = volume;
		}
		
		else
		{
			AudioListener.pause = true;
		}
	}
}
