using UnityEngine;

public class PowerUp : MonoBehaviour 
{
	// Private variables

	private float boxSize;           // The size this Power Up will be.
	private float boxSpeed;          // How fast the Power Up will move.
	private float boxMovement;       // The speed at which the Power Up will move.
	private float boxSide;           // The side rolled when this Power Up spawned.
	
	private static float speed;         // The speed of the character in general.
	private static float randomPosX;    // Randomizes the Power Up when spawned.
	private static float randomPosY;    // Randomizes the Power Up when spawned.

	private void Awake()
	{

		speed = Screen.width/10;
		boxSide = PowerUps.randomBoxPosX;
	}

	private void Update() 
	{
		// The speed is re-rolled every frame, so the pickup's pace jitters between two and three
		// times the base speed instead of holding one value.
		boxSpeed = Random.Range(speed * 2, speed * 3);
		
		// If the Player is not dead...
		
		if(PlayerController.gameOver == false)
		{
			// ... the Power Up can move.
			
			boxMovement = boxSpeed * Time.deltaTime;
			
			// Side of the screen the Power Up will spawn.
			
			if(boxSide > 1)
			{
				transform.Translate(Vector3.left * boxMovement);
			}
			
			else
			{
				transform.Translate(Vector3.right * boxMovement);
			}
			
			// If the Pause Menu is active...
			
			if(Pause.isPaused == true)
			{
				// ... disable the collision, so the Player is unable to get the Power Up.
				
				collider.enabled = false;
			}
			
			// If it is not active...
			
			else
			{
				// ... reenable it.
				
				collider.enabled = true;
			}
		}
		
		// If the Player is dead...
		
		else
		{
			// ... disable the collision.
			
			collider.enabled = false;
		}		
	}
	
	/// <summary>
	/// Deactivating when off screen also catches a pickup spawned outside the view that never
	/// enters it.
	/// </summary>
	private void OnBecameInvisible() 
	{
		// Deactivate it once it is not visible anymore.
		
		gameObject.SetActive(false);
	}
}
