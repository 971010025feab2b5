/*
 * Picks the game language and maps it to the folder name used in GUI resource paths. When the
 * "FirstTime" preference reads false, a Portuguese device gets portugueseBR, any other gets
 * english, and the choice is saved under "Language"; otherwise the saved value is read back.
 * Folder is cached for LocalUI.
 */
using UnityEngine;
using PowerEngine;

public class Localisation : MonoBehaviour 
{
	public static string folder;
	
	public enum Language
	{
		english,
		portugueseBR,
		spanish,
		french,
		chinese,
		japanese
	}
		
	public static void Awake ()
	{	
		Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");
		
		if (!Statistics.playedAlready)
		{
			if (Application.systemLanguage == SystemLanguage.Portuguese)
			{
				Settings.language = Language.portugueseBR;
			} else {
				Settings.language = Language.english;
			}
			
			PlayerPrefs.SetInt ("Language", (int) Settings.language);
			
		} else {
			
			Settings.language = (Language) PlayerPrefs.GetInt("Language");
		}

		folder = SelectFolder();
	}
	
	public static string SelectFolder ()
	{
		switch (Settings.language)
		{
		case Language.english:
			return "eng";
		case Language.portugueseBR:
			return "ptbr";
		case Language.spanish:
			return "esp";
		case Language.french:
			return "fr";
		case Language.chinese:
			return "ch";
		case Language.japanese:
			return "jp";
		}
		
		return string.Empty;
	}
}
