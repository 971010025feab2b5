/*
 * Loads the game's localized GUI textures from Resources into static fields that other scripts
 * read directly, as MainMenu does when it sets button materials from play, options and
 * achievements. Awake lets Localisation settle Settings.language first. SetTextures then builds
 * each path as "[GUI]/" plus the language folder plus an asset name, and fills every field in one
 * pass. Each two-element button array holds the idle image at index 0 and the pressed "_On" image
 * at index 1, which MainMenu swaps on press and release.
 */
using UnityEngine;

public class LocalUI : MonoBehaviour
{
	// Variables
	// Main Menu
	public static Texture[] 	play;
	public static Texture[] 	options;
	public static Texture[] 	achievements;
	
	public static Texture[] 	LSPlay;
	public static Texture[] 	LSBuy;
	public static Texture 		buyLevel;

	public static Texture 		credits;
	public static Texture 		leaderboard;
	public static Texture[] 	btnCredits;
	/// <summary>
	/// Six tutorial pages, read from a Tutorial subfolder as Tutorial01 through Tutorial06 at
	/// indices 0 to 5.
	/// </summary>
	public static Texture[] 	tutorial;
	public static Texture 		optionsUI;
	public static Texture 		cbSound;
	public static Texture 		translating;
	
	public static Texture		exitingPause;
	public static Texture		newRecord;
	public static Texture		score;
	public static Texture		highScore;
	public static Texture[] 	exit;
	public static Texture[] 	resume;
	public static Texture[] 	restart;
	public static Texture[] 	retry;
	public static Texture[] 	yes;
	public static Texture[] 	no;
	
	public static Texture		loading;
	public static Texture		toast_YouDontHaveEnoughMoney;
	public static Texture		toast_SignInFailed;
	public static Texture		toast_ScorePosted;

	/// <summary>
	/// MainMenu.Start calls this before it reads any texture field. Localisation.Awake must come
	/// first because it sets Settings.language and the cached folder that SetTextures relies on.
	/// </summary>
	public static void Awake ()
	{
		// Set the game language
		Localisation.Awake();

		// Without update this loads only while play is still null, so any call after the first
		// load keeps the cached textures.
		SetTextures(Settings.language);
	}

	// Load sprites // -----------------------------
	public static Texture get ()
	{
		Localisation.folder = Localisation.SelectFolder();

		return Resources.Load("[GUI]/" + Localisation.folder + "/btnPlay") as Texture;
	}
		
	/// <summary>
	/// The path always comes from Settings.language through SelectFolder, so a caller switching
	/// language sets Settings.language and then calls with update true; the language argument does
	/// not pick the folder.
	/// </summary>
	public static void SetTextures (Localisation.Language language, bool update = false)
	{
		// play doubles as the loaded flag because it is the first field assigned below, so a null
		// play means nothing has been loaded yet.
		if (play == null || update)
		{
			// Recomputed here so that a language change made since Localisation.Awake reaches
			// every path below.
			Localisation.folder = Localisation.SelectFolder();

			// Fresh arrays are allocated on every reload, so a reference another script kept to an
			// earlier array still shows the old language's images.
			play = new Texture[2];
			// With english selected this loads "[GUI]/eng/btnPlay". A missing asset, or one that
			// is not a Texture, leaves the slot null instead of throwing.
			play[0] 						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnPlay") 			as Texture;
			play[1]							= Resources.Load("[GUI]/"+ Localisation.folder +"/btnPlay_On") 			as Texture;
			
			options = new Texture[2];
			options[0]						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnOptions") 			as Texture;
			options[1]						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnOptions_On") 			as Texture;

			achievements = new Texture[2];
			achievements[0]					= Resources.Load("[GUI]/"+ Localisation.folder +"/btnAchievements")		as Texture;
			achievements[1]					= Resources.Load("[GUI]/"+ Localisation.folder +"/btnAchievements_On")	as Texture;
			
			LSPlay = new Texture[2];
			LSPlay[0] 						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnLS_Play")			as Texture;
			LSPlay[1] 						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnLS_Play_On") 		as Texture;
			
			LSBuy = new Texture[2];
			LSBuy[0] 						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnLS_Buy")			as Texture;
			LSBuy[1] 						= Resources.Load("[GUI]/"+ Localisation.folder +"/btnLS_Buy_On") 		as Texture;
			
			// Screens and panels with no pressed state load straight into single Texture fields.
			buyLevel						= Resources.Load("[GUI]/"+ Localisation.folder +"/ui_BuyLevel")			as Texture;
			optionsUI 						= Resources.Load("[GUI]/"+ Localisation.folder +"/Options") 			as Texture;
			cbSound							= Resources.Load("[GUI]/"+ Localisation.folder +"/cb_Sound") 			as Texture;
			translating						= Resources.Load("[GUI]/"+ Localisation.folder +"/Translating")			as Texture;
			
			leaderboard 					= Resources.Load("[GUI]/"+ Localisation.folder +"/ui_Leaderboard") 		as Texture;
			
			btnCredits = new Texture[2];
			btnCredits[0] 					= Resources.Load("[GUI]/"+ Localisation.folder +"/btnCredits") 			as Texture;
			btnCredits[1] 					= Resources.Load("[GUI]/"+ Localisation.folder +"/btnCredits_On") 		as Texture;

			credits 						= Resources.Load("[GUI]/"+ Localisation.folder +"/Credits") 			as Texture;
			
			tutorial = new Texture[6];
			tutorial[0] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial01") as Texture;
			tutorial[1] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial02") as Texture;
			tutorial[2] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial03") as Texture;
			tutorial[3] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial04") as Texture;
			tutorial[4] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial05") as Texture;
			tutorial[5] 				= Resources.Load("[GUI]/"+ Localisation.folder +"/Tutorial/Tutorial06") as Texture;
			
			exitingPause 					= Resources.Load ("[GUI]/"+ Localisation.folder +"/ui_Exit") 			as Texture;
			
			newRecord						= Resources.Load ("[GUI]/"+ Localisation.folder +"/gui_NewRecord") 		as Texture;
			score							= Resources.Load ("[GUI]/"+ Localisation.folder +"/Score")				as Texture;
			highScore						= Resources.Load ("[GUI]/"+ Localisation.folder +"/Score_HighScore")	as Texture;
			
			exit = new Texture[2];
			exit[0]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Exit") 			as Texture;
			exit[1]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Exit_On") 		as Texture;
			
			resume = new Texture[2];
			resume[0]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Resume")			as Texture;
			resume[1]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Resume_On")		as Texture;
			
			restart = new Texture[2];
			restart[0]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Restart") 		as Texture;
			restart[1]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Restart_On") 	as Texture;
			
			retry = new Texture[2];
			retry[0]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Retry")			as Texture;
			retry[1]						= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Retry_On")		as Texture;
			
			yes = new Texture[2];
			yes[0]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Yes")			as Texture;
			yes[1]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_Yes_On")			as Texture;
			
			no = new Texture[2];
			no[0]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_No")				as Texture;
			no[1]							= Resources.Load ("[GUI]/"+ Localisation.folder +"/btn_No_On")			as Texture;
			
			loading							= Resources.Load ("[GUI]/"+ Localisation.folder +"/Loading")			as Texture;
			
			// Toast messages are images too, so their wording follows the language; MainMenu shows
			// toast_SignInFailed by putting it on the Toast material.
			toast_YouDontHaveEnoughMoney	= Resources.Load ("[GUI]/"+ Localisation.folder +"/Toast_YouDontHaveEnoughMoney")	as Texture;
			toast_SignInFailed				= Resources.Load ("[GUI]/"+ Localisation.folder +"/Toast_SignInFailed")				as Texture;
			toast_ScorePosted				= Resources.Load ("[GUI]/"+ Localisation.folder +"/Toast_ScorePosted")				as Texture;
		}
	}
}
