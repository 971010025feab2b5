/*
 * Walks a survivor horizontally across the screen while the static spawn flag is set. The
 * direction comes from Spawner.randomSurvivorPosX, and the object is deactivated once it passes
 * the far edge. Tapping it swaps in a random blood texture and rotation, plays the damage sound,
 * costs a life and clears spawn. After that, a timer deactivates it. The speed and timer fields
 * are static, so all instances share them.
 */
using UnityEngine;

public class Survivor : MonoBehaviour
{
    private static float survivorSpeed = 0, survivorMovement, speed, randomPosX, randomPosY, deadTime;
	private AudioSource audioSource;
	private int randomBlood;
	private float randomRotation;
	private bool pausedCollider;
	public static bool spawn;

	void Start()
	{
		audioSource = gameObject.GetComponent("AudioSource") as AudioSource;
		// The speed is in pixels per second. On an 800 px wide screen, speed is 80, so the
		// survivor moves at 160 to 240 px/s.
		speed = Screen.width / 10;
        survivorSpeed = Random.Range(speed * 2, speed * 3);
		if (Spawner.randomSurvivorPosX > 1f)
		{
			transform.localScale = new Vector3 (Character.zombieSize, Character.zombieSize, 1f);
		}
		else
		{
			// A negative x scale mirrors the sprite for the left-to-right walk.
			transform.localScale = new Vector3 (-Character.zombieSize, Character.zombieSize, 1f);
		}
	}

	void Update()
	{
		if (Pause.isPaused)
		{
			// Only a collider that the pause switches off is switched on again on resume.
			pausedCollider = pausedCollider || collider.enabled;
			collider.enabled = false;
		}
		else if (pausedCollider)
		{
			collider.enabled = true;
			pausedCollider = false;
		}
		if (spawn)
		{
			gameObject.SetActive (true);
			survivorMovement = survivorSpeed * Time.deltaTime;

			if (Spawner.randomSurvivorPosX > 1f)
			{
				transform.Translate (Vector3.left * survivorMovement);
				// The survivor leaves once its x is more than zombieSize past the opposite edge.
				if (transform.position.x < Screen.width / -2 - Character.zombieSize)
				{
					gameObject.SetActive (false);
					spawn = false;
				}
			}
			else
			{
				transform.Translate (Vector3.right * survivorMovement);
                if (transform.position.x > Screen.width / 2 + Character.zombieSize)
				{
					gameObject.SetActive (false);
					spawn = false;
				}
			}
		}
		else
		{
			deadTime += Time.deltaTime;

			// The 3 to 5 second threshold is re-rolled every frame, so the blood stays for an
			// amount of time within that range.
			if (deadTime > Random.Range(3f, 5f))
			{
				deadTime = 0f;
				gameObject.SetActive(false);
				spawn = false;
			}
		}
		
		if (!PlayerController.gameOver)
		{
			if (Input.GetMouseButtonDown (0) || (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Began)) 
			{
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) 
				{
					if (Camera2D.hit.collider.gameObject == gameObject && !Pause.isPaused) 
					{
						// The collider is turned off so that further taps miss this survivor.
						gameObject.collider.enabled = false;

						randomBlood = Random.Range(0, PlayerController.blood.Length);
						randomRotation = Random.Range (0f, 360f);

						renderer.material.SetTexture ("_MainTex", PlayerController.blood[randomBlood]);
						transform.rotation = Quaternion.Euler(0f, 0f, randomRotation);

						audioSource.PlayOneShot (PlayerController.damaged);

						PlayerController.lives--;
						spawn = false;
					}
				}
			}
		}
	}
}
