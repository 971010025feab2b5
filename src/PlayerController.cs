/*
 * Runs one play session around static state that other scripts share: Awake resets score and
 * lives, loads sounds and blood textures, restores sound settings and sizes the HUD from the
 * screen width, and Start hides the game-over, exit-confirm and leaderboard widgets and applies
 * localised textures. Each Update treats zero lives as game over. Before that it handles taps on
 * enemies, survivors, coins and power-ups; after it, it saves statistics once, counts earned coins
 * up and runs the button menus. Buttons show their pressed texture on touch-down and act on
 * release, and OnDisable puts the shared statics back to their starting values.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using PowerEngine;

/// <summary>
/// Awake fetches this object's AudioSource by type name as audioSource, and the attribute makes
/// Unity add one so that lookup finds it.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class PlayerController : MonoBehaviour
{
		//Player Variables
		private static int _lives;
	 	
		/// <summary>
		/// Most player state is static, so enemies, power-ups and menus read and write it without a
		/// reference to this component.
		/// </summary>
		private static int _playerScore = 0;
		/// <summary>
		/// Writes outside 0 to 99999 are dropped, so a score that would pass the top stays where it
		/// was, e.g. 99995 plus 10 stays 99995.
		/// </summary>
		public static int playerScore { 
				get{ return _playerScore; } 
				set { 
						if (value >= 0 && value <= 99999) {
								_playerScore = value; 
						}
				}
		}
		/// <summary>
		/// Writes outside 0 to 3 are ignored: the NewLife power-up's increment at 3 lives leaves 3,
		/// and a decrement below 0 keeps 0, which Update reads as game over.
		/// </summary>
		public static int lives {
				get{ return _lives; }
				set {
						if (value >= 0 && value <= 3) {
								_lives = value;
						}
				}
		}

		//Others
		public static int shake;
		/// <summary>
		/// Per-run survivor count, reset in OnDisable and checked for the three-survivor
		/// achievement; Statistics.survivorsKilled is the running total across runs.
		/// </summary>
		public static int survivorsKilled;
		/// <summary>
		/// Set by SetStatistics only when a high score above zero is beaten; the btn_No handler
		/// reads it to decide whether to show the record banner again.
		/// </summary>
		public static bool newRecord;
		/// <summary>
		/// Raised by other scripts when the player is hurt; Update shakes the life bar for 0.3
		/// seconds and then clears it.
		/// </summary>
		public static bool damage;
		/// <summary>
		/// Switches Update from play handling to menu handling; set once lives reach 0 and cleared
		/// only in OnDisable.
		/// </summary>
		public static bool gameOver;
		public static AudioSource audioSource;
		public static AudioSource audioGUI;
		/// <summary>
		/// Ambient light level, 1 for full white; LoadScene and ReloadScene lower it toward 0 to
		/// fade out before loading a level.
		/// </summary>
		float lightIndex = 1f;

		//Ui Objects
		public GameObject gameOverUI;
		public GameObject ui_GameOver;
		public GameObject ui_NewRecord;
		public GameObject btnExit;
		public GameObject btnRetry;
		/// <summary>
		/// exitingUI with yesBtn and noBtn forms the exit confirmation that replaces the game-over
		/// panel when Exit is released.
		/// </summary>
		public GameObject exitingUI;
		public GameObject yesBtn;
		public GameObject noBtn;
		public GameObject loadingUI;
		/// <summary>
		/// Panel that slides in after a game over with a positive score and offers to post it to
		/// the leaderboard.
		/// </summary>
		public GameObject leaderboardUI;
		public GameObject leaderboardYes;
		public GameObject leaderboardNo;

		//AudioClips
		public AudioClip[] sounds;
		/// <summary>
		/// Static clips loaded by path in Awake so other scripts can play them.
		/// </summary>
		public static AudioClip click;
		public static AudioClip damaged;
		public static AudioClip earnCoin;

		//Life Meter objects
		public GameObject lifeBar;
		/// <summary>
		/// Update indexes heartLife 0 to 2, and assigns hearts[0] for a life still held and
		/// hearts[1] for one that is lost.
		/// </summary>
		public GameObject[] heartLife;
		public Material[] hearts;
	 	/// <summary>
	 	/// Eight textures filled in Awake, Blood01 to Blood08 in that order.
	 	/// </summary>
	 	public static Texture[] blood;
		/// <summary>
		/// Rest position of the life bar; the damage shake offsets from it and returns to it.
		/// </summary>
		private Vector3 lifebarPos;
		private Color color;

		//BackGround
		public static GameObject coin;
		public static GameObject wallet;
		public static Vector3 bgPos;
		/// <summary>
		/// Heart opacity after the tutorial ends, rising from 0 to 1.
		/// </summary>
		private float alpha;

		/// <summary>
		/// Time the current shake has run; back to 0 when it ends.
		/// </summary>
		private float shakeTime;
		/// <summary>
		/// Leaderboard slide speed in screen units per second, set to Screen.width, so the panel
		/// crosses one screen width in about a second.
		/// </summary>
		private float leaderboardPosition;
		/// <summary>
		/// Coins due for the run, score / 10 in integer division, e.g. 57 gives 5.
		/// </summary>
		private int earnedCoins;
		/// <summary>
		/// Currency.coins taken at game over; the count-up stops at originalCoins plus earnedCoins.
		/// </summary>
		private int originalCoins;
		bool isExiting;
		/// <summary>
		/// True until the coin target is fixed, once per game over.
		/// </summary>
		bool setCoins;
		bool loadScene;
		bool reloadScene;
		/// <summary>
		/// Game-over buttons are drawn but get no collider until the coin count-up finishes.
		/// </summary>
		bool enableColliders;
		/// <summary>
		/// Makes SetStatistics save and unlock only once per game over.
		/// </summary>
		bool setStatistics;
		bool showLeaderboard;
		bool hideLeaderboard;
		/// <summary>
		/// Keeps the three-survivor unlock call to one per scene load.
		/// </summary>
		bool unlock;

		void Awake ()
		{	
				// The fade in LoadScene and ReloadScene starts from this full-white ambient light.
				RenderSettings.ambientLight = new Color (lightIndex, lightIndex, lightIndex);
				playerScore = 0;
				lives = 3;
				newRecord = false;
				damaged = Resources.Load ("[Audio]/screaming") as AudioClip;
				earnCoin = Resources.Load ("[Audio]/Coin") as AudioClip;
				click = Resources.Load ("[Audio]/Click") as AudioClip;
				// GetComponent by type name returns Component, hence the cast.
				audioSource = gameObject.GetComponent ("AudioSource") as AudioSource;
				// Needs an object named GUI with an AudioSource in the scene; without it Find
				// returns null and this line throws.
				audioGUI = GameObject.Find ("GUI").GetComponent ("AudioSource") as AudioSource;
				audioSource.clip = damaged;
				audioGUI.clip = click;
				blood = new Texture[8];
				blood[0] = Resources.Load ("[Textures]/Blood01") as Texture;
				blood[1] = Resources.Load ("[Textures]/Blood02") as Texture;
				blood[2] = Resources.Load ("[Textures]/Blood03") as Texture;
				blood[3] = Resources.Load ("[Textures]/Blood04") as Texture;
				blood[4] = Resources.Load ("[Textures]/Blood05") as Texture;
				blood[5] = Resources.Load ("[Textures]/Blood06") as Texture;
				blood[6] = Resources.Load ("[Textures]/Blood07") as Texture;
				blood[7] = Resources.Load ("[Textures]/Blood08") as Texture;

				// FirstTime stays false until SetStatistics saves true at the first game over, so
				// until then each load resets sound to on and volume to 1.
				Statistics.playedAlready = PlayerPreferences.GetBool ("FirstTime");

				if (Statistics.playedAlready == false) {
						Settings.sound = true;
						PlayerPreferences.SetBool ("Sound", Settings.sound);
						Settings.volume = 1f;
						PlayerPrefs.SetFloat ("Volume", Settings.volume);	
						Settings.lastValue = 1f;
				} else {
						Settings.sound = PlayerPreferences.GetBool ("Sound");
						Settings.volume = PlayerPrefs.GetFloat ("Volume");
				}

				// Applies the saved volume to all audio; the fade lowers it and OnDisable sets it
				// back from Settings.volume.
				AudioListener.volume = Settings.volume;

				// The division is done in ints before becoming a float, e.g. a width of 1080 gives
				// 90 units per side for the life bar.
				float val = Screen.width / 12;
				// Screen centre, two units past the camera's z.
				lifebarPos = new Vector3 (Screen.width / 2, Screen.height / 2, Camera.main.transform.position.z + 2);
				lifeBar.transform.localScale = new Vector3 (val, val, 1);
				lifeBar.transform.position = lifebarPos;
				// Shake reach in units, integer width / 120, e.g. 1080 gives 9; widths under 120
				// give 0 and no visible shake.
				shake = Screen.width / 120;

				loadingUI.renderer.enabled = false;
				// Render queue from the screen height, e.g. 1920 gives 7840, so the loading
				// overlay draws after any object with a lower queue.
				loadingUI.renderer.material.renderQueue = Screen.height * 2 + 4000;
		
				val = Screen.width * 0.9f;
				// Panel 90% of the width and half as tall, parked at x = -Screen.width off the
				// left edge; the show branch in Update slides it right to 0.
				leaderboardUI.transform.position = new Vector3 (Screen.width * -1, 0, leaderboardUI.transform.position.z);
				leaderboardUI.transform.localScale = new Vector3 (val, val / 2, 1);
				showLeaderboard = false;
				hideLeaderboard = false;
				leaderboardPosition = Screen.width;
				// Colliders stay off so the hidden panel's buttons can't be hit by raycasts until
				// it arrives.
				leaderboardYes.collider.enabled = false;
				leaderboardNo.collider.enabled = false;
			
				val = Screen.width / 10;
				wallet = new GameObject ();
				wallet.name = "Wallet";
				// Scale set on the loaded prefab carries into copies instantiated from it
				// afterwards.
				coin = (GameObject)Resources.Load ("Coin");
				coin.transform.localScale = new Vector3 (val, val, 1);
				// Arm the once-per-game-over steps in Update and SetStatistics.
				setCoins = true;
				setStatistics = true;
				unlock = false;

				Options.tutorial = PlayerPreferences.GetBool ("Tutorial");

				// In the tutorial every heart gets the full material at alpha 0, so the hearts
				// stay invisible until Tutorial.endTutorial fades them in.
				if(Options.tutorial){
					color = new Color(1,1,1,0);

					for(int i = 0; i < heartLife.Length; i++){
						heartLife[i].renderer.material = hearts[0];
						heartLife[i].renderer.material.color = color;
					}
				}
		}

		void Start ()
		{	
				// Game-over panel is a square 90% of the screen width at the origin, and the exit
				// panel takes the same spot.
				gameOverUI.transform.localScale = new Vector3 (Screen.width * 0.9f, Screen.width * 0.9f, 1f);
				gameOverUI.transform.position = new Vector3 (0, 0, 0);
				exitingUI.transform.position = gameOverUI.transform.position;
				
				// Called here so the localised textures exist before the lines below read them.
				LocalUI.Awake ();
				// All game-over and exit widgets start hidden and unclickable; Update shows them
				// after game over.
				ui_GameOver.renderer.enabled = false;
				ui_NewRecord.renderer.enabled = false;
				exitingUI.renderer.enabled = false;
				btnExit.renderer.enabled = false;
				btnExit.collider.enabled = false;
				btnRetry.renderer.enabled = false;
				btnRetry.collider.enabled = false;
				yesBtn.renderer.enabled = false;
				yesBtn.collider.enabled = false;
				noBtn.renderer.enabled = false;
				noBtn.collider.enabled = false;
				enableColliders = false;

				switch (Settings.language) {
				case Localisation.Language.english:
						ui_NewRecord.transform.localScale = ui_NewRecord.transform.localScale;
						break;

				case Localisation.Language.portugueseBR:
						// Portuguese banner shrinks to 80% in x and y, e.g. 500 becomes 400.
						ui_NewRecord.transform.localScale = new Vector3 (ui_NewRecord.transform.localScale.x * 0.8f, ui_NewRecord.transform.localScale.y * 0.8f, 1f);
						break;

				}

				// Index 0 of each button texture pair is the idle look and index 1 the pressed
				// look that Update sets on touch-down.
				ui_NewRecord.renderer.material.SetTexture ("_MainTex", LocalUI.newRecord);
				btnExit.renderer.material.SetTexture ("_MainTex", LocalUI.exit [0]);
				btnRetry.renderer.material.SetTexture ("_MainTex", LocalUI.retry [0]);
				exitingUI.renderer.material.SetTexture ("_MainTex", LocalUI.exitingPause);	
				yesBtn.renderer.material.SetTexture ("_MainTex", LocalUI.yes [0]);
				noBtn.renderer.material.SetTexture ("_MainTex", LocalUI.no [0]);
				loadingUI.renderer.material.SetTexture ("_MainTex", LocalUI.loading);
				leaderboardUI.renderer.material.SetTexture ("_MainTex", LocalUI.leaderboard);
				leaderboardYes.renderer.material.SetTexture ("_MainTex", LocalUI.yes [0]);
				leaderboardNo.renderer.material.SetTexture ("_MainTex", LocalUI.no [0]);

				// The loading overlay survives the level load, so it stays on screen while the
				// next scene comes up.
				DontDestroyOnLoad (loadingUI);

				foreach (GameObject go in SetBackground.backgrounds) {
						// Each background goes to z = Screen.height - 1, behind the HUD objects
						// placed near the camera.
						bgPos = new Vector3 (go.transform.position.x, go.transform.position.y, Screen.height - 1);
						go.transform.position = bgPos;
				}
		}

		/// <summary>
		/// Order each frame: game-over check, heart fade and heart textures, damage shake, then
		/// play input or the game-over menus, and last the pending scene loads.
		/// </summary>
		void Update ()
		{
				//Checks player Life Meter to set GameOver
				if (lives <= 0) {
						// The lives setter keeps 0 as its floor, so 0 is what triggers this;
						// gameOver then stays set until OnDisable.
						gameOver = true;
				}
			
				if (Tutorial.endTutorial) {

					if (alpha < 1) {
						// Rises by GameTime.deltaTime, so about one second from 0 to 1; an
						// overshoot past 1 is clamped on the next frame.
						alpha += GameTime.deltaTime;
						color = new Color (1, 1, 1, alpha);

						for (int i = 0; i < heartLife.Length; i++) {
							heartLife [i].renderer.material.color = color;
						}
					} else if (alpha > 1) {
						alpha = 1;
						color = new Color (1, 1, 1, alpha);

						for (int i = 0; i < heartLife.Length; i++) {
							heartLife [i].renderer.material.color = color;
						}
					}
				}
			
				//Changes the texture material according to the number of player lives left
				if (Options.tutorial == false) {
					// Only the hearts that change at each count are set, e.g. at 2 lives heart 0
					// shows lost and heart 1 full, at 1 hearts 0 and 1 show lost, and at 0 heart 2
					// too.
					switch (lives) {
					case 3:
							if (heartLife [0].renderer.material != hearts [0]) {
									heartLife [0].renderer.material = hearts [0];
							}
							break;
				
					case 2:
							if (heartLife [0].renderer.material != hearts [1]) {
									heartLife [0].renderer.material = hearts [1];
							}
							if (heartLife [1].renderer.material != hearts [0]) {
									heartLife [1].renderer.material = hearts [0];
							}
							break;
				
					case 1:
							if (heartLife [1].renderer.material != hearts [1]) {
									heartLife [1].renderer.material = hearts [1];
							}
							if (heartLife [0].renderer.material != hearts [1]) {
									heartLife [0].renderer.material = hearts [1];
							}
							break;

					case 0:
							if (heartLife [2].renderer.material != hearts [1]) {
									heartLife [2].renderer.material = hearts [1];
							}
							break;
					}
				}
			
				//When a player is hurt, the HUD shakes ^^
				if (damage) {
						shakeTime += Time.deltaTime;

						if (shakeTime < 0.3f) {
								// Random.Range with ints excludes its top, so with shake 9 each
								// axis is offset by -9 to 8.
								lifeBar.transform.position = new Vector3 (lifebarPos.x + Random.Range (shake * -1, shake), lifebarPos.y + Random.Range (shake * -1, shake), lifebarPos.z);
						} else {
								// After 0.3 seconds the bar returns to rest and the next hit
								// starts a fresh shake.
								lifeBar.transform.position = lifebarPos;
								shakeTime = 0f;
								damage = false;
						}

				}

				//Everything that True GameOver false will run
				if (gameOver == false) {
						// Taps and play time count only while not paused.
						if (Pause.isPaused == false) {
								//Spawn a powerUp every 100 points
								if (playerScore % PowerUps.powerUpScore == 0 && playerScore > 0 && PowerUps.spawned == false) {
										// The test above runs every frame, so while the score sits
										// on a multiple of powerUpScore it is PowerUps.spawned
										// that stops a second spawn.
										PowerUps.Spawn ();
								}
								
								if (survivorsKilled >= 3 && gameOver == false && unlock == false) {
										Achievements.Unlock ("ACHIEVEMENT_ID_THREE_SURVIVORS", "Kill 3 survivors in a level without getting a game over.");
										unlock = true;
								}

								if (Input.GetMouseButtonDown (0) || (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began)) {

										// The ray is cast from Input.mousePosition for mouse and
										// touch alike; the hit goes into the shared Camera2D.hit.
										if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) {

												if (Camera2D.hit.collider.gameObject.CompareTag ("Enemy") || Camera2D.hit.collider.gameObject.CompareTag ("Survivor")) {

														if (Pause.isPaused == false) {
																// Any clip in sounds can play, since the int Range
																// top is excluded.
																audioSource.PlayOneShot (sounds [Random.Range (0, sounds.Length)]);

																// This matches once the score has reached 1000, at
																// the moment of a tap on an enemy or survivor.
																if (playerScore >= 1000) {
																		Achievements.Unlock ("ACHIEVEMENT_ID_SCORE_1000", "Score over 1.000 points.");
																}
																
																if (Camera2D.hit.collider.gameObject.CompareTag ("Survivor") && Pause.isPaused == false) {
																		// Counted both for this run and in the lifetime
																		// statistics.
																		survivorsKilled ++;
																		Statistics.survivorsKilled ++;
																
																		Achievements.Unlock ("ACHIEVEMENT_ID_FIRST_SURVIVOR", "Kill a survivor.");
																		Achievements.Increment ("ACHIEVEMENT_ID_10_SURVIVORS", "Kill a total of 10 survivors.", 1);
																		Achievements.Increment ("ACHIEVEMENT_ID_100_SURVIVORS", "Kill a total of 100 survivors.", 1);
																}
														}
												} else if (Camera2D.hit.collider.gameObject.CompareTag ("Coin") && Pause.isPaused == false) {
														// A tapped coin adds one and is deactivated, so it
														// can't be collected twice.
														Currency.coins ++;
														Statistics.coinsEarned ++;
														Currency.show = true;
														Camera2D.hit.collider.gameObject.SetActive (false);
												} else if (Camera2D.hit.collider.gameObject.CompareTag ("PowerUp") && Pause.isPaused == false) {
														// The effect is picked by object name; any other
														// name only deactivates the power-up.
														switch(Camera2D.hit.collider.gameObject.name){
															case "PowerUp_NewLife":
																// At 3 lives the setter ignores the increment, but
																// the sound still plays.
																lives ++;
																PowerUps.audioSource.PlayOneShot(PowerUps.sound_PowerUp);
																break;

															case "PowerUp_SlowMotion":
																PowerUps.slowMo = true;
																break;

															case "PowerUp_DoublePoints":
																PowerUps.doublePoints = true;
																break;

															case "PowerUp_CoinBox":
																PowerUps.SetCoins (Currency.coins);
																Currency.show = true;
																break;
														}

														Camera2D.hit.collider.gameObject.SetActive (false);
												}
										}



								}
								// Play time grows only while unpaused and before game over.
								Statistics.timePlayed += Time.deltaTime;
				
								// 86400 seconds is 24 hours; the unlock fires anywhere in the
								// hundred seconds after that.
								if (Statistics.timePlayed >= 86400 && Statistics.timePlayed <= 86500) {
										Achievements.Unlock ("ACHIEVEMENT_ID_24_HOURS", "Spend over 24 hours playing the game.");
								}
						}
				} else {
						// Runs once per game over; SetStatistics clears the flag.
						if (setStatistics) {
								SetStatistics ();
						}

						// Until Exit is chosen, the game-over panel and buttons are kept visible;
						// their colliders wait for enableColliders.
						if (isExiting == false) {
								if (ui_GameOver.renderer.enabled == false) {
										ui_GameOver.renderer.enabled = true;
								}
								if (btnExit.renderer.enabled == false) {
										btnExit.renderer.enabled = true;
								}
								if (btnRetry.renderer.enabled == false) {
										btnRetry.renderer.enabled = true;
								}

								if (enableColliders == true) {
										if (btnExit.collider.enabled == false) {
												btnExit.collider.enabled = true;
										}
										if (btnRetry.collider.enabled == false) {
												btnRetry.collider.enabled = true;
										}
								}
						}
						

						// With at least 10 points the wallet counts up by one coin per frame while
						// Currency.isShowing, e.g. 20 coins and score 57 give target 25, five
						// steps; then the buttons enable and the total goes to PlayerPrefs.
						if (playerScore >= 10) {
								if (setCoins) {
										originalCoins = Currency.coins;
										earnedCoins = playerScore / 10;
										setCoins = false;
								}

								if (Currency.coins < originalCoins + earnedCoins) {
										Currency.show = true;

										if (Currency.isShowing == true) {
												Currency.coins ++;
										}
								} else {
										enableColliders = true;
										if (Currency.show) {
												Currency.show = false;
										}
										PlayerPrefs.SetInt ("Coins", Currency.coins);
								}
						} else {
								// Under 10 points nothing is earned, so the buttons enable
								// straight away.
								if (setCoins) {
									
										if (enableColliders == false) {
												enableColliders = true;
										}

										Currency.show = true;
										setCoins = false;
								}
						}

						//Gets input touch of mouse to interact with gui	
						if (Input.GetMouseButtonDown (0) || (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began)) {
								
								// On touch-down only the pressed texture is shown; the action
								// waits for release.
								if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) {

										if (Camera2D.hit.collider.gameObject.CompareTag ("Button")) {
												switch (Camera2D.hit.collider.gameObject.name) {
												case "Exit":
														if (btnExit.renderer.material.mainTexture != LocalUI.exit [1]) {
																btnExit.renderer.material.SetTexture ("_MainTex", LocalUI.exit [1]);
														}
														break;

												case "Retry":
														if (btnRetry.renderer.material.mainTexture != LocalUI.retry [1]) {
																btnRetry.renderer.material.SetTexture ("_MainTex", LocalUI.retry [1]);
														}
														break;

												case "btn_No":
														if (noBtn.renderer.material.mainTexture != LocalUI.no [1]) {
																noBtn.renderer.material.SetTexture ("_MainTex", LocalUI.no [1]);
														}
														break;
							
												case "btn_Yes":
														if (yesBtn.renderer.material.mainTexture != LocalUI.yes [1]) {
																yesBtn.renderer.material.SetTexture ("_MainTex", LocalUI.yes [1]);
														}
														break;

												case "leaderboard_Yes":
														if (leaderboardYes.renderer.material.mainTexture != LocalUI.yes [1]) {
																leaderboardYes.renderer.material.SetTexture ("_MainTex", LocalUI.yes [1]);
														}
														break;

												case "leaderboard_No":
														if (leaderboardNo.renderer.material.mainTexture != LocalUI.no [1]) {
																leaderboardNo.renderer.material.SetTexture ("_MainTex", LocalUI.no [1]);
														}														
														break;
												}
										}
								}
								
						} else if (Input.GetMouseButtonUp (0) || (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended)) {
								// On release the button under the pointer acts; a release off any
								// button does nothing here, yet the textures below still return to
								// idle.
								if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) {
										
										if (Camera2D.hit.collider.gameObject.CompareTag ("Button")) {
												switch (Camera2D.hit.collider.gameObject.name) {
												case "Retry":
														// ReloadScene then runs from the end of each Update
														// until the level loads.
														reloadScene = true;
														break;

												case "Exit":
														// Swap the game-over panel and buttons for the exit
														// confirmation.
														isExiting = true;
												
														ui_GameOver.renderer.enabled = false;
														ui_NewRecord.renderer.enabled = false;
														btnExit.renderer.enabled = false;
														btnExit.collider.enabled = false;
														btnRetry.renderer.enabled = false;
														btnRetry.collider.enabled = false;
														exitingUI.renderer.enabled = true;
														yesBtn.renderer.enabled = true;
														yesBtn.collider.enabled = true;
														noBtn.renderer.enabled = true;
														noBtn.collider.enabled = true;
														break;
						
												case "btn_No":
														// Back to the game-over panel; the record banner
														// returns only if a real high score above zero was
														// beaten.
														isExiting = false;
														exitingUI.renderer.enabled = false;
														yesBtn.renderer.enabled = false;
														yesBtn.collider.enabled = false;
														noBtn.renderer.enabled = false;
														noBtn.collider.enabled = false;
														ui_GameOver.renderer.enabled = true;
														btnExit.renderer.enabled = true;
														btnExit.collider.enabled = true;
														btnRetry.renderer.enabled = true;
														btnRetry.collider.enabled = true;
														if (newRecord) {
																if (Statistics.highScore > 0) {
																		if (ui_NewRecord.renderer.enabled == false) {
																				ui_NewRecord.renderer.enabled = true;
																		}
																}
														}
														break;

												case "btn_Yes":
														// LoadScene fades out and goes to MainMenu.
														loadScene = true;
														break;

												case "leaderboard_Yes":
														// Signed in, the score is reported directly;
														// otherwise sign-in comes first and the report
														// follows in its callback. Both callbacks run later,
														// and only a success hides the panel.
														if (PlayGamesPlatform.Instance.IsAuthenticated ()) {
																PlayGamesPlatform.Instance.ReportScore (playerScore, "LEADERBOARD_ID", (bool success) => {
																		if (success) {
																				Achievements.Unlock ("ACHIEVEMENT_ID_POST_SCORE", "Post score to leaderboard.");
																				showLeaderboard = false;
																				hideLeaderboard = true;
																				Toast.toast.renderer.material.SetTexture ("_MainTex", LocalUI.toast_ScorePosted);
																				Toast.show = true;
																		}
																});
														} else {
																PlayGamesPlatform.Instance.localUser.Authenticate ((bool success) => {
																		if (success) {
																				PlayGamesPlatform.Instance.ReportScore (playerScore, "LEADERBOARD_ID", (bool posted) => {

																						if (posted) {
																								Achievements.Unlock ("ACHIEVEMENT_ID_POST_SCORE", "Post score to leaderboard.");
																								showLeaderboard = false;
																								hideLeaderboard = true;
																								Toast.toast.renderer.material.SetTexture ("_MainTex", LocalUI.toast_ScorePosted);
																								Toast.show = true;
																						} else {
																								Toast.toast.renderer.material.SetTexture ("_MainTex", LocalUI.toast_SignInFailed);
																								Toast.show = true;
																						}
												                    }
																);
																		} else {
																				Toast.toast.renderer.material.SetTexture ("_MainTex", LocalUI.toast_SignInFailed);
																				Toast.show = true;
																		}
												            }
												    );
														}							
														// The Yes texture resets now, whatever the result,
														// since the callbacks finish later.
														if (leaderboardYes.renderer.material.mainTexture != LocalUI.yes [0]) {
																leaderboardYes.renderer.material.SetTexture ("_MainTex", LocalUI.yes [0]);
														} 										
														break;

												case "leaderboard_No":
														if (leaderboardNo.renderer.material.mainTexture != LocalUI.no [0]) {
																leaderboardNo.renderer.material.SetTexture ("_MainTex", LocalUI.no [0]);
														} 	
														showLeaderboard = false;
														hideLeaderboard = true;
														break;
												}

												// The click plays for any Button-tagged hit, even
												// names the switch doesn't handle.
												audioGUI.PlayOneShot (click);
										}
					
								}
				
								// After each release every button goes back to idle, including one
								// pressed and then released elsewhere.
								if (btnExit.renderer.material.mainTexture != LocalUI.exit [0]) {
										btnExit.renderer.material.SetTexture ("_MainTex", LocalUI.exit [0]);
								}
								if (btnRetry.renderer.material.mainTexture != LocalUI.retry [0]) {
										btnRetry.renderer.material.SetTexture ("_MainTex", LocalUI.retry [0]);
								}
								if (noBtn.renderer.material.mainTexture != LocalUI.no [0]) {
										noBtn.renderer.material.SetTexture ("_MainTex", LocalUI.no [0]);
								}
								if (yesBtn.renderer.material.mainTexture != LocalUI.yes [0]) {
										yesBtn.renderer.material.SetTexture ("_MainTex", LocalUI.yes [0]);
								}
								if (leaderboardYes.renderer.material.mainTexture != LocalUI.yes [0]) {
										leaderboardYes.renderer.material.SetTexture ("_MainTex", LocalUI.yes [0]);
								}
								if (leaderboardNo.renderer.material.mainTexture != LocalUI.no [0]) {
										leaderboardNo.renderer.material.SetTexture ("_MainTex", LocalUI.no [0]);
								}
						}

						//Leaderboard show
						if (showLeaderboard) {
								// Slides right from -Screen.width at leaderboardPosition per
								// second; on reaching 0 it snaps there and its buttons become
								// clickable.
								if (leaderboardUI.transform.position.x < 0) {
										leaderboardUI.transform.position += new Vector3 (leaderboardPosition * Time.deltaTime, 0, 0);
								} else {

										if (leaderboardYes.collider.enabled == false) {
												leaderboardYes.collider.enabled = true;
										} 

										if (leaderboardNo.collider.enabled == false) {
												leaderboardNo.collider.enabled = true;
										}
										
										leaderboardUI.transform.position = new Vector3 (0, leaderboardUI.transform.position.y, leaderboardUI.transform.position.z);
								}
						}
						//Leaderboard hide
						else if (hideLeaderboard) {
								// Hiding keeps moving right until x = Screen.width * 2, with
								// colliders off from the first frame.
								if (leaderboardUI.transform.position.x < Screen.width * 2) {
										if (leaderboardYes.collider.enabled == true) {
												leaderboardYes.collider.enabled = false;
										} 
										
										if (leaderboardNo.collider.enabled == true) {
												leaderboardNo.collider.enabled = false;
										}
										leaderboardUI.transform.position += new Vector3 (leaderboardPosition * Time.deltaTime, 0, 0);		
								} else {

										leaderboardUI.transform.position = new Vector3(Screen.width*2, leaderboardUI.transform.position.y, leaderboardUI.transform.position.z);
								}
						}
				}
					
				//Loads scense
				if (loadScene) {
						// Checked each frame, so the fade keeps running until the level loads.
						LoadScene ();
				}
			
				//Reloads scene
				if (reloadScene) {
						ReloadScene ();
				}
		}

		/// <summary>
		/// Shows the overlay, then lowers light and volume by GameTime.deltaTime each call, about a
		/// second from 1, then goes black and silent and loads MainMenu.
		/// </summary>
		void LoadScene ()
		{
				if (loadingUI.renderer.enabled == false) {
						loadingUI.renderer.enabled = true;
				}

				if (lightIndex > 0) {
						lightIndex -= GameTime.deltaTime;
						RenderSettings.ambientLight = new Color (lightIndex, lightIndex, lightIndex);
						AudioListener.volume -= GameTime.deltaTime;
				} else {
						RenderSettings.ambientLight = new Color (0, 0, 0);
						AudioListener.volume = 0f;
						loadScene = false;
						Application.LoadLevel ("MainMenu");
				}
		}

		/// <summary>
		/// Same fade as LoadScene, ending in a load of GamePlay.
		/// </summary>
		void ReloadScene ()
		{
				if (loadingUI.renderer.enabled == false) {
						loadingUI.renderer.enabled = true;
				}

				if (lightIndex > 0) {
						lightIndex -= GameTime.deltaTime;
						RenderSettings.ambientLight = new Color (lightIndex, lightIndex, lightIndex);
						AudioListener.volume -= GameTime.deltaTime;
				} else {
						RenderSettings.ambientLight = new Color (0, 0, 0);
						AudioListener.volume = 0f;
						loadScene = false;
						Application.LoadLevel ("GamePlay");
				}
		}

		/// <summary>
		/// Saves lifetime statistics, counts the game over, marks the first game as played, handles
		/// the high score and decides whether to offer the leaderboard.
		/// </summary>
		private void SetStatistics ()
		{
				if (setStatistics) {
						//Statistics
						PlayerPrefs.SetFloat ("TimePlayed", Statistics.timePlayed);
						PlayerPrefs.SetInt ("TotalKills", Statistics.totalKills);
						PlayerPrefs.SetInt ("SurvivorsKilled", Statistics.survivorsKilled);
						Statistics.gameOvers ++;
						PlayerPrefs.SetInt ("GameOvers", Statistics.gameOvers);
						// Same score / 10 as the coin count-up in Update, e.g. 57 adds 5.
						Statistics.coinsEarned += playerScore / 10;
						PlayerPrefs.SetInt ("CoinsEarned", Statistics.coinsEarned);
			
						if (Statistics.playedAlready == false) {
								Statistics.playedAlready = true;
						}

						// Once true, Awake stops resetting sound defaults on later loads.
						PlayerPreferences.SetBool ("FirstTime", Statistics.playedAlready);
						Achievements.Unlock ("ACHIEVEMENT_ID_FIRST_GAME_OVER", "Experience your first zombie apocalypse.");

						if (playerScore == 0) {
								Achievements.Unlock ("ACHIEVEMENT_ID_NO_KILLS", "Get a game over without killing any zombie.");
						}

						Achievements.Increment ("ACHIEVEMENT_ID_100_GAME_OVERS", "Get over 100 game overs.", 1);
						Achievements.Increment ("ACHIEVEMENT_ID_1000_GAME_OVERS", "Get over 1000 game overs.", 1);
			
						// Any score above the old best shows the banner, but newRecord and its
						// achievement need an old best above 0, e.g. old 0 and score 40 show the
						// banner with newRecord false.
						if (playerScore > Statistics.highScore) {
								if (Statistics.highScore > 0) {
										newRecord = true;
										Achievements.Unlock ("ACHIEVEMENT_ID_NEW_HIGH_SCORE", "Get a new high score.");
								}
								if (ui_NewRecord.renderer.enabled == false) {
										ui_NewRecord.renderer.enabled = true;
								}
								if (Statistics.highScore != playerScore) {
										Statistics.highScore = playerScore;
										PlayerPrefs.SetInt ("HighScore", Statistics.highScore);	
								}
						} 

						if (playerScore > 0) {
								// A zero score never brings up the leaderboard panel.
								showLeaderboard = true;
						}
			
						setStatistics = false;
				}
		}

		/// <summary>
		/// Runs when this component goes away, as at a level load, and puts the shared statics back
		/// so the next scene starts from a fresh run at level 1 with full volume and normal time
		/// scale.
		/// </summary>
		void OnDisable ()
		{
				playerScore = 0;
				lives = 3;
				newRecord = false;
				gameOver = false;
				Pause.isPaused = false;
				Pause.exiting = false;
				survivorsKilled = 0;
				Level.level = 1;
				AudioListener.volume = Settings.volume;

				if (Currency.show) {
						Currency.show = false;
				}

				if(Time.timeScale < 1){
						Time.timeScale = 1;
				}
		}
}
