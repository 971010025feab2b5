/*
 * Runs the main menu: it sizes and places the buttons and background from the screen size,
 * switches between intro and main-theme audio according to the splash screen, and turns taps into
 * screen changes or Google Play Games calls. A press shows a button's pressed texture, and a
 * release performs its action, plays the click and resets the buttons to idle. Play, Options and
 * Back set a slide flag and a target screen. Update then moves both screens each frame until the
 * target reaches x 0, and only then updates currentScreen and currentScreenID and reopens input
 * through isShowing.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;

public class MainMenu : MonoBehaviour
{
	// Objects
	public GameObject 			mainMenu;
	public GameObject 			options;
	public GameObject 			levelSelection;
	//
	public GameObject 			btnPlay;
	public GameObject 			btnOptions;
	public GameObject			btnAchievements;
	public GameObject			btnLeaderboard;
	//
	public GameObject 			sky;
	public GameObject 			moon;
	public GameObject[]			fog;
	//
	public Texture[]			txtLeaderboard;
	public Texture[]			txtBack;
	//
	private GameObject 			currentScreen, lastScreen;
	public static AudioSource	audioSource, introSource, mainThemeSource;
	public AudioClip			intro, click;
	private AudioClip			mainTheme;
	//
	private int leftPos, rightPos;
	public static int currentScreenID;
	private float position, offset, offset2;
	private bool setPosition, showScene_Forward, showScene_Backward, login;
	public static bool isShowing, showLoginScreen;

	private static Dictionary<string, int>	toCreate;
	private static Dictionary<string, int>	completed;

	private static System.Action<bool>		loginIngame;
	private static System.Action<bool>		loginLeaderboard;
	private static System.Action<bool>		loginAchievements;

	
	private void Awake ()
	{
		// Change screen orientation
		Screen.orientation = ScreenOrientation.Portrait;

		// Set camera position
		Camera.main.nearClipPlane 		= 		0F;
		Camera.main.farClipPlane 		=		Screen.height;
		Camera.main.orthographicSize	=		Screen.height / 2;

		// Buttons
		float size		= Screen.width/4;
		// size is Screen.width/4 in integer division, so a 720-pixel-wide screen gives every
		// button a 720 by 180 scale.
		btnPlay.transform.localScale 		= new Vector3 		(Screen.width, size, 1);		
		btnOptions.transform.localScale 	= new Vector3 		(Screen.width, size, 1);	
		btnAchievements.transform.localScale= new Vector3 		(Screen.width, size, 1);	
		btnLeaderboard.transform.localScale	= new Vector3 		(Screen.width, size, 1);	

		// Sounds
		mainTheme							= Resources.Load ("[Audio]/MainTheme") as AudioClip;
		
		// Init position
		position						= Screen.height / -2;
		// The multipliers 4.1, 3.2, 2.3 and 1.4 place Play highest and Leaderboard lowest, each
		// 0.9 of a height below the one above.
		btnPlay.transform.position 			= new Vector3 (0, 	position + size*4.1F, Camera.main.transform.position.z + 9F);
		// On a 720 by 1280 screen, position is -640 and size 180, which puts Play at y 98, Options
		// at -64, Achievements at -226 and Leaderboard at -388.
		btnOptions.transform.position 		= new Vector3 (0, 	position + size*3.2F, Camera.main.transform.position.z + 9F);
		btnAchievements.transform.position 	= new Vector3 (0, 	position + size*2.3F, Camera.main.transform.position.z + 9F);
		btnLeaderboard.transform.position 	= new Vector3 (0, 	position + size*1.4F, Camera.main.transform.position.z + 9F);
	}
	
	private void Start ()
	{
		// Set screens initial position
		leftPos 						= 		Screen.width * -1;
		// Hidden screens sit one screen width off to either side, and both slides move screens
		// between these x values and 0.
		rightPos 						= 		Screen.width;
		position 						= 		0F;
		// Makes the first Update run SetPosition once, after every reference has been assigned.
		setPosition 					= 		true;
		isShowing 						= 		true;
		showScene_Forward				= 		false;
		showScene_Backward				= 		false;
		// Starts at 0, which GetScreenID never assigns, so the value changes to 1, 2 or 4 only
		// after the first finished slide.
		currentScreenID					= 		0;
		currentScreen					= 		mainMenu;
		if (lastScreen != null) {lastScreen = null;}
		
		// LocalUI
		LocalUI.Awake ();

		// Set button graphics
		if (btnLeaderboard.renderer.material != txtLeaderboard [0])
		{
			btnLeaderboard.renderer.material.SetTexture("_MainTex", txtLeaderboard[0]);
		}

		btnPlay.renderer.material.SetTexture		("_MainTex", LocalUI.play[0]);
		btnOptions.renderer.material.SetTexture		("_MainTex", LocalUI.options[0]);
		btnAchievements.renderer.material.SetTexture("_MainTex", LocalUI.achievements[0]);
		
		// Sounds
		audioSource						=		(GameObject.Find ("[Screens]/MainMenu/Buttons")).GetComponent ("AudioSource") as AudioSource;
		audioSource.clip 				=		click;

		introSource						=		GameObject.Find ("Audio").GetComponent <AudioSource> ();
		if (introSource.clip			!=		intro)
		{
			introSource.clip			=		intro;
		}
		
		mainThemeSource					=		GameObject.Find ("[GameSystem]").GetComponent <AudioSource> ();
		if (mainThemeSource.clip		!= 		mainTheme)
		{
			mainThemeSource.clip		=		mainTheme;
		}
		// Playback itself is started from Update once the splash screen is done; looping keeps the
		// theme going after that.
		mainThemeSource.playOnAwake		=		true;
		mainThemeSource.loop			=		true;

		// Allows one silent sign-in attempt the first time Update accepts input.
		login							=		true;
		PlayGamesPlatform.DebugLogEnabled= true;
	}

	
	private void Update ()
	{	
		// Set position of objects
		if (setPosition == true)
		{ 
			SetPosition ();
		}

		// Start intro and theme sounds
		if (SplashScreen.isShowingSplash == false && SplashScreen.playIntro == false &&
		    introSource.isPlaying == false && mainThemeSource.isPlaying == false)
		{
			if (Credits.isShowing == false && introSource.enabled == true)
			{
				introSource.enabled		=		false;
			}

			if (mainThemeSource.enabled != true)
			{
				mainThemeSource.enabled	=		true;
			}

			mainThemeSource.Play ();
		}
		else if (SplashScreen.isShowingSplash == true && 
		         SplashScreen.playIntro == true && introSource.isPlaying == false)
		{
			if (mainThemeSource.enabled == true)
			{
				mainThemeSource.enabled	=		false;
			}
			
			if (introSource.enabled != true)
			{
				introSource.enabled		=		true;
			}

			introSource.Play ();
		}

		// Manage inputs and buttons
		if (isShowing == true && SplashScreen.isShowingSplash == false)
		{
			#region VirType On
			// login is cleared straight away whatever the asynchronous result, so this sign-in
			// runs at most once per Start; a failure shows the sign-in toast.
			if (Statistics.playedAlready == false && login == true)
			{
				if (!PlayGamesPlatform.Instance.IsAuthenticated())
				{
					PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => 
					{
						if (success == true)
						{
							// OK
						}
						else
						{
							Toast.toast.renderer.material.SetTexture("_MainTex", LocalUI.toast_SignInFailed);
							Toast.show = true;
						}
					});
				}

				login = false;
			}
			#endregion

			if (Input.GetMouseButtonDown(0) || 
				(Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				// Both press and release cast from Input.mousePosition and store the result in the
				// shared Camera2D.hit.
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit))
				{
					if (Camera2D.hit.collider.gameObject.CompareTag ("Button"))
					{
						// Buttons are told apart by GameObject name, so renaming one in the scene
						// silently disables its case; a press only swaps in the pressed texture at
						// index 1.
						switch (Camera2D.hit.collider.gameObject.name)
						{
							case "Button_Play":
								btnPlay.renderer.material.SetTexture("_MainTex", LocalUI.play[1]);
								break;
							case	"Button_Options":
								btnOptions.renderer.material.SetTexture("_MainTex", LocalUI.options[1]);
								break;
							case	"Button_Achievements":
								btnAchievements.renderer.material.SetTexture("_MainTex", LocalUI.achievements[1]);
								break;
							case	"Button_Leaderboard":
								if (btnLeaderboard.renderer.material != txtLeaderboard[1])
								{
									btnLeaderboard.renderer.material.SetTexture("_MainTex", txtLeaderboard[1]);
								}
								break;
							case	"Button_Back":
								break;
						}
					}
				}

			} else if (Input.GetMouseButtonUp(0) || 
			           (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit))
				{
					if (Camera2D.hit.collider.gameObject.CompareTag ("Button"))
					{
						switch (Camera2D.hit.collider.gameObject.name)
						{
						case	"Button_Play":
							// Until the slide ends, lastScreen holds the target screen, not the
							// previous one; SlideRight then stores the screen it left.
							showScene_Forward		=		true;
							lastScreen				=		levelSelection;
							break;
						case	"Button_Options":
							showScene_Forward		=		true;
							lastScreen				=		options;
							break;
						case	"Button_Achievements":
							if (btnAchievements.renderer.material.mainTexture != LocalUI.achievements[0])
							{
								btnAchievements.renderer.material.SetTexture("_MainTex", LocalUI.achievements[0]);
							}
							#region VirType On
							// When not signed in, the achievements UI opens only from the success
							// callback; failure shows the sign-in toast.
							if (!PlayGamesPlatform.Instance.IsAuthenticated())
							{
								PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => 
								{
									if (success == true)
									{
										PlayGamesPlatform.Instance.ShowAchievementsUI();
									}
									else
									{
										Toast.toast.renderer.material.SetTexture("_MainTex", LocalUI.toast_SignInFailed);
										Toast.show = true;
									}
								});
							}
							else
							{
								PlayGamesPlatform.Instance.ShowAchievementsUI();
							}
							#endregion
							break;
						case	"Button_Leaderboard":
							if (btnLeaderboard.renderer.material != txtLeaderboard[0])
							{
								btnLeaderboard.renderer.material.SetTexture("_MainTex", txtLeaderboard[0]);
							}
							#region VirType On
							if (!PlayGamesPlatform.Instance.IsAuthenticated())
							{
								PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => 
								{
									if (success == true)
									{
										PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
									}
									else
									{
										Toast.toast.renderer.material.SetTexture("_MainTex", LocalUI.toast_SignInFailed);
										Toast.show = true;
									}
								});
							}
							else
							{
								PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
							}
							#endregion
							break;

						case	"Button_Back":
							showScene_Backward		=		true;
							lastScreen				=		mainMenu;
							break;
						}

						// The click sounds for every hit with the Button tag, including names the
						// switch does not handle.
						audioSource.PlayOneShot (click);
						
					} else if (Camera2D.hit.collider.gameObject.CompareTag ("DropDown_Menu"))
					{

						audioSource.PlayOneShot (click);
						
					} else if (Camera2D.hit.collider.gameObject.CompareTag ("DropDown_Option"))
					{

						audioSource.PlayOneShot (click);
						
					} else if (Camera2D.hit.collider.gameObject.CompareTag ("CheckBox"))
					{
						audioSource.PlayOneShot (click);
					}
				}

				// This reset runs after any release, even one that hit nothing, so a pressed
				// texture never stays after the finger lifts.
				if (btnLeaderboard.renderer.material != txtLeaderboard[0])
				{
					btnLeaderboard.renderer.material.SetTexture("_MainTex", txtLeaderboard[0]);
				}

				btnPlay.renderer.material.SetTexture("_MainTex", LocalUI.play[0]);
				btnOptions.renderer.material.SetTexture("_MainTex", LocalUI.options[0]);
				btnAchievements.renderer.material.SetTexture("_MainTex", LocalUI.achievements[0]);
			}
		}
		
		// Background management
		offset 												+= Time.deltaTime / 16;
		// Layer 0 gains 1/16 per second and layer 1 gains 1/12, so at 60 frames per second offset
		// grows by about 0.001 each frame; both are reset to 0 once they pass 1.
		fog[0].renderer.material.SetTextureOffset 			("_MainTex", new Vector2(offset, 0));
		offset2 											+= Time.deltaTime / 12;
		fog[1].renderer.material.SetTextureOffset 			("_MainTex", new Vector2(offset2, 0));
		
		if (offset > 1)
		{
			offset = 0;
		}
		if (offset2 > 1)
		{
			offset2 = 0;
		}
		
		// Scene transitions management
		if (showScene_Forward == true)
		{
			// Called every frame while the flag stays set; the slide methods clear it when they
			// finish.
			SlideRight				(currentScreen, lastScreen);
		}
		if (showScene_Backward == true)
		{
			SlideLeft				(currentScreen, lastScreen);
		}
	}
	
	/// <summary>
	/// Moves current left from x 0 and brings next in from rightPos: current is at -position and
	/// next at rightPos - position. position gains two screen widths per second, so the slide lasts
	/// about half a second. Both end tests become true on the same frame because both depend only
	/// on position passing the screen width. Example: width 720, so at about 0.5 s position exceeds
	/// 720, current is below -720 and next is below 0.
	/// </summary>
	private void SlideRight (GameObject current, GameObject next)
	{
		if (isShowing == true)
		{ 
			isShowing 										= 		false; 
		}
		
		current.transform.position 							= 		new Vector3(position*-1, 	current.transform.position.y, 	current.transform.position.z);
		next.transform.position								= 		new Vector3(rightPos-position, next.transform.position.y,	next.transform.position.z);
		
		position 											+= 		Time.deltaTime * (Screen.width*2);
		
		if (current.transform.position.x < leftPos)
		{
			if (next.transform.position.x < 0)
			{
				// Snaps both screens to exact positions to remove the last frame's overshoot, then
				// swaps screens and resets position for the next slide.
				current.transform.position 					= 		new Vector3(leftPos, 	 	current.transform.position.y, 	current.transform.position.z);
				next.transform.position 					= 		new Vector3(0, 	 			next.transform.position.y, 		next.transform.position.z);
				lastScreen									=		currentScreen;
				currentScreen 								= 		next;
				isShowing 									= 		true;
				showScene_Forward							= 		false;
				GetScreenID ();
				position										=		0;
			}
		}
	}

	/// <summary>
	/// Mirror of SlideRight: current moves right from 0 to past rightPos while next comes in from
	/// leftPos, at the same two screen widths per second.
	/// </summary>
	private void SlideLeft (GameObject current, GameObject next)
	{
		if (isShowing == true)
		{ 
			isShowing 										= 		false; 
		}
		
		current.transform.position 							= 		new Vector3(position, 		 		current.transform.position.y, 	current.transform.position.z);
		next.transform.position 							= 		new Vector3(leftPos+position, 		next.transform.position.y, 		next.transform.position.z);
		
		position 											+= 		Time.deltaTime * (Screen.width*2);
		
		if (current.transform.position.x > rightPos)
		{
			if (next.transform.position.x > 0)
			{
				current.transform.position 					= 		new Vector3(rightPos, 		 		current.transform.position.y, 	current.transform.position.z);
				next.transform.position 					= 		new Vector3(0, 		 				next.transform.position.y, 		next.transform.position.z);
				lastScreen									=		currentScreen;
				currentScreen 								= 		next;
				isShowing 									= 		true;
				showScene_Backward							= 		false;
				GetScreenID ();
				position									=		0;
			}
		}
	}
	
	/// <summary>
	/// Public static so other scripts can read which screen is showing; a screen that is not one of
	/// these three leaves the previous value.
	/// </summary>
	private void GetScreenID ()
	{
		if (currentScreen == mainMenu)
		{
			currentScreenID 									= 		1;
		} else if (currentScreen == options)
		{
			currentScreenID 									= 		2;
		} else if (currentScreen == levelSelection)
		{
			currentScreenID 									= 		4;
		} 
	}
	
	/// <summary>
	/// Depth sets the drawing order: the menu panel is at camera z plus 100, the fog layers 3 and 4
	/// behind it, the moon 5 behind and the sky 10 behind. The other screens are parked off to the
	/// left at much greater depth.
	/// </summary>
	private void SetPosition ()
	{
		mainMenu.transform.position							= 		new Vector3(0,						mainMenu.transform.position.y, 				Camera.main.transform.position.z + 100F);
		
		sky.transform.position 								= 		new Vector3(0,						sky.transform.position.y, 					mainMenu.transform.position.z + 10F);
		moon.transform.localScale							= 		new Vector3(Screen.width/4,			Screen.width/4, 							1);
		// The moon is inset from the top-right corner by 0.7 of its size; at 720 by 1280 its scale
		// is 180, giving x 234 and y 514.
		moon.transform.position								= 		new Vector3((Screen.width/2)
		                                                                		- (moon.transform.localScale.x * 0.7F),
		                                                                	(Screen.height/2)
		                                                                		- (moon.transform.localScale.y * 0.7F),
		                                                                    	mainMenu.transform.position.z + 5F);
		fog [0].transform.position							= 		new Vector3(fog[0].transform.position.x,	fog[0].transform.position.y,				mainMenu.transform.position.z + 3F);
		fog [1].transform.position							= 		new Vector3(fog[1].transform.position.x,	fog[1].transform.position.y,				mainMenu.transform.position.z + 4F);
		
		// Only x changes during a slide, so these z values are kept for good; the entering
		// screen's x is reset on the slide's first frame.
		options.transform.position 							= 		new Vector3(leftPos, 				options.transform.position.y, 				Camera.main.transform.position.z + 200F);
		levelSelection.transform.position 					=		new Vector3(leftPos, 				levelSelection.transform.position.y, 		Camera.main.transform.position.z + 400F);
	
		setPosition											= 		false;
	}

	private void OnDisable ()
	{
	}
}
