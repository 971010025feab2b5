/*
 * Animates a dropped coin. It loops 12 frames of a sprite sheet by texture offset and hops up and
 * back down to its start height. Once it lands, it blinks from 3 to 5 seconds and then hides,
 * disabling its collider. Awake starts the hop; once the renderer is hidden, only the drop timer
 * section can still run.
 */
using UnityEngine;

public class SpriteAnimation2D : MonoBehaviour
{
	Vector2[] tile;
	
	float index;
	float coinTime;
	float timeIndex;
	float jumpTime;
	
	bool drop;

	#region Jump Animation
	float position;
	float jumpPosition;
	float jumpAcceleration;
	bool jump;
	#endregion
	
	void Awake()
	{
		#region Init Tiles
		// Offsets step by a quarter across, then down. With a texture scale of 0.25, each selects
		// one cell of a 4-by-4 sheet, and together they use three of its rows.
		tile = new Vector2[12];
		
		tile[0] = new Vector2(0.00f, -0.25f);
		tile[1] = new Vector2(0.25f, -0.25f);
		tile[2] = new Vector2(0.50f, -0.25f);
		tile[3] = new Vector2(0.75f, -0.25f);
		tile[4] = new Vector2(0.00f, -0.50f);
		tile[5] = new Vector2(0.25f, -0.50f);
		tile[6] = new Vector2(0.50f, -0.50f);
		tile[7] = new Vector2(0.75f, -0.50f);
		tile[8] = new Vector2(0.00f, -0.75f);
		tile[9] = new Vector2(0.25f, -0.75f);
		tile[10] = new Vector2(0.50f, -0.75f);
		tile[11] = new Vector2(0.75f, -0.75f);
		#endregion

		#region Init Variables
		gameObject.renderer.enabled = true;
		gameObject.collider.enabled = true;
		
		index = 0f;
		coinTime = 0f;
		
		jump = true;
		drop = false;

		jumpPosition = position = transform.position.y;
		#endregion
	}
	
	void Update()
	{
		#region Tile Animation
		if (gameObject.renderer.enabled == true)
		{
			// 12 frames per second, so the loop repeats each second.
			index += Time.deltaTime * 12f;
			if(index >= tile.Length)
			{
				index = 0;
			}
			renderer.material.mainTextureScale = new Vector2(0.25f, 0.25f);
			renderer.material.SetTextureOffset ("_MainTex", tile[(int)index]);
			#endregion

			#region Jump Animation
			if (jump == true)
			{
				// The hop height is Screen.height / 32 in integer division, so 60 on a 1920-high
				// screen. At half the screen height per second the rise takes about 0.06 seconds.
				if(jumpPosition < position + Screen.height / 32)
				{
					jumpPosition += Time.deltaTime * (Screen.height / 2);
					transform.position = new Vector3(transform.position.x, jumpPosition, transform.position.z);
				}
				else
				{
					jump = false;
				}
			}
			else
			{
				if(jumpPosition > position)
				{
					jumpPosition -= Time.deltaTime * (Screen.height / 2);
					transform.position = new Vector3(transform.position.x, jumpPosition, transform.position.z);
				}
				else
				{
					transform.position = new Vector3(transform.position.x, position, transform.position.z);
					// Set on every landed frame, which starts and keeps running the drop timer.
					drop = true;
				}
			}
		}
		#endregion

		#region Drop Animation
		// If the jump animation has finished
		if (drop == true)
		{
			// Increment time
			coinTime += Time.deltaTime;
			
			// After 3 seconds start blink effect
			if(coinTime > 3f)
			{
				// Blink for 2 seconds, then hide
				if(coinTime < 5f)
				{
					// timeIndex starts at 0, so the first toggle comes at 3 seconds, then every
					// 0.2 seconds: 10 toggles in the 2-second window.
					if (coinTime > timeIndex)
					{
						gameObject.renderer.enabled = !gameObject.renderer.enabled;
						timeIndex = coinTime + 0.2f;
					}
				}
				else
				{
					// With the renderer hidden, the tile and hop sections stop running too.
					gameObject.renderer.enabled = false;
					gameObject.collider.enabled = false;
					
					coinTime = 0f;
					drop = false;
				}
			}
		}
		#endregion
	}
}
