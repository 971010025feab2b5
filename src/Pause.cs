/*
 * Drives the in-game pause controls: a pause button, a panel with resume and exit, an exit
 * confirmation with yes and no, and a loading overlay that fades the scene out before MainMenu
 * loads. The input handling in Update only flips the static isPaused and exiting flags or sets
 * loadScene. The visibility block earlier in Update matches every renderer and collider to those
 * flags each frame, so a release shows its effect on the next frame. Time.timeScale is 0 while
 * paused. It goes back to 1 in OnDisable, and on unpause when neither slow motion nor the tutorial
 * is on.
 */
using UnityEngine;
using PowerEngine;

public class Pause : MonoBehaviour
{
    #region Variables
    //Textures
    public GameObject pause, content, exitContent;
    public GameObject btnResume, btnExit, btnYes, btnNo, loadingUI;

    //Arrays
    public Texture[] texPause;

    //Positions and size
    Vector3 bgPosition;
    Color color;
    /// <summary>
    /// size is a scratch length reused in Awake. alpha drives the pause button's fade-in after the
    /// tutorial. pausePosition is the button's resting y and tells whether the ad shift has been
    /// applied.
    /// </summary>
    float size, alpha, pausePosition;

    //Static
    public static bool isPaused = false;
    /// <summary>
    /// exiting picks which panel shows while paused: false for resume and exit, true for the yes
    /// and no confirmation.
    /// </summary>
    public static bool exiting = false;

    //Misc
    float lightIndex = 1.0f;
    /// <summary>
    /// Set by the yes button; while it is true, LoadScene runs every frame until the level loads.
    /// </summary>
    bool loadScene;
    #endregion Variables
    #region UnityMethods
    void Awake()
    {
        // Cleared on every load because the static value outlives the scene.
        isPaused = false;

        // The pause button is a square one tenth of the screen width, placed one size in from the
        // left and bottom edges and two units past the camera's z.
        size = Screen.width / 10;
        pausePosition = Screen.height / -2 + size;
        pause.transform.position = new Vector3(Screen.width / -2 + size, pausePosition, Camera.main.transform.position.z + 2);
        pause.transform.localScale = new Vector3(size, size, 1);
        // The render queue scales with the screen height: a height of 600 gives 5200.
        pause.renderer.material.renderQueue = Screen.height * 2 + 4000;

        // The panels are 90% of the width. The main panel is a square at the centre; the exit
        // panel is half as tall and raised by a tenth of the screen height.
        size = Screen.width * 0.9f;

        bgPosition = new Vector3(0, 0, Camera.main.transform.position.z + 2);
        content.transform.localScale = new Vector3(size, size, 1);
        content.transform.position = bgPosition;

        exitContent.transform.localScale = new Vector3(size, size / 2, 1);
        exitContent.transform.position = new Vector3(0, Screen.height / 10, Camera.main.transform.position.z + 2);
        
        content.renderer.enabled = false;
        exitContent.renderer.enabled = false;
        btnResume.renderer.enabled = btnExit.renderer.enabled = false;
        btnYes.renderer.enabled = btnNo.renderer.enabled = false;
        loadingUI.renderer.enabled = false;
        // Kept across scene loads, so the loading overlay stays up while MainMenu loads.
        DontDestroyOnLoad(loadingUI);

        // With the tutorial on, the pause button starts fully transparent, and Update fades it in
        // once Tutorial.endTutorial is set.
        Options.tutorial = PlayerPreferences.GetBool("Tutorial");
        if (Options.tutorial == true)
        {
            color = new Color(1, 1, 1, 0);
            pause.renderer.material.color = color;
        }
    }

    void Start()
    {
        // LocalUI is initialised before its localised textures are read. Each button starts at
        // index 0, the idle look; index 1 is used while it is pressed.
        LocalUI.Awake();
        exitContent.renderer.material.SetTexture("_MainTex", LocalUI.exitingPause);
        btnResume.renderer.material.SetTexture("_MainTex", LocalUI.resume[0]);
        btnExit.renderer.material.SetTexture("_MainTex", LocalUI.exit[0]);
        btnYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[0]);
        btnNo.renderer.material.SetTexture("_MainTex", LocalUI.no[0]);
        loadingUI.renderer.material.SetTexture("_MainTex", LocalUI.loading);
    }

    void Update()
    {
        // Raises the pause button by the ad height. The equality check against pausePosition
        // applies the shift only once.
        if(AdMob.isShowingAd == true)
        {
            if (pause.transform.position.y == pausePosition)
            {
                pause.transform.position = new Vector3(pause.transform.position.x, pausePosition + AdMob.adHeight, pause.transform.position.z);
            }
        }

        if (Tutorial.endTutorial == true)
        {
            // Adds GameTime.deltaTime to alpha each frame, so the button reaches full opacity
            // after one unit of accumulated game time. An overshoot past 1 is clamped back to 1 on
            // the next frame.
            if (alpha < 1)
            {
                alpha += GameTime.deltaTime;
                color = new Color(1, 1, 1, alpha);
                pause.renderer.material.color = color;
            }
            else if (alpha > 1)
            {
                alpha = 1;
                color = new Color(1, 1, 1, alpha);
                pause.renderer.material.color = color;
            }
        }

        // When unpaused, the time scale goes back to 1 unless slow motion or the tutorial is on.
        // Every panel part is hidden and its collider disabled, so hidden buttons cannot be hit.
        // Each write happens only when the state differs.
        if (isPaused == false)
        {
            if (PowerUps.slowMo == false && Time.timeScale != 1 && Options.tutorial == false)
            {
                Time.timeScale = 1;
            }

            // The pause button shows outside the tutorial and hides at game over. With the
            // tutorial on and the game not over, neither branch runs and the button keeps its
            // current state.
            if (Options.tutorial == false && PlayerController.gameOver == false)
            {
                if (pause.renderer.enabled == false)
                {
                    pause.renderer.enabled = true;
                }

                if (pause.renderer.collider.enabled == false)
                {
                    pause.renderer.collider.enabled = true;
                }
            }
            else if (PlayerController.gameOver == true)
            {
                if (pause.renderer.enabled == true)
                {
                    pause.renderer.enabled = false;
                }

                if (pause.renderer.collider.enabled == true)
                {
                    pause.renderer.collider.enabled = false;
                }
            }

            if (content.renderer.enabled == true)
            {
                content.renderer.enabled = false;
            }

            if (btnResume.renderer.enabled == true)
            {
                btnResume.renderer.enabled = false;
            }

            if (btnExit.renderer.enabled == true)
            {
                btnExit.renderer.enabled = false;
            }

            if (btnResume.collider.enabled == true)
            {
                btnResume.collider.enabled = false;
            }

            if (btnExit.collider.enabled == true)
            {
                btnExit.collider.enabled = false;
            }

            if (exitContent.renderer.enabled == true)
            {
                exitContent.renderer.enabled = false;
            }

            if (btnYes.renderer.enabled == true)
            {
                btnYes.renderer.enabled = false;
            }

            if (btnNo.renderer.enabled == true)
            {
                btnNo.renderer.enabled = false;
            }

            if (btnYes.collider.enabled == true)
            {
                btnYes.collider.enabled = false;
            }

            if (btnNo.collider.enabled == true)
            {
                btnNo.collider.enabled = false;
            }
        }
        else
        {
            // When paused, time stops and Currency.show is raised. The pause button is hidden, and
            // exiting decides whether the resume and exit panel or the yes and no confirmation
            // shows; the other is hidden with its colliders off.
            Time.timeScale = 0;
            Currency.show = true;

            if (pause.renderer.enabled == true)
            {
                pause.renderer.enabled = false;
            }

            if (pause.renderer.collider.enabled == true)
            {
                pause.renderer.collider.enabled = false;
            }

            if (exiting == false)
            {
                if (content.renderer.enabled == false)
                {
                    content.renderer.enabled = true;
                }

                if (btnResume.renderer.enabled == false)
                {
                    btnResume.renderer.enabled = true;
                }

                if (btnExit.renderer.enabled == false)
                {
                    btnExit.renderer.enabled = true;
                }

                if (btnResume.collider.enabled == false)
                {
                    btnResume.collider.enabled = true;
                }

                if (btnExit.collider.enabled == false)
                {
                    btnExit.collider.enabled = true;
                }

                if (exitContent.renderer.enabled == true)
                {
                    exitContent.renderer.enabled = false;
                }

                if (btnYes.renderer.enabled == true)
                {
                    btnYes.renderer.enabled = false;
                }

                if (btnNo.renderer.enabled == true)
                {
                    btnNo.renderer.enabled = false;
                }

                if (btnYes.collider.enabled == true)
                {
                    btnYes.collider.enabled = false;
                }

                if (btnNo.collider.enabled == true)
                {
                    btnNo.collider.enabled = false;
                }
            }
            else
            {
                if (content.renderer.enabled == true)
                {
                    content.renderer.enabled = false;
                }

                if (btnResume.renderer.enabled == true)
                {
                    btnResume.renderer.enabled = false;
                }

                if (btnExit.renderer.enabled == true)
                {
                    btnExit.renderer.enabled = false;
                }

                if (btnResume.collider.enabled == true)
                {
                    btnResume.collider.enabled = false;
                }

                if (btnExit.collider.enabled == true)
                {
                    btnExit.collider.enabled = false;
                }

                if (exitContent.renderer.enabled == false)
                {
                    exitContent.renderer.enabled = true;
                }

                if (btnYes.renderer.enabled == false)
                {
                    btnYes.renderer.enabled = true;
                }

                if (btnNo.renderer.enabled == false)
                {
                    btnNo.renderer.enabled = true;
                }

                if (btnYes.collider.enabled == false)
                {
                    btnYes.collider.enabled = true;
                }

                if (btnNo.collider.enabled == false)
                {
                    btnNo.collider.enabled = true;
                }
            }
        }

        // A press shows the pressed texture of the button that was hit; actions wait for the
        // release.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {
                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        case "BtnPause":
                            pause.renderer.material.SetTexture("_MainTex", texPause[1]);
                            break;
                        case "btn_Resume":
                            btnResume.renderer.material.SetTexture("_MainTex", LocalUI.resume[1]);
                            break;
                        case "btn_Exit":
                            btnExit.renderer.material.SetTexture("_MainTex", LocalUI.exit[1]);
                            break;
                        case "btn_No":
                            btnNo.renderer.material.SetTexture("_MainTex", LocalUI.no[1]);
                            break;
                        case "btn_Yes":
                            btnYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[1]);
                            break;
                        default:

                            break;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            // The release applies the action. The pause button toggles isPaused, resume clears it,
            // exit and no switch between the two panels, and yes starts the scene load.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {
                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        case "BtnPause":
                            isPaused = !isPaused;
                            break;
                        case "btn_Resume":
                            isPaused = false;
                            break;
                        case "btn_Exit":
                            exiting = true;
                            break;
                        case "btn_No":
                            exiting = false;
                            break;
                        case "btn_Yes":
                            // The game-over exit prompt has a btn_Yes too; only this one leaves.
                            if (Camera2D.hit.collider.gameObject == btnYes)
                            {
                                loadScene = true;
                            }
                            break;
                        default:

                            break;
                    }
                    // The click sound plays for every Button-tagged hit, including names not
                    // handled above.
                    PlayerController.audioGUI.PlayOneShot(PlayerController.click);
                }
            }

            // Afterwards each button is set back to its idle texture, whether or not anything was
            // hit.
            if (pause.renderer.material.mainTexture != texPause[0])
            {
                pause.renderer.material.SetTexture("_MainTex", texPause[0]);
            }

            if (btnResume.renderer.material.mainTexture != texPause[0])
            {
                btnResume.renderer.material.SetTexture("_MainTex", LocalUI.resume[0]);
            }

            if (btnExit.renderer.material.mainTexture != texPause[0])
            {
                btnExit.renderer.material.SetTexture("_MainTex", LocalUI.exit[0]);
            }

            if (btnNo.renderer.material.mainTexture != texPause[0])
            {
                btnNo.renderer.material.SetTexture("_MainTex", LocalUI.no[0]);
            }

            if (btnYes.renderer.material.mainTexture != texPause[0])
            {
                btnYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[0]);
            }
        }

        // Once started, LoadScene advances one step per frame.
        if (loadScene == true)
        {
            LoadScene();
        }
    }
    #endregion UnityMethods
    #region CustomMethods
    /// <summary>
    /// Each frame while lightIndex is above 0, lightIndex drops by GameTime.deltaTime, the ambient
    /// light is set to that grey, and AudioListener.volume drops by the same amount. With steps of
    /// 0.02 from 1.0 this takes about 50 frames. Then the light goes black, the flag clears and
    /// MainMenu loads.
    /// </summary>
    private void LoadScene()
    {
        if (loadingUI.renderer.enabled == false)
        {
            loadingUI.renderer.enabled = true;
        }

        if(lightIndex > 0)
        {
            lightIndex -= GameTime.deltaTime;
            RenderSettings.ambientLight = new Color(lightIndex, lightIndex, lightIndex);
            AudioListener.volume -= GameTime.deltaTime;
        }
        else
        {
            RenderSettings.ambientLight = new Color(0, 0, 0);
            loadScene = false;
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Runs when the component is disabled, including when the scene unloads. It clears the static
    /// pause state, sets the menu screen ID to 0, restores the volume that LoadScene lowered from
    /// Settings.volume, frees unused assets and returns the time scale to 1.
    /// </summary>
    private void OnDisable()
    {
        isPaused = false;
        exiting = false;
        MainMenu.currentScreenID = 0;
        AudioListener.volume = Settings.volume;
        Resources.UnloadUnusedAssets();

        if(Currency.show == true)
        {
            Currency.show = false;
        }

        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }
    #endregion CustomMethods
}
