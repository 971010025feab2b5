using UnityEngine;

/// <summary>
/// Shows the saved coin total on five digit objects next to a looping coin sprite. In the Gameplay
/// scene the wallet slides along X, in other scenes along Y. All timing uses GameTime.deltaTime,
/// which is measured in real time.
/// </summary>
public class Currency : MonoBehaviour {
    // -------------------
    // Class Atributes
    // -------------------
    // Serialized Atributes are public because they will be used in other scripts by the Unity Editor
    // -------------------
    // Atributes Reference
    public GameObject wallet;                           // [Wallet]
    public GameObject coin;                             // [Wallet_Coin]
    /// <summary>
    /// Index 0 holds the ten-thousands digit and index 4 the units, matching GetDigits, so exactly
    /// five entries are needed.
    /// </summary>
    public GameObject[] go_Digits;                      // [Digits]
    /// <summary>
    /// Indexed by digit value, so it must hold at least ten materials ordered 0 to 9.
    /// </summary>
    public Material[] numbers;                          // [Numbers]

    // -------------------
    // Static Atributes
    private static int _coins;                          // Stores the current number of coins
    // -------------------

    // Private Atributes
    private int[] digits;                               // Stores each digit of the counter
    /// <summary>
    /// Advances 12 units per second and is truncated to pick one of 12 frames, so the coin loops
    /// once a second.
    /// </summary>
    private float index;                                // Stores the index of each step inside the coin tile array
    /// <summary>
    /// Holds the wallet X in Gameplay and its Y elsewhere; Awake also reuses it for sizes before it
    /// gets the out position.
    /// </summary>
    private float position;                             // Stores the position of the Wallet in the screen
    private float timePosition;                         // Stores the time of the last position change in the Wallet
    private float showTime;                             // Stores the time of the last coin earn
    private Vector2[] tile;                             // Array that stores the textures tile
    private Vector3 size;                               // Stores the size of the Wallet collider sprite relatively to the screen size
    private Vector3 showPos;                            // Stores the X and Y positions of the Wallet when it is showed
    /// <summary>
    /// Where the wallet rests when hidden. In Gameplay it is recomputed each time the wallet starts
    /// sliding out, so it follows the current digit count.
    /// </summary>
    private Vector3 outPos;                             // Store the target X and Y positions based on the amount of coins
    
    // Public Atributes
    public static AudioSource audioSource;              //  Stores the AudioSource component of this object
    /// <summary>
    /// Set to true to start a slide in; cleared once the wallet reaches showPos.
    /// </summary>
    public static bool show;                            // Stores if the Wallet should appear on the screen
    /// <summary>
    /// With show false, true means the wallet is at rest and the 5 second timer runs; false means
    /// it is sliding out. It becomes true again after reaching outPos too, so it does not mean
    /// visible.
    /// </summary>
    public static bool isShowing;                       // Stores if the Wallet is showed or hidden

    /// <summary>
    /// Shared by every instance and kept between 0 and 99999 so it fits five digits.
    /// </summary>
    public static int coins {
        get {
            return _coins;
        }
        set {
            // Values out of range are ignored, not clamped: setting 100000 keeps the previous
            // total.
            if(value >= 0 && value <= 99999 ) {
                _coins = value;
            }
        }
    }

    /// <summary>
    /// Static, so the last Currency to run Awake decides it for all instances.
    /// </summary>
    public static bool isGameplay;                      // Stores if the scene the script is attchaced to is the Gameplay scene
    // -------------------

    // -------------------
    // Method Awake
    // Called when the gameObject initializes       
    void Awake ()
    {
        // Initializes sound related atributes
        audioSource = this.gameObject.GetComponent<AudioSource> ();
        audioSource.clip = PlayerController.earnCoin;

        // Initializes the amounts of coins based on where the player stopped on the last game
        coins = PlayerPrefs.GetInt ("Coins");

        // Initializes the array that stores the digits with 5 elements for 5 digits
        digits = new int[5];

        // Checks if the gameobject was attached to the Gameplay scene and sets everything up
        if(Application.loadedLevelName == "Gameplay") {
            // The scene is matched by exact name; any other name gets the vertical layout below.
            isGameplay = true;

            // Sets the size of the wallet colliders
            position = Screen.width/14;                                                                     // Magic mumber that was found through experimentation
            // Screen.width/14 is integer division, so the size is truncated: a 720 px wide screen
            // gives 51.
            size = new Vector3 (position, position, 1);

            // Initializes the target positions for the Wallet colliders
            position = Screen.width/10;                                                                     // Magic number that was found through experimentation
            // Shown X is Screen.width/2 and Y sits Screen.width/10 below Screen.height/2; at
            // 720x1280 that is (360, 568).
            showPos = new Vector3 (Screen.width / 2, (Screen.height / 2) - position, transform.position.z);

            // Initializes the outPos Vector3 to store the correspondent position the Wallet colliders must reach to appear correctly on the screen after the coins are moved to hide digits
            if(coins >= 0 && coins < 10) {
                // Magic number to position the Wallet depending of the value of coins to get the right place
                position = size.x*4;
            } else if(coins >= 10 && coins < 100) {
                // Magic number to position the Wallet depending of the value of coins to get the right place
                position = size.x*3;
            } else if(coins >= 100 && coins < 1000) {
                // Magic number to position the Wallet depending of the value of coins to get the right place
                position = size.x*2;
            } else if(coins >= 1000 && coins < 10000) {
                // Magic number to position the Wallet depending of the value of coins to get the right place
                position = size.x*1;
            } else if(coins >= 10000 && coins < 100000) {
                // Magic number to position the Wallet depending of the value of coins to get the right place
                position = size.x*0;
            } else {
                Debug.Log ("ERROR");
            }

            // Each digit fewer moves the hidden X one wallet width left: at 720 px, 3 coins gives
            // 720 - 51*5 = 465 and 12345 gives 669. Five widths stay under half the screen, so
            // outPos.x is always above showPos.x, which the slide code relies on.
            outPos = new Vector3 (Screen.width - (size.x + position), showPos.y, transform.position.z);     // Sets the out position for the Wallet
            // From here position tracks X in this scene.
            position = outPos.x;                                                                            // Sets the current position to the outPost X position
        } else {
            // The gameObject is not attached to the Gameplay scene, so sets everything acordingly
            isGameplay = false;

            // Sets the size of the wallet colliders
            position = Screen.width/12;                                                                     // Magic number that was found through experimentation
            // Integer division again: 720 px wide gives 60.
            size = new Vector3 (position, position, 1);

            // Initializes the target Positions for the Wallet Colliders
            position = Screen.width/40;                                                                     // Magic number that was found through experimentation
            // At 720x1280 this is (342, 622), 18 px in from Screen.width/2 and Screen.height/2.
            showPos = new Vector3 ((Screen.width/2) - position, (Screen.height/2) - position, transform.position.z);

            // Initializes the outPos Vector3 to store the correspondent position the Wallet colliders must reach to appear correctly on the screen
            outPos = new Vector3 (showPos.x, (Screen.height/2) + size.y, transform.position.z);             // Calcs the out Y position for the Wallet
            // Hidden Y is one wallet height above Screen.height/2, 700 at 1280 high; position
            // tracks Y in this scene.
            position = outPos.y;                                                                            // Sets the current position to the outPost Y position
        }

        wallet.transform.localScale = size;                                                                 // Sets the scale (in pixels) given the size of the screen
        // Always starts hidden; Start decides whether it slides in.
        wallet.transform.position = outPos;                                                                 // Sets up the Wallet colliders in the according out position
    }
    // -------------------
    
    // -------------------
    // Method Start
    // Called before the first frame and after Awake
    void Start ()
    {
        // Initializes the tile array with each position of the spritesheet
        tile = new Vector2[12];
        // Twelve frames read left to right across three rows of a 4x4 sheet in quarter steps; the
        // fourth row is never used. Update sets the matching 0.25 tiling.
        tile[0] = new Vector2 (0, -0.25f);
        tile[1] = new Vector2 (0.25f, -0.25f);
        tile[2] = new Vector2 (0.5f, -0.25f);
        tile[3] = new Vector2 (0.75f, -0.25f);
        tile[4] = new Vector2 (0, -0.5f);
        tile[5] = new Vector2 (0.25f, -0.5f);
        tile[6]  = new Vector2 (0.5f, -0.5f);
        tile[7]  = new Vector2 (0.75f, -0.5f);
        tile[8]  = new Vector2 (0, -0.75f);
        tile[9]  = new Vector2 (0.25f, -0.75f);
        tile[10] = new Vector2 (0.5f, -0.75f);
        tile[11] = new Vector2 (0.75f, -0.75f);

        // Resets the animation index and marks the Wallet as showing
        index = 0;
        // With show false this starts the 5 second rest timer, not a slide.
        isShowing = true;

        // Sets the correct value for the tutorial bool
        Options.tutorial = PowerEngine.PlayerPreferences.GetBool ("Tutorial");

        // Sets the correct state for the Wallet based on the scene that this script is attached to and the Options.tutorial bool value
        if(isGameplay && !Options.tutorial) {
            // Slides in at start only in Gameplay with the tutorial flag off; otherwise it stays
            // hidden until show is set elsewhere.
            show = true;
        } else {
            show = false;
        }
    }
    // -------------------

    // -------------------
    // Method Update
    // Called every frame if the gameobject is enabled
    void Update ()
    {
        // Animate the coin by changing the texture offset of the coin material
        index += GameTime.deltaTime * 12;
        // Resetting after the add keeps index below 12, so the cast below is always a valid tile
        // index; any fraction past 12 is dropped.
        if(index >= tile.Length) {
            index = 0;
        }
        // renderer.material gives this coin its own material instance, so changing tiling and
        // offset does not touch other objects sharing the material.
        coin.renderer.material.mainTextureScale = new Vector2 (0.25f, 0.25f);
        coin.renderer.material.SetTextureOffset ("_MainTex", tile[(int)index]);

        // Gets the adequate digits based on the coin variable value
        digits = GetDigits (coins);

        // Updates the number displayed on the Wallet
        UpdateWallet ();

        // Checks for user inputs and acts acordingly
        if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began)) {
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit)) {
                // Checks if the player touched a coin
                if(Camera2D.hit.collider.gameObject.CompareTag ("Coin") && !Pause.isPaused) {
                    // The player touched the coin, so plays the correct sound effect and restarts the show timer to make the Wallet appear
                    audioSource.PlayOneShot (PlayerController.earnCoin);
                    // Resetting the timer only lengthens the current rest; show is not set here,
                    // so a hidden wallet stays hidden.
                    showTime = 0;
                }

                // Checks if the player touched the coin box (visually it's a block, but it gives a coin rather than goes to the blocks pool)
                if(Camera2D.hit.collider.gameObject.CompareTag ("PowerUp") && (Camera2D.hit.collider.gameObject.name == "PowerUp_CoinBox") && !Pause.isPaused) {
                    // The player touched the coinbox, so plays the correct sound effect and restarts the show timer to make the Wallet appear
                    audioSource.PlayOneShot (PlayerController.earnCoin);
                    showTime = 0;
                }
            }
        }

        // Checks if the Wallet should appear or desappear
        if(show) {
            // Check if the game is currently running
            if(isGameplay) {
                // Slides in: X drops by showPos.x per second, about 0.3 s from 465 to 360 on a 720
                // px screen. The timer is held at 0 while moving.
                if(position > showPos.x) {
                    if(isShowing) {
                        isShowing = false;                                                                  // Resets the isShowing bool
                    }
                    showTime = 0;                                                                           // Resets the show timer
                    position -= GameTime.deltaTime * showPos.x;                                             // Updates the Wallet position
                    wallet.transform.position = new Vector3 (position, wallet.transform.position.y, transform.position.z);
                } else {
                    // Snaps to the exact target because the last step can overshoot; the 5 second
                    // rest begins.
                    position = showPos.x;
                    wallet.transform.position = new Vector3 (position, wallet.transform.position.y, transform.position.z);
                    show = false;                                                                           // Resets the show bool
                    isShowing = true;                                                                       // Sets the isShowing bool to true to automatically show the Wallet
                }
            } else {
                // Same slide along Y at showPos.y per second, from 700 down to 622 at 720x1280.
                if(position > showPos.y) {
                    if(isShowing) {
                        isShowing = false;                                                                  // Resets the isShowing bool
                    }
                    showTime = 0;                                                                           // Resets the show timer
                    position -= GameTime.deltaTime * showPos.y;                                             // Updates the Wallet position
                    wallet.transform.position = new Vector3 (wallet.transform.position.x, position, transform.position.z);
                } else {
                    position = showPos.y;
                    wallet.transform.position = new Vector3 (wallet.transform.position.x, position, transform.position.z);
                    show = false;                                                                           // Resets the show bool
                    isShowing = true;                                                                       // Sets the isShowing bool to true to automatically show the Wallet
                }
            }
        } else {
            // Check if the game is currently running
            if(isGameplay) {
                if(isShowing) {
                    showTime += GameTime.deltaTime;                                                         // Updates the show timer
                    // After 5 seconds of rest, start sliding out. The hidden X is recomputed from
                    // the current total so the new digit count fits; position is not moved here.
                    if(showTime > 5) {
                        // Magic numbers that size the Wallet acordingly with the screen size
                        if(coins >= 0 && coins < 10) {
                            // Magic number to position the Wallet depending of the value of coins to get the right place
                            outPos = new Vector3 (Screen.width - (size.x + (size.x*4)), showPos.y, transform.position.z);
                        } else if(coins >= 10 && coins < 100) {
                            // Magic number to position the Wallet depending of the value of coins to get the right place
                            outPos = new Vector3 (Screen.width - (size.x + (size.x*3)), showPos.y, transform.position.z);
                        } else if(coins >= 100 && coins < 1000) {
                            // Magic number to position the Wallet depending of the value of coins to get the right place
                            outPos = new Vector3 (Screen.width - (size.x + (size.x*2)), showPos.y, transform.position.z);
                        } else if(coins >= 1000 && coins < 10000) {
                            // Magic number to position the Wallet depending of the value of coins to get the right place
                            outPos = new Vector3 (Screen.width - (size.x + (size.x*1)), showPos.y, transform.position.z);
                        } else if(coins >= 10000 && coins < 100000) {
                            // Magic number to position the Wallet depending of the value of coins to get the right place
                            outPos = new Vector3 (Screen.width - (size.x + (size.x*0)), showPos.y, transform.position.z);
                        } else {
                            Debug.Log ("ERROR");
                        }
            
                        showTime = 0;                                                                       // Resets the show timer
                        isShowing = false;                                                                  // Resets the isShowing bool
                    }
                } else {
                    // Slides out at the same speed it came in.
                    position += GameTime.deltaTime * showPos.x;                                             // Updates the Wallet position
                    wallet.transform.position = new Vector3 (position, wallet.transform.position.y, wallet.transform.position.z);
                    // On arrival isShowing is true again, so the rest timer restarts while hidden;
                    // when it expires the wallet just snaps back to outPos.
                    if(position >= outPos.x) {
                        position = outPos.x;
                        wallet.transform.position = new Vector3 (position, wallet.transform.position.y, wallet.transform.position.z);
                        show = false;                                                                       // Resets the show bool
                        isShowing = true;                                                                   // Sets the isShowing bool to true to automatically show the Wallet
                    }
                }
            } else {
                if(isShowing) {
                    showTime += GameTime.deltaTime;                                                         // Updates the show timer
                    // Outside Gameplay the hidden Y never depends on the total, so outPos is not
                    // recomputed.
                    if(showTime > 5) {
                        showTime = 0;                                                                       // Resets the show timer
                        isShowing = false;                                                                  // Resets the isShowing bool
                    }
                } else {
                    position += GameTime.deltaTime * showPos.y;                                             // Updates the Wallet position
                    wallet.transform.position = new Vector3 (wallet.transform.position.x, position, wallet.transform.position.z);
                    if(position >= outPos.y) {
                        position = outPos.y;
                        wallet.transform.position = new Vector3 (wallet.transform.position.x, position, wallet.transform.position.z);
                        show = false;                                                                       // Resets the show bool
                        isShowing = true;                                                                   // Sets the isShowing bool to true to automatically show the Wallet
                    }
                }
            }
        }
    }
    // -------------------

    // -------------------
    // This method adjusts the Wallet collider textures every time there is a change on the value
    // of the coins variable
    void UpdateWallet ()
    {
        // Only as many digit objects as the total has digits are enabled, counted from index 4, so
        // leading zeros never show and 0 shows a single 0. Renderers are only written when their
        // state changes.
        if(coins >= 0 && coins < 10) {
            if(!go_Digits[4].renderer.enabled) {
                go_Digits[4].renderer.enabled = true;
            }
            // Picks numbers[digit]; digits are always 0 to 9, so exactly one match is found.
            for(int a = 0 ; a < 10 ; a++) {
                if(digits[4] == a) {
                    go_Digits[4].renderer.material = numbers[a];

                    break;
                }
            }
            if(go_Digits[0].renderer.enabled) {
                go_Digits[0].renderer.enabled = false;
            }
            if(go_Digits[1].renderer.enabled) {
                go_Digits[1].renderer.enabled = false;
            }
            if(go_Digits[2].renderer.enabled) {
                go_Digits[2].renderer.enabled = false;
            }
            if(go_Digits[3].renderer.enabled) {
                go_Digits[3].renderer.enabled = false;
            }
        } else if(coins >= 10 && coins < 100) {
            if(!go_Digits[3].renderer.enabled) {
                go_Digits[3].renderer.enabled = true;
            }
            if(!go_Digits[4].renderer.enabled) {
                go_Digits[4].renderer.enabled = true;
            }
            for(int a = 0 ; a < 10 ; a++) {
                if(digits[4] == a) {
                    go_Digits[4].renderer.material = numbers[a];

                    break;
                }
            }
            for(int b = 0 ; b < 10 ; b++) {
                if(digits[3] == b) {
                    go_Digits[3].renderer.material = numbers[b];

                    break;
                }
            }
            if(go_Digits[0].renderer.enabled) {
                go_Digits[0].renderer.enabled = false;
            }
            if(go_Digits[1].renderer.enabled) {
                go_Digits[1].renderer.enabled = false;
            }
            if(go_Digits[2].renderer.enabled) {
                go_Digits[2].renderer.enabled = false;
            }
        } else if(coins >= 100 && coins < 1000) {
            if(!go_Digits[4].renderer.enabled) {
                go_Digits[4].renderer.enabled = true;
            }
            if(!go_Digits[3].renderer.enabled) {
                go_Digits[3].renderer.enabled = true;
            }
            if(!go_Digits[2].renderer.enabled) {
                go_Digits[2].renderer.enabled = true;
            }
            for(int a = 0 ; a < 10 ; a++) {
                if(digits[4] == a) {
                    go_Digits[4].renderer.material = numbers[a];

                    break;
                }
            }
            for(int b = 0 ; b < 10 ; b++) {
                if(digits[3] == b) {
                    go_Digits[3].renderer.material = numbers[b];

                    break;
                }
            }
            for(int c = 0 ; c < 10 ; c++) {
                if(digits[2] == c) {
                    go_Digits[2].renderer.material = numbers[c];

                    break;
                }
            }
            if(go_Digits[0].renderer.enabled) {
                go_Digits[0].renderer.enabled = false;
            }
            if(go_Digits[1].renderer.enabled) {
                go_Digits[1].renderer.enabled = false;
            }
        } else if(coins >= 1000 && coins < 10000) {
            if(!go_Digits[4].renderer.enabled) {
                go_Digits[4].renderer.enabled = true;
            }
            if(!go_Digits[3].renderer.enabled) {
                go_Digits[3].renderer.enabled = true;
            }
            if(!go_Digits[2].renderer.enabled) {
                go_Digits[2].renderer.enabled = true;
            }
            if(!go_Digits[1].renderer.enabled) {
                go_Digits[1].renderer.enabled = true;
            }
            for(int a = 0 ; a < 10 ; a++) {
                if(digits[4] == a) {
                    go_Digits[4].renderer.material = numbers[a];

                    break;
                }
            }
            for(int b = 0 ; b < 10 ; b++) {
                if(digits[3] == b) {
                    go_Digits[3].renderer.material = numbers[b];

                    break;
                }
            }
            for(int c = 0 ; c < 10 ; c++) {
                if(digits[2] == c) {
                    go_Digits[2].renderer.material = numbers[c];

                    break;
                }
            }
            for(int d = 0 ; d < 10 ; d++) {
                if(digits[1] == d) {
                    go_Digits[1].renderer.material = numbers[d];

                    break;
                }
            }
            if(go_Digits[0].renderer.enabled) {
                go_Digits[0].renderer.enabled = false;
            }
        } else if(coins >= 10000 && coins < 100000) {
            if(!go_Digits[4].renderer.enabled) {
                go_Digits[4].renderer.enabled = true;
            }
            if(!go_Digits[3].renderer.enabled) {
                go_Digits[3].renderer.enabled = true;
            }
            if(!go_Digits[2].renderer.enabled) {
                go_Digits[2].renderer.enabled = true;
            }
            if(!go_Digits[1].renderer.enabled) {
                go_Digits[1].renderer.enabled = true;
            }
            if(!go_Digits[0].renderer.enabled) {
                go_Digits[0].renderer.enabled = true;
            }
            for(int a = 0 ; a < 10 ; a++) {
                if(digits[4] == a) {
                    go_Digits[4].renderer.material = numbers[a];

                    break;
                }
            }
            for(int b = 0 ; b < 10 ; b++) {
                if(digits[3] == b) {
                    go_Digits[3].renderer.material = numbers[b];

                    break;
                }
            }
            for(int c = 0 ; c < 10 ; c++) {
                if(digits[2] == c) {
                    go_Digits[2].renderer.material = numbers[c];

                    break;
                }
            }
            for(int d = 0 ; d < 10 ; d++) {
                if(digits[1] == d) {
                    go_Digits[1].renderer.material = numbers[d];

                    break;
                }
            }
            for(int e = 0 ; e < 10 ; e++) {
                if(digits[0] == e) {
                    go_Digits[0].renderer.material = numbers[e];

                    break;
                }
            }
        } else if(coins < 0) {
            // The coins variable has reached a negative number, so resets it to zero
            coins = 0;
        } else if(coins > 99999) {
            // The coins variable has reached a number bigger than 99999, so clamps it to 99999
            coins = 99999;
        }
    }

    // This method takes the value of the coins variable and breaks down it into 5 digits saved
    // in a 5 element array of integers to make a power of tens counter
    int[] GetDigits (int number)
    {
        // Example: 4072 gives [0, 4, 0, 7, 2]. The field array is filled in place and returned, so
        // Update's assignment keeps the same array.
        digits[0] = number/10000;
        digits[1] = (number%10000)/1000;
        digits[2] = (number%1000)/100;
        digits[3] = (number%100)/10;
        digits[4] = number%10;

        return digits;
    }
    // -------------------
}
