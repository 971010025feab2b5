using UnityEngine;

// Placed on NGUI to link to each scene.

public class Settings : MonoBehaviour 
{
	public static bool sound;                   // Button Settings for checking if Off or On.
	public static float volume;                 // The user preference based on each overall scale.
	public static float lastValue;              // Used for setting the user preference for the Horizontal Progress Bar.
	
	public static Localisation.Language language;   // Language set on App.

	
	public static void Awake() 
	{
		Statistics.playedAlready = PowerEngine.PlayerPreferences.GetBool("FirstTime");
		
		// Saved settings are read only after a first run; before that the static defaults stay in
		// place.
		if(Statistics.playedAlready == true)
		{
			sound = PowerEngine.PlayerPreferences.GetBool("Sound");
			volume = PlayerPrefs.GetFloat("Volume");
			lastValue = PlayerPrefs.GetFloat("LastValue");
			
			// The stored int is cast directly to the enum, so it depends on the enum's numeric
			// order.
			language = (Localisation.Language) PlayerPrefs.GetInt("Language");
		}
	}
}
