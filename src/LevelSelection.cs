/*
 * Runs a level picker where the level panels sit side by side, one screen width apart, under a
 * shared parent, and the arrows slide that parent one screen width per step while selectedLevel
 * tracks which panel is centred. Awake reads the unlock flags and prices. Start sizes and places
 * every element from the screen size and picks play or buy art for each level. Update turns
 * presses into texture swaps and releases into actions that only set flags (slideLeft, slideRight,
 * buyLevel, loadScene). Update then calls the matching method each frame until that method clears
 * its flag. Buying goes through a Yes/No confirmation, then BuyLevel drains coins over several
 * frames, and LoadScene fades light and audio before loading the gameplay scene.
 */
using UnityEngine;
using PowerEngine;

/*
This script handles the level selection screen, by sliding through the different levels, getting
sizes of gameobjects, telling wether a level is locked or unlocked, getting access to different
textures, etc.
*/

public class LevelSelection : MonoBehaviour
{
    #region Variables
    //-------------------

    //Scene references, materials, textures and sounds
    public GameObject[] level;
    public GameObject[] button;
    public GameObject[] fog;
    public GameObject[] priceTag;
    public GameObject levels;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    public GameObject btnBack;
    public GameObject loadingUI;
    public GameObject confirmation;
    public GameObject confirmationUI;
    public GameObject confirmationYes;
    public GameObject confirmationNo;
    public Material matPlay;
    public Material matBuy;
    public Texture[] txtArrowLeft;
    public Texture[] txtArrowRight;
    public Texture[] txtBack;
    public Texture[] unlockedLevels;
    public Texture[] lockedLevels;
    public AudioClip bought; 

    //Arrays 
    bool[] unlocked;
    /// <summary>
    /// Cost in coins of each level, indexed the same way as unlocked; index 0 is free and always
    /// unlocked.
    /// </summary>
    int[] price;

    //-------------------

    //Integers
    static public int currentScene;
    /// <summary>
    /// Index of the panel currently centred; it changes only when a slide finishes and indexes
    /// level, button, priceTag, unlocked and price.
    /// </summary>
    int selectedLevel;
    /// <summary>
    /// Coin count captured when Yes is released; BuyLevel keeps subtracting until coins fall to
    /// this value minus the level's price.
    /// </summary>
    int originalCoins;

    //Floats
    float size;
    /// <summary>
    /// Distance covered by the slide under way, grown by two screen widths per second and reset to
    /// 0 when the slide snaps to its target.
    /// </summary>
    float position;
    /// <summary>
    /// Target x of the levels parent for the slide in progress: minus Screen.width times the
    /// destination index.
    /// </summary>
    float nextPos;
    /// <summary>
    /// Ambient light intensity, 1 at start and lowered to 0 by LoadScene to fade the scene out.
    /// </summary>
    float lightIndex = 1; 
    /// <summary>
    /// Resting y of the back button, kept so Update can tell whether the ad offset has already been
    /// applied.
    /// </summary>
    float btnPosition;
    /// <summary>
    /// Resting y of the level buttons, used the same way as btnPosition for the ad offset.
    /// </summary>
    float buttonPosition;
    /// <summary>
    /// Resting y of the price tags, raised together with the buttons while an ad shows.
    /// </summary>
    float pricePosition;
    /// <summary>
    /// Horizontal texture offset of fog[0], wrapped back to 0 after passing 1; offset2 does the
    /// same for fog[1].
    /// </summary>
    float offset;
    float offset2;

    //Booleans
    bool slideLeft;
    /// <summary>
    /// Set on release of an arrow and cleared by the slide method once the move ends or no further
    /// panel exists.
    /// </summary>
    bool slideRight;
    /// <summary>
    /// True only until BuyLevel's first frame, so the unlock, save and sound happen once while
    /// coins keep draining.
    /// </summary>
    bool buying;
    /// <summary>
    /// Keeps BuyLevel running every frame until the full price has been taken.
    /// </summary>
    bool buyLevel;
    /// <summary>
    /// Keeps LoadScene running every frame until the fade ends and the gameplay scene is loaded.
    /// </summary>
    bool loadScene;
    
    #endregion

	#region Awake
  //-------------------
    /*
    The following code sets the base size used for the on-screen elements, reads which
    levels the player has unlocked, sets the price of each level, and keeps the loading
    UI alive across scenes. Change this code accordingly if you add more levels.
    */
    
    //Sets up the level data
    void Awake () 
    {
        //Gets the screen's width and assigns it to the variable 'size'
        size = Screen.width/8;

        //Sets all levels to false
        unlocked = new bool[level.Length];

        // Five entries: level 0 plus the four saved flags below. Start indexes unlocked by button
        // position, so button must not have more than five entries.
        unlocked = new bool[5];
        // The first level is free and always playable.
        unlocked[0] = true;

        // SetBool writes these same keys when a level is bought, so a purchase carries over to
        // later runs.
        unlocked[1] = PlayerPreferences.GetBool("Level_01");
        unlocked[2] = PlayerPreferences.GetBool("Level_02");
        unlocked[3] = PlayerPreferences.GetBool("Level_03");
        unlocked[4] = PlayerPreferences.GetBool("Level_04");

        //Sets the price of all the levels
        price = new int[5];
        price[0] = 0;
        price[1] = 1000;
        price[2] = 1000;
        price[3] = 1000;
        price[4] = 1000;

        //Sets the current scene and the selected level to 0
        currentScene = 0;
        selectedLevel = 0;

        loadScene = false;

        // Hidden until LoadScene turns it on.
        loadingUI.renderer.enabled = false;

        // Keeps the loading object from being destroyed when LoadScene loads the gameplay scene.
        DontDestroyOnLoad(loadingUI);
    }
    //-------------------
	#endregion
	
	#region Start
  //-------------------
    //Works as a controller to cope with multiple resolutions
    void Start ()
    {
        // Ambient light starts at full brightness because lightIndex is 1, and LoadScene fades it
        // down from here.
        RenderSettings.ambientLight = new Color(lightIndex, lightIndex, lightIndex);
        
        //Sets the arrows' sizes and positions to fit on-screen
        arrowLeft.transform.localScale = new Vector3(size, size, 1);
        // Positions are in screen units with the origin at the centre, so Screen.width/-2 + size
        // puts the arrow one size in from the left edge; with a width of 1080, size is 135 and x
        // is -405.
        arrowLeft.transform.position = new Vector3(Screen.width/-2 + size, 0, 
                                       transform.position.z - 3);
                                       
        arrowRight.transform.localScale = new Vector3(size, size, 1);
        arrowRight.transform.position = new Vector3(Screen.width/2 - size, 0, 
                                        transform.position.z - 3);

        // Level 0 is selected at start, so the left arrow begins with the end texture (index 2),
        // the same one the slide methods set when no panel lies further left.
        arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[2]);

        // size is reused as scratch for each element; here it is a quarter of the screen width,
        // and the back button is half as tall as it is wide.
        size = Screen.width/4;
        btnBack.transform.localScale = new Vector3(size, size/2, 1);

        // Screen.width is an int, so Screen.width/8 truncates before it is stored; for a width of
        // 1080, size is 135 and the back button sits 87.75 above the bottom edge.
        size = Screen.width/8;
        btnPosition = Screen.height/-2 + (size/2) * 1.3f;
        btnBack.transform.position = new Vector3(Screen.width / -2 + size * 1.2f, btnPosition, 
                                     Camera.main.transform.position.z - 1);

        if (btnBack.renderer.material != txtBack[0])
        {
            btnBack.renderer.material.SetTexture("_MainTex", txtBack[0]);
        }

        
        // Panels are scaled to Screen.width/0.78, wider than the screen, and placed one screen
        // width apart, so moving the parent to -Screen.width * n centres panel n.
        size = Screen.width/0.78f;
        
        // The loop is bounded by unlocked, so level needs at least as many entries as unlocked.
        for(int i = 0; i < unlocked.Length; i++)
        {
            level[i].transform.localScale = new Vector3(size, size, 1);
            level[i].transform.position = new Vector3(Screen.width * i, 
                                            Screen.height/-2 + (size/2), transform.position.z - 1);
        }

        // Horizontal offset of each button from its panel's origin; for a width of 1080, the
        // integer 270 divided by 1.3 gives about 207.7.
        size = (Screen.width/4)/1.3f;
        buttonPosition = Screen.height/-2.3f;
        pricePosition = Screen.height/-3.5f;
        
        // Picks the play or buy material and texture for each level from its unlock flag; price
        // tags are hidden on unlocked levels and placed and tilted 35 degrees on locked ones.
        for(int i = 0; i < button.Length; i++)
        {
            button[i].transform.localScale = new Vector3(0.4f, 0.1f, 1);
            button[i].transform.position = new Vector3(Screen.width * i + size, 
                                            buttonPosition, transform.position.z - 3);

            if (unlocked[i])
            {
                button[i].renderer.material = matPlay;
                button[i].renderer.material.SetTexture("_MainTex", LocalUI.LSPlay[0]);
                level[i].renderer.material.SetTexture("_MainTex", unlockedLevels[i]);
                
                // priceTag entries may be null, so each use in this loop is checked first.
                if (priceTag[i] != null)
                {
                    priceTag[i].renderer.enabled = false;
                }
            }
            else 
            {
                button[i].renderer.material = matBuy;
                button[i].renderer.material.SetTexture("_MainTex", LocalUI.LSBuy[0]);
                level[i].renderer.material.SetTexture("_MainTex", lockedLevels[i]);

                if (priceTag[i] != null)
                {
                    priceTag[i].transform.position = new Vector3(Screen.width * i + size, pricePosition, 
                                                     button[i].transform.position.z - 2);
                    priceTag[i].transform.localScale = new Vector3(0.28f, 0.14f, 1);
                    priceTag[i].transform.rotation = Quaternion.Euler(0, 0, 35);
                }
            }
        }

        size = Screen.width * 0.9f;
        confirmation.transform.localScale = new Vector3(size, size, 1);
        confirmation.transform.position = new Vector3(0, 0, Camera.main.transform.position.z + 10);
        // The confirmation starts hidden with its Yes and No colliders off, until a locked level's
        // buy button is released with enough coins.
        confirmationUI.renderer.enabled = false;
        
        confirmationYes.renderer.enabled = false;
        confirmationYes.collider.enabled = false;

        confirmationNo.renderer.enabled = false;
        confirmationNo.collider.enabled = false;
        

        // size goes back to an eighth of the screen width, the value Awake set.
        size = Screen.width/8;

        // LocalUI.Awake runs before the LocalUI textures below are read.
        LocalUI.Awake();

        confirmationUI.renderer.material.SetTexture("_MainTex", LocalUI.buyLevel);
        confirmationYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[0]);
        confirmationNo.renderer.material.SetTexture("_MainTex", LocalUI.no[0]);
        loadingUI.renderer.material.SetTexture("_MainTex", LocalUI.loading);
    }
    //-------------------
	#endregion
	
	#region Update
  //-------------------
    //Works as a controller to avoid multiple issues that the player
    //can experience on-screen
    void Update ()
    {
        // While MainMenu shows any screen other than 4, the picker is reset to the first level, so
        // returning to it starts at level 0 with the arrows in their initial states.
        if (MainMenu.currentScreenID != 4 && MainMenu.isShowing)
        {
            levels.transform.localPosition = new Vector3(0, 0, 0);

            if (selectedLevel != 0)
            {
                selectedLevel = 0;
            }

            if (arrowLeft.renderer.material.mainTexture != txtArrowLeft[2])
            {
                arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[2]);
            }

            if (arrowRight.renderer.material.mainTexture != txtArrowRight[0])
            {
                arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[0]);
            }
        }

        // && binds tighter than ||, so this means a mouse press or a touch that began this frame.
        // Presses only swap in pressed textures (index 1), and the actions wait for the release
        // branch.
        if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 
         && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            // The ray is cast from Input.mousePosition in both the mouse and touch cases, and the
            // hit is kept in the shared Camera2D.hit.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {
                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                { 
                    // Buttons are told apart by GameObject name, so renaming a scene object stops
                    // its case from matching.
                    switch(Camera2D.hit.collider.gameObject.name)
                    {
                        case "Arrow_Left":
                            // The pressed texture is applied only from the normal state, so an
                            // arrow that shows its end texture gets no pressed look.
                            if (arrowLeft.renderer.material.mainTexture == txtArrowLeft[0])
                            {
                                arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[1]);
                            }
                        break;
                        case "Arrow_Right":
                            if (arrowRight.renderer.material.mainTexture == txtArrowRight[0])
                            {
                                arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[1]);
                            }
                        break;
                        case "Play":
                            // Only the centred level's button is handled, since selectedLevel
                            // picks the index.
                            if (unlocked[selectedLevel])
                            {
                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                LocalUI.LSPlay[1]);
                            }
                            else 
                            {
                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                LocalUI.LSBuy[1]);
                            }
                        break;
                        case "Button_Back":
                            if (btnBack.renderer.material != txtBack[1])
                            {
                                btnBack.renderer.material.SetTexture("_MainTex", txtBack[1]);
                            }
                        break;
                        case "No":
                            confirmationNo.renderer.material.SetTexture("_MainTex", LocalUI.no[1]);
                        break;
                        case "Yes":
                            confirmationYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[1]);
                        break;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 
               && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // Release branch: actions happen here, and afterwards every button texture is set back
            // to its normal state, whatever was hit.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {
                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                {
                    switch(Camera2D.hit.collider.gameObject.name)
                    {
                        case "Arrow_Left":
                            if (arrowLeft.renderer.material.mainTexture != txtArrowLeft[0] 
                                && arrowLeft.renderer.material.mainTexture != txtArrowLeft[2])
                            {
                                arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[0]);
                            }

                            // This only raises the flag; Update calls SlideLeft each frame until
                            // it clears it, and at the first level SlideLeft just sets the end
                            // texture and stops.
                            slideLeft = true;
                        break;
                        case "Arrow_Right":
                            if (arrowRight.renderer.material.mainTexture != txtArrowRight[0] 
                                && arrowRight.renderer.material.mainTexture != txtArrowRight[2])
                            {
                                arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[0]);
                            }

                            slideRight = true;
                        break;
                        case "Play":
                            if (unlocked[selectedLevel])
                            {
                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                                                LocalUI.LSPlay[0]);
                                                                
                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                                                LocalUI.LSPlay[0]);
                                
                                // Stored as the index plus one, so level 0 gives 1.
                                currentScene = selectedLevel + 1;

                                // Starts the fade in LoadScene, which Update calls every frame
                                // from now on.
                                loadScene = true;
                            }
                            else 
                            {
                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                                                LocalUI.LSBuy[0]);

                                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                                                LocalUI.LSBuy[0]);
                                
                                // With enough coins, the confirmation opens and the back, buy and
                                // arrow colliders are turned off so only Yes or No can be hit;
                                // otherwise a toast says there is not enough money and the coin
                                // display is shown.
                                if (Currency.coins >= price[selectedLevel])
                                {
                                    btnBack.collider.enabled = false;
                                    button[selectedLevel].collider.enabled = false;
                                    arrowLeft.collider.enabled = false;
                                    arrowRight.collider.enabled = false;

                                    confirmationUI.renderer.enabled = true;
                                    
                                    confirmationYes.renderer.enabled = true;
                                    confirmationYes.collider.enabled = true;

                                    confirmationNo.renderer.enabled = true;
                                    confirmationNo.collider.enabled = true;
                                }
                                else 
                                {
                                    Toast.toast.renderer.material.
                                          SetTexture("_MainTex", LocalUI.
                                                     toast_YouDontHaveEnoughMoney);
                                                     
                                    Toast.show = true;


                                    Currency.show = true;
                                }
                            }
                        break;
                        case "No":
                            // No closes the confirmation and turns the colliders back on without
                            // buying anything.
                            confirmationNo.renderer.material.SetTexture("_MainTex", LocalUI.no[0]);
                            
                            confirmationUI.renderer.enabled = false;
                            
                            confirmationYes.renderer.enabled = false;
                            confirmationYes.collider.enabled = false;

                            confirmationNo.renderer.enabled = false;
                            confirmationNo.collider.enabled = false;

                            if (!btnBack.collider.enabled)
                            {
                                btnBack.collider.enabled = true;
                            }

                            if (!button[selectedLevel].collider.enabled)
                            {
                                button[selectedLevel].collider.enabled = true;
                            }

                            if (!arrowLeft.collider.enabled)
                            {
                                arrowLeft.collider.enabled = true;
                            }

                            if (!arrowRight.collider.enabled)
                            {
                                arrowRight.collider.enabled = true;
                            }
                        break;
                        case "Yes":
                            confirmationYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[0]);

                            // The coin count at confirmation is the reference point: BuyLevel
                            // subtracts until coins fall to this value minus the price, so 1500
                            // coins and a price of 1000 stop at 500.
                            originalCoins = Currency.coins;

                            // buying makes BuyLevel do the one-time unlock, and buyLevel keeps it
                            // running across frames.
                            buying = true;
                            buyLevel = true;

                            confirmationUI.renderer.enabled = false;
                            
                            confirmationYes.renderer.enabled = false;
                            confirmationYes.collider.enabled = false;

                            confirmationNo.renderer.enabled = false;
                            confirmationNo.collider.enabled = false;

                            // BuyLevel, called later in this same Update, turns the buy button and
                            // arrow colliders off again until payment ends; the back button stays
                            // enabled.
                            if (!btnBack.collider.enabled)
                            {
                                btnBack.collider.enabled = true;
                            }

                            if (!button[selectedLevel].collider.enabled)
                            {
                                button[selectedLevel].collider.enabled = true;
                            }

                            if (!arrowLeft.collider.enabled)
                            {
                                arrowLeft.collider.enabled = true;
                            }

                            if (!arrowRight.collider.enabled)
                            {
                                arrowRight.collider.enabled = true;
                            }
                        break;
                    }
                }
                else if (Camera2D.hit.collider.gameObject.CompareTag("DropDown_Option"))
                {
                    matPlay.SetTexture("_MainTex", LocalUI.LSPlay[0]);
                    matBuy.SetTexture("_MainTex", LocalUI.LSBuy[0]);
                    loadingUI.renderer.material.SetTexture("_MainTex", LocalUI.loading);
                }
            }
            
            // An arrow that shows its end texture (index 2) keeps it, and any other state goes
            // back to normal.
            if (arrowLeft.renderer.material.mainTexture != txtArrowLeft[0] 
                && arrowLeft.renderer.material.mainTexture != txtArrowLeft[2])
            {
                arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[0]);
            }

            if (arrowRight.renderer.material.mainTexture != txtArrowRight[0] 
                && arrowRight.renderer.material.mainTexture != txtArrowRight[2])
            {
                arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[0]);
            }

            if (btnBack.renderer.material != txtBack[0])
            {
                btnBack.renderer.material.SetTexture("_MainTex", txtBack[0]);
            }

            if (confirmationNo.renderer.material.mainTexture != LocalUI.no[0])
            {
                confirmationNo.renderer.material.SetTexture("_MainTex", LocalUI.no[0]);
            }

            if (confirmationYes.renderer.material.mainTexture != LocalUI.yes[0])
            {
                confirmationYes.renderer.material.SetTexture("_MainTex", LocalUI.yes[0]);
            }

            loadingUI.renderer.material.SetTexture("_MainTex", LocalUI.loading);
            confirmationUI.renderer.material.SetTexture("_MainTex", LocalUI.buyLevel);

            // Button 0 always shows play because level 0 is always unlocked; the loop below starts
            // at 1 and picks play or buy from the unlock flags.
            if (button[0].renderer.material.mainTexture != LocalUI.LSPlay[0])
            {
                button[0].renderer.material.SetTexture("_MainTex", LocalUI.LSPlay[0]);
            }

            for(int i = 1; i < level.Length; i++)
            {
                if (unlocked[i])
                {
                    if (button[i].renderer.material.mainTexture != LocalUI.LSPlay[0])
                    {
                        button[i].renderer.material.SetTexture("_MainTex", LocalUI.LSPlay[0]);
                    }
                }
                else 
                {
                    if (button[i].renderer.material.mainTexture != LocalUI.LSBuy[0])
                    {
                        button[i].renderer.material.SetTexture("_MainTex", LocalUI.LSBuy[0]);
                    }
                }
            }
        }

        // While an ad shows, the back button, the level buttons and the price tags are raised by
        // AdMob.adHeight. The equality checks against the stored resting y make this happen once,
        // because after the shift the y no longer matches.
        if (AdMob.isShowingAd)
        {
            if (btnBack.transform.position.y == btnPosition)
            {
                btnBack.transform.position = new Vector3(btnBack.transform.position.x, 
                                             btnPosition + AdMob.adHeight, 
                                             btnBack.transform.position.z);
            }

            // Only the last button is tested, and the loop shifts all of them together; it indexes
            // button and priceTag up to level.Length, so both need that many entries.
            if (button[button.Length - 1].transform.position.y == buttonPosition)
            {
                for(int i = 0; i < level.Length; i++)
                {
                    button[i].transform.position = new Vector3(button[i].transform.position.x, 
                                                       buttonPosition + AdMob.adHeight, 
                                                       button[i].transform.position.z);

                    if (priceTag[i] != null)
                    {
                        priceTag[i].transform.position = new Vector3(priceTag[i].transform.position.x, 
                                                         pricePosition + AdMob.adHeight, 
                                                         priceTag[i].transform.position.z);
                    }
                }
            }
        }

        // While its flag is set, BuyLevel runs each frame before LoadScene and the slides.
        if (buyLevel)
        {
            BuyLevel();
        }
        
        if (loadScene)
        {
            LoadScene();
        }

        // The fog layers scroll at different speeds: fog[0] moves 1/16 of its texture per second
        // (about a 16 s cycle) and fog[1] moves 1/12 (about 12 s), and each offset wraps to 0 once
        // it passes 1.
        offset += Time.deltaTime/16;
        fog[0].renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));

        offset2 += Time.deltaTime/12;
        fog[1].renderer.material.SetTextureOffset("_MainTex", new Vector2(offset2, 0));

        if (offset > 1)
        {
            offset = 0;
        }

        if (offset2 > 1)
        {
            offset2 = 0;
        }

        // Both slide methods receive the parent that holds every level panel.
        if (slideRight)
        {
            SlideRight(levels);
        }
        
        if (slideLeft)
        {
            SlideLeft(levels);
        }
    }

    #endregion

    #region LoadScene
  //-------------------
    /*
    The following function shows the loading UI and fades out the ambient light and the
    audio. Once faded out, it reloads the player's saved settings and loads the gameplay
    scene.
    */
    
    void LoadScene()
    {
        // Called every frame while loadScene is set.
        if (!loadingUI.renderer.enabled)
        {
            loadingUI.renderer.enabled = true;
        }

        // lightIndex falls by deltaTime each frame starting from 1, so the fade lasts about one
        // second while the audio volume drops alongside it.
        if (lightIndex > 0)
        {
            lightIndex -= Time.deltaTime;
            RenderSettings.ambientLight = new Color(lightIndex, lightIndex, lightIndex);
            AudioListener.volume -= GameTime.deltaTime;
        }
        else 
        {
            // Light and volume are pinned to exactly 0 and loadScene is cleared, so this branch
            // runs only once.
            RenderSettings.ambientLight = new Color(0, 0, 0);
            AudioListener.volume = 0;
            loadScene = false;

            // Saved sound, volume, slider value and language are loaded into Settings only when
            // the FirstTime flag is set; otherwise Settings keeps what it already holds.
            Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");

            if (Statistics.playedAlready)
            {
                Settings.sound = PlayerPreferences.GetBool("Sound");
                Settings.volume = PlayerPrefs.GetFloat("Volume");
                Settings.lastValue = PlayerPrefs.GetFloat("LastValue");
                // The language is stored as an int and cast back to the Localisation.Language
                // enum.
                Settings.language = (Localisation.Language)PlayerPrefs.GetInt("Language");
            }
            
            Application.LoadLevel("Gameplay");
        }
    }
    //-------------------
	#endregion
	
	#region SlideRight
  //-------------------
    /*
    The following function acts as a sliding right mechanism; it gets the next pivot of the
    levels' GameObject, moves the levels towards it, and stops them there. It also coordinates
    the different textures that the arrows should transition to. Change the code as you see fit.
    */

    void SlideRight(GameObject scene)
    {
        // With no panel to the right of the last one, the else branch shows the end texture on the
        // right arrow and ends the slide.
        if (selectedLevel < level.Length - 1)
        {  
            // The target is one screen width further left; with a width of 800 and selectedLevel
            // 1, nextPos is -1600.
            nextPos = Screen.width * ((selectedLevel + 1) * -1);

            // x is rebuilt each frame from the start position minus the distance covered, so with
            // a width of 800 the parent moves from -800 toward -1600 at 1600 units per second,
            // about half a second.
            scene.transform.position = new Vector3(Screen.width * selectedLevel * -1 - position, 
                                       scene.transform.position.y, scene.transform.position.z);
            
            // The speed is two screen widths per second, whatever the frame rate.
            position += Time.deltaTime * (Screen.width * 2);
            
            // Once x passes the target it is snapped to it exactly, which the end-texture test
            // below and the next slide's start position rely on.
            if (scene.transform.position.x < nextPos)
            {
                scene.transform.position = new Vector3(nextPos, 
                                           scene.transform.position.y, scene.transform.position.z);

                // Reaching the last panel gives the right arrow its end texture, and the left
                // arrow turns normal because a panel now lies to the left.
                if (nextPos == Screen.width * (level.Length - 1) * -1)
                {
                    arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[2]);
                }
                else 
                {
                    arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[0]);
                }

                arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[0]);

                // selectedLevel changes only here, after the move ends, so Play pressed during a
                // slide still acts on the previous level.
                selectedLevel ++;

                position = 0;

                // Arriving at a locked level shows the coin display.
                if (!unlocked[selectedLevel])
                {
                    Currency.show = true;
                }

                slideRight = false;
            }   
        }
        else 
        {
            arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[2]);

            slideRight = false;
        }   
    }
    //-------------------
	#endregion
	
	#region SlideLeft
  //-------------------
    /*
    The following function acts as a sliding left mechanism; it gets the next pivot of the
    levels' GameObject, moves the levels towards it, and stops them there. It also coordinates
    the different textures that the arrows should transition to. Change the code as you see fit.
    */

    void SlideLeft(GameObject scene)
    {  
        // Mirror of SlideRight that moves the parent right by one screen width; at the first level
        // it only sets the left arrow's end texture.
        if (selectedLevel > 0)
        {
            nextPos = Screen.width * ((selectedLevel - 1) * -1);
            
            scene.transform.position = new Vector3(Screen.width * selectedLevel * -1 + position, 
                                       scene.transform.position.y, scene.transform.position.z);

            position += Time.deltaTime * (Screen.width * 2);
           
            if (scene.transform.position.x > nextPos)
            {
                scene.transform.position = new Vector3(nextPos, 
                                           scene.transform.position.y, scene.transform.position.z);

                // nextPos 0 means the first panel is centred, so the left arrow gets its end
                // texture.
                if (nextPos == 0)
                {
                    arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[2]);
                }
                else 
                {
                    arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[0]);
                }

                arrowRight.renderer.material.SetTexture("_MainTex", txtArrowRight[0]);
                
                // Decremented only after the snap, as in SlideRight.
                selectedLevel --;

                position = 0;

                if (!unlocked[selectedLevel])
                {
                    Currency.show = true;
                }

                slideLeft = false;
            }
        }
        else 
        {
            arrowLeft.renderer.material.SetTexture("_MainTex", txtArrowLeft[2]);
            
            slideLeft = false;
        }
    }
    //-------------------
	#endregion
	
	#region SetBool
  //-------------------
    /*
    The following function sets the level's bool to 'true' when the player buys a
    certain level presenting itself. Change accordingly if you add more levels.
    */
    
    void SetBool(int levelIndex)
    {
        // Maps a level index to its saved key, matching the keys Awake reads for 1 to 4; index 0
        // and numbers outside 1 to 6 write nothing.
        switch(levelIndex)
        {
            case 1:
                PlayerPreferences.SetBool("Level_01", true);
            break;
            case 2:
                PlayerPreferences.SetBool("Level_02", true);
            break;
            case 3:
                PlayerPreferences.SetBool("Level_03", true);
            break;
            case 4:
                PlayerPreferences.SetBool("Level_04", true);
            break;
            case 5:
                PlayerPreferences.SetBool("Level_05", true);
            break;
            case 6:
                PlayerPreferences.SetBool("Level_06", true);
            break;
        }
    }
    //-------------------
	#endregion
	
	#region BuyLevel
  //-------------------
    /*
    The following code unlocks the selected level and takes its price off the player's
    coins, ten coins per frame, while the controls are disabled. Once the full price has
    been paid, it saves the coins, enables the controls again, and unlocks the achievement
    if all levels are unlocked.
    */
    
    void BuyLevel()
    {
        // Takes 10 coins per frame until coins are no longer above originalCoins minus the price;
        // a price of 1000 takes 100 frames and ends exactly at the target.
        if (Currency.coins > originalCoins - price[selectedLevel])
        {
            Currency.coins -= 10;
            
            // Shows the coin display each frame so the count can be seen dropping.
            Currency.show = true;

            // The buy button and arrows stay off while coins drain; the back button is not touched
            // here.
            if (button[selectedLevel].collider.enabled)
            {
                button[selectedLevel].collider.enabled = false;
            }

            if (arrowLeft.collider.enabled)
            {
                arrowLeft.collider.enabled = false;
            }

            if (arrowRight.collider.enabled)
            {
                arrowRight.collider.enabled = false;
            }

            // The unlock happens on the first frame, before payment ends: the flag, saved key,
            // panel art, button and price tag all switch at once, and the purchase sound plays one
            // time.
            if (buying)
            {
                unlocked[selectedLevel] = true;

                SetBool(selectedLevel);
                
                level[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                     unlockedLevels[selectedLevel]);
                
                button[selectedLevel].renderer.material = matPlay;
                
                button[selectedLevel].renderer.material.SetTexture("_MainTex", 
                                      LocalUI.LSPlay[0]);
                
                // priceTag[selectedLevel] is used without a null check here, so any level that can
                // be bought needs a price tag assigned.
                priceTag[selectedLevel].renderer.enabled = false;

                Currency.audioSource.PlayOneShot(bought);

                buying = false;
            }
        }
        else 
        {
            // Saves the reduced coin total once payment is complete and gives back control of the
            // buy button and arrows.
            PlayerPrefs.SetInt("Coins", Currency.coins);

            button[selectedLevel].collider.enabled = true;
            arrowLeft.collider.enabled = true;
            arrowRight.collider.enabled = true;

            // The achievement unlock is attempted after any purchase that leaves every flag in
            // unlocked true.
            if (Utilities.areAllBooleans(true, unlocked))
            {
                Achievements.Unlock("ACHIEVEMENT_ID_PLACEHOLDER", "Unlock all the levels.");
            }
            
            // Clearing the flag stops Update from calling BuyLevel.
            buyLevel = false;
        }
    }
    //-------------------
	#endregion
}
