/*
 * Runs a press-and-hold bomb. Holding the pointer over any collider for at least one second shows
 * a radius disc that follows the hit point and shrinks each frame. When the disc's size drops
 * below zero, the disc hides and Explode runs once, killing every "Enemy"-tagged object inside the
 * full starting radius. Releasing the pointer resets the size, the explode flag and the scale,
 * which re-arms the next charge.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	public Material bombRadius;
	private float defaultSize, loadTime, bombTime, size, clickTime;
	private Vector3 bombPosition;
	private bool explode;

	void Awake()
	{
		// The starting scale is 80% of the screen width, and half of it is the kill radius. For
		// example, a 1000 px wide screen gives a disc of 800 and a radius of 400.
		defaultSize = Screen.width * 0.8f;
		size = defaultSize;

		gameObject.renderer.enabled = false;
		gameObject.transform.localScale = new Vector3 (defaultSize, defaultSize, 1f);
		gameObject.transform.position = new Vector3 (0f, 0f, transform.position.z);

		if (gameObject.renderer.material != bombRadius) 
		{
			gameObject.renderer.material = bombRadius;
		}

		explode = false;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0) || (Input.touchCount >= 1 && Input.GetTouch (0).phase == TouchPhase.Began)) 
		{
			clickTime = Time.time;
		}

		if (Input.GetMouseButtonUp (0) || (Input.touchCount >= 1 && Input.GetTouch (0).phase == TouchPhase.Ended)) 
		{
			clickTime = 0f;
			
			if (gameObject.renderer.enabled) 
			{
				gameObject.renderer.enabled = false;
			}
			
			size = defaultSize;
			explode = false;
			gameObject.transform.localScale = new Vector3(size, size, 1f);
		}

		if (Input.GetMouseButton (0) || (Input.touchCount >= 1 && Input.GetTouch (0).phase == TouchPhase.Moved)) 
		{
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) 
			{
				// Charging starts only once the press has lasted one second since clickTime was
				// recorded.
				if (Time.time - clickTime >= 1f) 
				{
					if (size >= 0) 
					{
						if (!gameObject.renderer.enabled) 
						{
							gameObject.renderer.enabled = true;
						}
						
						// The size shrinks by one screen width per second, so a disc starting at
						// 0.8 width passes zero after about 0.8 s.
						size -= Time.deltaTime * Screen.width;
						gameObject.transform.localScale = new Vector3 (size, size, 1f);
						gameObject.transform.position = new Vector3 (Camera2D.hit.point.x, Camera2D.hit.point.y, 
						                                             transform.position.z);
					} 
					else 
					{
						if (gameObject.renderer.enabled) 
						{
							gameObject.renderer.enabled = false;
						}
						
						// Size is not reset until release, so after it passes zero this branch
						// runs every frame while the hold lasts; explode lets it fire once a charge.
						if (!explode) 
						{
							explode = true;
							Explode ();
						}
					}
				}
			}
		}
	}

	private void Explode()
	{
		// Every enemy whose centre lies within the full radius of the bomb's position dies.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			Vector3 distance = enemy.transform.position - transform.position;

			// The check compares the squared x/y distance with the squared radius, which ignores z
			// and avoids a square root.
			if (distance.x * distance.x + distance.y * distance.y <= (defaultSize / 2f) * (defaultSize / 2f))
			{
				enemy.GetComponent<EnemyMovement>().Kill();
			}
		}
	}

	private void SetExplosion()
	{
	}
}
