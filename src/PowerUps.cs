using UnityEngine;

public class PowerUps : MonoBehaviour 
{
	// Public variables

	public const int powerUpScore = 100;    // The score needed to have a chance of spawning a Power Up.
	
	public static GameObject powerUp_SlowMotion;           // 50 score.
	public static GameObject powerUp_DoublePoints;         // 30 score.
	public static GameObject powerUp_CoinBox;              // 20 score.
	
	public static AudioSource audioSource;
	
	public static AudioClip sound_PowerUp;                 // These three ...
	public static AudioClip sound_SlowMo;                  // ... are related ...
	public static AudioClip sound_DoublePoints;            // ... to the sound ...
	
	public static int randomPowerUp;    // Random number setting the percentage of spawning a power up and later its score.
	
	public static bool slowMo;          // It activates the Slow Motion Power Up.
	public static bool isSlow;          // It activates the slow-down, temporarily.
	public static bool doublePoints;    // It activates the Double Points Power Up.
	public static bool coinBox;         // It activates the Coin Box Power Up.
	public static bool spawned;         // Limits to one per round (not powerUpScore), resets when passing powerUpScore.
	
	public static float randomBoxPosX;   // Randomized to spawn on the left or right.
	
	// Private variables

	private static float boxSize;       // This value multiplies the scale of the power up asset (not everything).
	private static float powerUpTime;   // Timer for the power ups activated.
	private static float doublePointsTime;   // Timer for Double Points, apart from Slow Motion's.
	private static float alpha;         // Setting a value between 0 - 1 for alpha setting.
	
	private static Color color;         // Variable to change the color of the alpha on material.
	
	private static int originalCoins;   // A variable to store the currency amount for when coinbox is enabled.

	private bool playSound;             // Helps on checking if the sound can be played or not.

	public static GameObject powerUp_NewLife = null;        // 100 score.

	// Variables can only be initialized in the Awake function, is fundamental for Android.

	private void Awake()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		boxSize = Screen.width/8f;
		
		// Power Up Object
		powerUp_NewLife = Resources.Load("[PowerUps]/PowerUp_NewLife") as GameObject;
		powerUp_SlowMotion = Resources.Load("[PowerUps]/PowerUp_SlowMotion") as GameObject;
		powerUp_DoublePoints = Resources.Load("[PowerUps]/PowerUp_DoublePoints") as GameObject;
		powerUp_CoinBox = Resources.Load("[PowerUps]/PowerUp_CoinBox") as GameObject;
		
		// Audio Manager
		sound_PowerUp = Resources.Load("[Audio]/PowerUp") as AudioClip;
		sound_SlowMo = Resources.Load("[Audio]/SlowMotion") as AudioClip;
		sound_DoublePoints = Resources.Load("[Audio]/DoublePoints") as AudioClip;
		
		powerUp_NewLife.transform.localScale = new Vector3(boxSize, boxSize, 1.0f);
		powerUp_SlowMotion.transform.localScale = new Vector3(boxSize, boxSize, 1.0f);
		powerUp_DoublePoints.transform.localScale = new Vector3(boxSize, boxSize, 1.0f);
		powerUp_CoinBox.transform.localScale = new Vector3(boxSize, boxSize, 1.0f);
	}
	
	private void Update()
	{
		// Spawning is allowed again once the score leaves a multiple of 100, so one spawn happens
		// per multiple.
		if((PlayerController.playerScore % powerUpScore) != 0)
		{
			spawned = false;
		}
		
		if(slowMo)
		{
			SlowMo(5);
		}
		
		if(doublePoints)
		{
			DoublePoints(5);
		}
		
		if(coinBox)
		{
			// Coins rise by one per frame until the wallet reaches originalCoins + 100, e.g. 40
			// coins count up to 140.
			CoinBox(originalCoins);
		}
	}
	
	/// <summary>
	/// The loaded prefab fields are overwritten with the spawned instance, so later spawns clone
	/// the last instance rather than the prefab.
	/// </summary>
	public static void Spawn()
	{
		if(spawned == false)
		{
			// Below three lives an extra life always spawns and the random roll is skipped.
			if(PlayerController.lives < 3)
			{
				powerUp_NewLife = Instantiate(powerUp_NewLife, RandomPowerUpSpawn(), powerUp_NewLife.transform.rotation) as GameObject;
				
				// Shader changed to be visible when not active.
				powerUp_NewLife.renderer.material.shader = Shader.Find("Transparent/Diffuse");
				
				// Changing variable names helps finding the game objects created in Update.
				powerUp_NewLife.gameObject.name = "PowerUp_NewLife";
				
				if(powerUp_NewLife.activeSelf == false)
				{
					powerUp_NewLife.SetActive(true);
				}
				
				spawned = true;
			}
			
			else
			{
				// Randomized between 0 - 99.

				randomPowerUp = Random.Range(0, powerUpScore);

				// The percentage to instantiate a power up (e.g.: range 50-100).
				
				if(randomPowerUp >= 0 && randomPowerUp < 50)
				{
					powerUp_SlowMotion = Instantiate(powerUp_SlowMotion, RandomPowerUpSpawn(), powerUp_SlowMotion.transform.rotation) as GameObject;
					
					// Shader changed to be visible when not active.
					powerUp_SlowMotion.renderer.material.shader = Shader.Find("Transparent/Diffuse");
					
					// Changing variable names helps finding the game objects created in Update.
					powerUp_SlowMotion.gameObject.name = "PowerUp_SlowMotion";
					
					if(powerUp_SlowMotion.activeSelf == false)
					{
						powerUp_SlowMotion.SetActive(true);
					}
					
					spawned = true;
				}
				
				else if(randomPowerUp >= 50 && randomPowerUp < 80)
				{
					powerUp_DoublePoints = Instantiate(powerUp_DoublePoints, RandomPowerUpSpawn(), powerUp_DoublePoints.transform.rotation) as GameObject;
					
					// Shader changed to be visible when not active.
					powerUp_DoublePoints.renderer.material.shader = Shader.Find("Transparent/Diffuse");
					
					// Changing variable names helps finding the game objects created in Update.
					powerUp_DoublePoints.gameObject.name = "PowerUp_DoublePoints";
					
					if(powerUp_DoublePoints.activeSelf == false)
					{
						powerUp_DoublePoints.SetActive(true);
					}	
					
					spawned = true;
				}
				
				else if(randomPowerUp >= 80 && randomPowerUp < powerUpScore)
				{
					powerUp_CoinBox = Instantiate(powerUp_CoinBox, RandomPowerUpSpawn(), powerUp_CoinBox.transform.rotation) as GameObject;
					
					// Shader changed to be visible when not active.
					powerUp_CoinBox.renderer.material.shader = Shader.Find("Transparent/Diffuse");
					
					// Changing variable names helps finding the game objects created in Update.
					powerUp_CoinBox.gameObject.name = "PowerUp_CoinBox";
					
					if(powerUp_CoinBox.activeSelf == false)
					{
						powerUp_CoinBox.SetActive(true);
					}
					
					spawned = true;
				}
				
				else
				{
					Debug.Log("Error: Power Up not existent");
				}
			}
		}
	}
	
	public static void SlowMo(float seconds)
	{
		audioSource.clip = sound_SlowMo;
		
		// Play the audio clip constantly (a bit easier to control).
		
		if(audioSource.isPlaying == false)
		{
			audioSource.Play();
		}
		
		// If the Mask is off the scene, activate it again.
		
		if(Mask.powerUp_SlowMotion.renderer.enabled == false)
		{
			Mask.powerUp_SlowMotion.renderer.enabled = true;
		}
		
		// Time scale drops by the frame time each frame until it is clamped at 0.5, which marks
		// the start of the timed slow part.
		if(isSlow == false && Time.timeScale > 0.5f)
		{
			Time.timeScale -= Time.deltaTime;
			
			if(Time.timeScale < 0.5f)
			{
				Time.timeScale = 0.5f;
				isSlow = true;
			}
		}
		
		if(isSlow == true)
		{
			powerUpTime += Time.deltaTime;
			
			// After the duration ends, time scale climbs back to 1 and then the mask fades before
			// the flags reset.
			if(powerUpTime >= seconds)
			{
				if(Time.timeScale < 1)
				{
					Time.timeScale += Time.deltaTime;
				}
				
				else
				{
					if(Time.timeScale != 1)
					{
						Time.timeScale = 1;
					}
					
					FadeMaskOpacity(Mask.powerUp_SlowMotion, Mask.powerUp_SlowMotion.renderer.material.color.a, 0.0f, 1.0f);
					
					// The renderer is disabled only when the fade finishes, and that is the signal
					// that the effect is over.
					if(Mask.powerUp_SlowMotion.renderer.enabled == false)
					{
						slowMo = false;
						isSlow = false;
						powerUpTime = 0;
					}
				}
			}
		}
	}
	
	public static void DoublePoints(float seconds)
	{
		audioSource.clip = sound_DoublePoints;
		
		// Play the audio clip constantly (a bit easier to control).
		
		if(audioSource.isPlaying == false)
		{
			audioSource.Play();
		}
		
		// If the Mask is off the scene, activate it again.
		
		if(Mask.powerUp_DoublePoints.renderer.enabled == false)
		{
			Mask.powerUp_DoublePoints.renderer.enabled = true;
		}
		
		doublePoints = true;
		
		doublePointsTime += Time.deltaTime;
		
		// Double points keeps its own timer, so slow motion running at once leaves it as it is.
		if(doublePointsTime > seconds)
		{
			FadeMaskOpacity(Mask.powerUp_DoublePoints, Mask.powerUp_DoublePoints.renderer.material.color.a, 0.0f, 1.0f);
			
			// After the Mask fades out and stops being visible, reset the variables.
			
			if(Mask.powerUp_DoublePoints.renderer.enabled == false)
			{
				doublePoints = false;
				doublePointsTime = 0;
			}
		}
	}
	
	public static void CoinBox(int wallet)
	{
		// wallet is the coin count taken when the box was collected; the target is that count plus
		// 100.
		if(Currency.coins < wallet + powerUpScore)
		{
			Currency.show = true;
			Currency.coins++;
		}
		
		else
		{
			Currency.show = false;
			coinBox = false;
		}
	}
	
	public static void SetCoins(int wallet)
	{
		originalCoins = wallet;
		coinBox = true;
	}
	
	public static void FadeMaskOpacity(GameObject bar, float from, float to, float seconds)
	{
		// Each call steps one frame from the alpha passed in, so callers pass the current alpha to
		// carry the fade on across frames.
		alpha = from;
		
		// If the "From" value is bigger than the "To", substract to it.
		
		if(from > to)
		{
			alpha -= Time.deltaTime/seconds;
		}
		
		// Else sum the values.
		
		else
		{
			alpha += Time.deltaTime/seconds;
		}
		
		// Fade to white.
		
		color = new Color(1.0f, 1.0f, 1.0f, alpha);
		bar.renderer.material.color = color;

		if(from > to)
		{
			// Disable Mask of String appearing again when color alpha reaches minimum.
			
			if(bar.renderer.material.color.a <= to)
			{
				bar.renderer.enabled = false;
				
				color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				bar.renderer.material.color = color;
			}
		}
		
		else if(from < to)
		{
			// Disable Mask of String appearing again when color alpha reaches maximum.
			
			if(bar.renderer.material.color.a >= to)
			{
				bar.renderer.enabled = false;
				
				color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				bar.renderer.material.color = color;
			}
		}
	}
	
	public static Vector3 RandomPowerUpSpawn()
	{
		// Basically, the width of the screen is the same as the big base cube
		// in the center, and when you pass the middle of the base you reach the
		// buildings. With RandomX, you can spawn them on the ground and the buildings.
		
		randomBoxPosX = Random.Range(0.0f, 2.0f);
		
		float randomPosX;
		
		if(randomBoxPosX > 1)
		{
			// Side of the screen the Power Up will spawn.
			
			randomPosX = Screen.width/2 + Screen.width/8f;
		}
		
		else
		{
			// Side of the screen the Power Up will spawn.
			
			randomPosX = -Screen.width/2 - Screen.width/8f;
		}
		
		// Vertical (top to bottom) spawn.
		
		float randomPosY = Random.Range(-Screen.height/2 + Screen.width/8f, Screen.height/2 - ((Screen.width/8f)  * 2));
		
		return new Vector3(randomPosX, randomPosY, 10);
	}
}
