/*
 * Draws the player's current score and the saved high score as rows of up to five digit quads,
 * each showing one of ten number materials. Awake places the object at the screen's top-left
 * corner. It then splits the saved high score into the shared static digits array so HighScore can
 * draw it once, and refills that array with the current score. Update splits the current score
 * every frame and turns on only as many left-aligned slots as the score has digits. While the
 * tutorial flag is set, both rows start transparent and fade in once the tutorial reports that it
 * has ended.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{
	// Public variables

	public GameObject score;            // "Score" String image.
	public GameObject highScore;        // "High Score" String image.
	
	public GameObject highScore_digits; // The black digits.
	
	public GameObject[] go_Digits;      // Each GameObject will be used to control the score digits (going on left side).
	public GameObject[] hs_Digits;      // Each GameObject will be used to control the high score digits (going on right side).
	
	public Material[] numbers;          // The materials used for showing the numbers 0 to 9.
	/// <summary>
	/// Shared by every Score instance and by GetDigits: index 0 holds the ten-thousands digit and
	/// index 4 the units digit.
	/// </summary>
	public static int[] digits;         // This static array stores the value for each number after the GetDigits method is called.

	// Private variables

	private Vector3 position;	        // Setting the position for the texts.

	/// <summary>
	/// Starts at 0 by field default, so the fade after the tutorial begins from fully transparent.
	/// </summary>
	private float alpha;                // It is used for setting the alpha value of texts.
	
	private Color color;                // Variable to change the color of the alpha on material.

	// Variables can only be initialized in the Awake function.

	private void Awake()
	{
		// Screen.width/-2 and Screen.height/2 are integer divisions, so a 1080 by 1920 screen
		// gives (-540, 960), the top-left corner in this scene's pixel-sized units; z is two units
		// beyond the camera's z.
		position = new Vector3(Screen.width/-2, Screen.height/2, Camera.main.transform.position.z + 2);
		transform.position = position;
		// Also integer division: a 1080-wide screen gives a scale of 90. Start reuses this x scale
		// as the shift for the high score row.
		transform.localScale = new Vector3(Screen.width/12, Screen.width/12, 1.0f);
		
		// Five slots cover scores up to 99999. GetDigits writes into this array, so it must exist
		// before the first call.
		digits = new int[5];    // The score goes up to 5 digits (0 to 9).
		
		Statistics.highScore = PlayerPrefs.GetInt("HighScore");
		// HighScore reads the shared digits array instead of taking a parameter, so it must run
		// right after the high score is split and before the next call overwrites the array with
		// the current score.
		digits = GetDigits(Statistics.highScore);
		
		HighScore();
		
		digits = GetDigits(PlayerController.playerScore);

		// The tutorial flag is read only here. Update draws score digits only when it is false, so
		// during the tutorial the score slots keep whatever renderer state and material they
		// already had.
		Options.tutorial = PowerEngine.PlayerPreferences.GetBool("Tutorial");
		
		// If the tutorial is playing, hide.
		
		if(Options.tutorial == true)
		{
			color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			
			score.renderer.material.color = color;
			highScore.renderer.material.color = color;
			
			// The loop bound comes from go_Digits but also indexes hs_Digits, so hs_Digits needs
			// at least as many entries.
			for(int i = 0; i < go_Digits.Length; i++)
			{
				go_Digits[i].renderer.material.color = color;
				hs_Digits[i].renderer.material.color = color;
			}
		}
	}
	
	private void Start()
	{
		// LocalUI.Awake is called directly before its score and highScore textures are read and
		// set as the labels' main textures.
		LocalUI.Awake();
		score.renderer.material.SetTexture("_MainTex", LocalUI.score);
		highScore.renderer.material.SetTexture("_MainTex", LocalUI.highScore);
		
		// "Score" and "High Score" translation.

		if(Settings.language == Localisation.Language.portugueseBR)
		{
			// In Portuguese the high score digit row moves one scale unit left of the screen's
			// left edge, e.g. -540 - 90 = -630 on a 1080-wide screen. English puts it back at its
			// parent's origin, and any other language leaves it where it is.
			highScore_digits.transform.position = new Vector3((Screen.width/-2) - transform.localScale.x, Screen.height/2, 0);
		}
		
		else if(Settings.language == Localisation.Language.english)
		{
			highScore_digits.transform.localPosition = Vector3.zero;
		}
	}
	
	private void Update() 
	{
		// Refreshed every frame before drawing, so the digit materials follow the score even when
		// no slot's visibility changes.
		digits = GetDigits(PlayerController.playerScore);
		
		// Opacity for showing after tutorial ends.
		
		if(Tutorial.endTutorial == true)
		{
			// Alpha climbs by GameTime.deltaTime per frame, so the fade takes about one second of
			// that clock. Both labels and both digit rows share one color.
			if(alpha < 1.0f)
			{
				alpha += GameTime.deltaTime;
				
				color = new Color(1.0f, 1.0f, 1.0f, alpha);
				score.renderer.material.color = color;
				highScore.renderer.material.color = color;
				
				for(int i = 0; i < go_Digits.Length; i++)
				{
					go_Digits[i].renderer.material.color = color;
					hs_Digits[i].renderer.material.color = color;
				}
			}
			
			else if(alpha > 1.0f)
			{
				// Reached only the frame after alpha overshoots 1. It rewrites the digit rows,
				// while the labels keep the last color from the climbing branch. At exactly 1,
				// neither branch runs.
				alpha = 1.0f;
				color = new Color(1.0f, 1.0f, 1.0f, alpha);
				
				for(int i = 0; i < go_Digits.Length; i++)
				{
					go_Digits[i].renderer.material.color = color;
					hs_Digits[i].renderer.material.color = color;
				}
			}
		}
		
		if(Options.tutorial == false)
		{
			// Each band enables one slot per digit from the left and hides the rest, with slot 0
			// always taking the most significant digit. Example: 347 splits to {0,0,3,4,7}; the
			// 100 to 999 band maps digits[2..4] = 3,4,7 to slots 0..2 and hides slots 3 and 4.
			if(PlayerController.playerScore >= 0 && PlayerController.playerScore < 10)
			{
				if(go_Digits[0].renderer.enabled == false)
				{
					go_Digits[0].renderer.enabled = true;
				}
				
				// The loop only finds numbers[digit] and stops at the single match, so numbers
				// needs entries 0 to 9 in digit order.
				for(int i = 0; i < 10; i++)
				{
					if(digits[4] == i)
					{
						go_Digits[0].renderer.material = numbers[i];
						break;
					}
				}
				
				if(go_Digits[1].renderer.enabled == true)
				{
					go_Digits[1].renderer.enabled = false;
				}
				
				if(go_Digits[2].renderer.enabled == true)
				{
					go_Digits[2].renderer.enabled = false;
				}
				
				if(go_Digits[3].renderer.enabled == true)
				{
					go_Digits[3].renderer.enabled = false;
				}
				
				if(go_Digits[4].renderer.enabled == true)
				{
					go_Digits[4].renderer.enabled = false;
				}
			}
			
			else if(PlayerController.playerScore >= 10 && PlayerController.playerScore < 100) 
			{
				if(go_Digits[0].renderer.enabled == false)
				{
					go_Digits[0].renderer.enabled = true;
				}
				
				if(go_Digits[1].renderer.enabled == false)
				{
					go_Digits[1].renderer.enabled = true;
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[3] == i)
					{
						go_Digits[0].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[4] == i)
					{
						go_Digits[1].renderer.material = numbers[i];
						break;
					}
				}
				
				if(go_Digits[2].renderer.enabled == true)
				{
					go_Digits[2].renderer.enabled = false;
				}
				
				if(go_Digits[3].renderer.enabled == true)
				{
					go_Digits[3].renderer.enabled = false;
				}
				
				if(go_Digits[4].renderer.enabled == true)
				{
					go_Digits[4].renderer.enabled = false;
				}
			}
			
			else if(PlayerController.playerScore >= 100 && PlayerController.playerScore < 1000) 
			{
				if(go_Digits[0].renderer.enabled == false)
				{
					go_Digits[0].renderer.enabled = true;
				}
				
				if(go_Digits[1].renderer.enabled == false)
				{
					go_Digits[1].renderer.enabled = true;
				}
				
				if(go_Digits[2].renderer.enabled == false)
				{
					go_Digits[2].renderer.enabled = true;
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[2] == i)
					{
						go_Digits[0].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[3] == i)
					{
						go_Digits[1].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[4] == i)
					{
						go_Digits[2].renderer.material = numbers[i];
						break;
					}
				}
				
				if(go_Digits[3].renderer.enabled == true)
				{
					go_Digits[3].renderer.enabled = false;
				}
				
				if(go_Digits[4].renderer.enabled == true)
				{
					go_Digits[4].renderer.enabled = false;
				}
			}
			
			else if(PlayerController.playerScore >= 1000 && PlayerController.playerScore < 10000) 
			{
				if(go_Digits[0].renderer.enabled == false)
				{
					go_Digits[0].renderer.enabled = true;
				}
				
				if(go_Digits[1].renderer.enabled == false)
				{
					go_Digits[1].renderer.enabled = true;
				}
				
				if(go_Digits[2].renderer.enabled == false)
				{
					go_Digits[2].renderer.enabled = true;
				}
				
				if(go_Digits[3].renderer.enabled == false)
				{
					go_Digits[3].renderer.enabled = true;
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[1] == i)
					{
						go_Digits[0].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[2] == i)
					{
						go_Digits[1].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[3] == i)
					{
						go_Digits[2].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[4] == i)
					{
						go_Digits[3].renderer.material = numbers[i];
						break;
					}
				}
				
				if(go_Digits[4].renderer.enabled == true)
				{
					go_Digits[4].renderer.enabled = false;
				}
			}
			
			else if(PlayerController.playerScore >= 10000 && PlayerController.playerScore < 100000)
			{
				if(go_Digits[0].renderer.enabled == false)
				{
					go_Digits[0].renderer.enabled = true;
				}
				
				if(go_Digits[1].renderer.enabled == false)
				{
					go_Digits[1].renderer.enabled = true;
				}
				
				if(go_Digits[2].renderer.enabled == false)
				{
					go_Digits[2].renderer.enabled = true;
				}
				
				if(go_Digits[3].renderer.enabled == false)
				{
					go_Digits[3].renderer.enabled = true;
				}
				
				if(go_Digits[4].renderer.enabled == false)
				{
					go_Digits[4].renderer.enabled = true;
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[0] == i)
					{
						go_Digits[0].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[1] == i)
					{
						go_Digits[1].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[2] == i)
					{
						go_Digits[2].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[3] == i)
					{
						go_Digits[3].renderer.material = numbers[i];
						break;
					}
				}
				
				for(int i = 0; i < 10; i++)
				{
					if(digits[4] == i)
					{
						go_Digits[4].renderer.material = numbers[i];
						break;
					}
				}
			}

			else
			{
				// Negative scores and scores of 100000 or more land here and leave the slots as
				// they were drawn last frame.
				Debug.Log("ERROR: Score out of range");
			}
		}
	}
	
	// Shows the current High Score of the User. When it is zero, disable the array to hide them.

	void HighScore()
	{
		// Uses the same banding as the score row but on hs_Digits. It is called only from Awake,
		// so the row shows the high score as loaded when the scene starts. Unlike the score row,
		// where 0 shows one digit, zero hides the row and the label.
		if(Statistics.highScore == 0)
		{
			highScore.renderer.enabled = false;
			
			if(hs_Digits[0].renderer.enabled == true)
			{
				hs_Digits[0].renderer.enabled = false;
			}
			
			if(hs_Digits[1].renderer.enabled == true)
			{
				hs_Digits[1].renderer.enabled = false;
			}
			
			if(hs_Digits[2].renderer.enabled == true)
			{
				hs_Digits[2].renderer.enabled = false;
			}
			
			if(hs_Digits[3].renderer.enabled == true)
			{
				hs_Digits[3].renderer.enabled = false;
			}
			
			if(hs_Digits[4].renderer.enabled == true)
			{
				hs_Digits[4].renderer.enabled = false;
			}
		}
		
		else if(Statistics.highScore > 0 && Statistics.highScore < 10)
		{
			if(hs_Digits[0].renderer.enabled == false)
			{
				hs_Digits[0].renderer.enabled = true;
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[4] == i)
				{
					hs_Digits[0].renderer.material = numbers[i];
					break;
				}
			}
			
			if(hs_Digits[1].renderer.enabled == true)
			{
				hs_Digits[1].renderer.enabled = false;
			}
			
			if(hs_Digits[2].renderer.enabled == true)
			{
				hs_Digits[2].renderer.enabled = false;
			}
			
			if(hs_Digits[3].renderer.enabled == true)
			{
				hs_Digits[3].renderer.enabled = false;
			}
			
			if(hs_Digits[4].renderer.enabled == true)
			{
				hs_Digits[4].renderer.enabled = false;
			}
		}
		
		else if(Statistics.highScore >= 10 && Statistics.highScore < 100) 
		{
			if(hs_Digits[0].renderer.enabled == false)
			{
				hs_Digits[0].renderer.enabled = true;
			}
			
			if(hs_Digits[1].renderer.enabled == false)
			{
				hs_Digits[1].renderer.enabled = true;
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[3] == i)
				{
					hs_Digits[0].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[4] == i)
				{
					hs_Digits[1].renderer.material = numbers[i];
					break;
				}
			}
			
			if(hs_Digits[2].renderer.enabled == true)
			{
				hs_Digits[2].renderer.enabled = false;
			}
			
			if(hs_Digits[3].renderer.enabled == true)
			{
				hs_Digits[3].renderer.enabled = false;
			}
			
			if(hs_Digits[4].renderer.enabled == true)
			{
				hs_Digits[4].renderer.enabled = false;
			}
		}
		
		else if(Statistics.highScore >= 100 && Statistics.highScore < 1000) 
		{
			if(hs_Digits[0].renderer.enabled == false)
			{
				hs_Digits[0].renderer.enabled = true;
			}
			
			if(hs_Digits[1].renderer.enabled == false)
			{
				hs_Digits[1].renderer.enabled = true;
			}
			
			if(hs_Digits[2].renderer.enabled == false)
			{
				hs_Digits[2].renderer.enabled = true;
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[2] == i)
				{
					hs_Digits[0].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[3] == i)
				{
					hs_Digits[1].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[4] == i)
				{
					hs_Digits[2].renderer.material = numbers[i];
					break;
				}
			}
			
			if(hs_Digits[3].renderer.enabled == true)
			{
				hs_Digits[3].renderer.enabled = false;
			}
			
			if(hs_Digits[4].renderer.enabled == true)
			{
				hs_Digits[4].renderer.enabled = false;
			}
		}
		
		else if(Statistics.highScore >= 1000 && Statistics.highScore < 10000) 
		{
			if(hs_Digits[0].renderer.enabled == false)
			{
				hs_Digits[0].renderer.enabled = true;
			}
			
			if(hs_Digits[1].renderer.enabled == false)
			{
				hs_Digits[1].renderer.enabled = true;
			}
			
			if(hs_Digits[2].renderer.enabled == false)
			{
				hs_Digits[2].renderer.enabled = true;
			}
			
			if(hs_Digits[3].renderer.enabled == false)
			{
				hs_Digits[3].renderer.enabled = true;
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[1] == i)
				{
					hs_Digits[0].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[2] == i)
				{
					hs_Digits[1].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[3] == i)
				{
					hs_Digits[2].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[4] == i)
				{
					hs_Digits[3].renderer.material = numbers[i];
					break;
				}
			}
			
			if(hs_Digits[4].renderer.enabled == true)
			{
				hs_Digits[4].renderer.enabled = false;
			}
		}
		
		else if(Statistics.highScore >= 10000 && Statistics.highScore < 100000) 
		{
			if(hs_Digits[0].renderer.enabled == false)
			{
				hs_Digits[0].renderer.enabled = true;
			}
			
			if(hs_Digits[1].renderer.enabled == false)
			{
				hs_Digits[1].renderer.enabled = true;
			}
			
			if(hs_Digits[2].renderer.enabled == false)
			{
				hs_Digits[2].renderer.enabled = true;
			}
			
			if(hs_Digits[3].renderer.enabled == false)
			{
				hs_Digits[3].renderer.enabled = true;
			}
			
			if(hs_Digits[4].renderer.enabled == false)
			{
				hs_Digits[4].renderer.enabled = true;
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[0] == i)
				{
					hs_Digits[0].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[1] == i)
				{
					hs_Digits[1].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[2] == i)
				{
					hs_Digits[2].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[3] == i)
				{
					hs_Digits[3].renderer.material = numbers[i];
					break;
				}
			}
			
			for(int i = 0; i < 10; i++)
			{
				if(digits[4] == i)
				{
					hs_Digits[4].renderer.material = numbers[i];
					break;
				}
			}
		}
		
		else
		{
			// A negative or six-digit high score leaves the row's renderers and materials as the
			// scene had them.
			Debug.Log("ERROR: High Score out of range");
		}
	}
	
	/// <summary>
	/// Splits number into five decimal places by division and remainder, writing into the shared
	/// static digits array and returning that same array, so each call overwrites the previous
	/// result. Example: 12345 gives 12345/10000 = 1, 2345/1000 = 2, 345/100 = 3, 45/10 = 4 and 5.
	/// Values of 100000 or more put more than 9 in the first slot, negatives give negative digits,
	/// and Awake must already have allocated digits.
	/// </summary>
	public static int[] GetDigits(int number) 
	{
		digits[0] = number/10000;
		digits[1] = (number%10000)/1000;
		digits[2] = (number%1000)/100;
		digits[3] = (number%100)/10;
		digits[4] = number%10;
		
		return digits;
	}
}
