/*
 * Manages four full-screen overlay masks that Awake finds by scene path. Awake places them at
 * camera z + 15, scales them to the screen size and hides them. Each frame, the pause mask is
 * shown while Pause.isPaused. When the game is not paused and isHurt is set, the hurt mask is
 * stepped through a fade.
 */
using UnityEngine;

public class Mask : MonoBehaviour
{
	public static GameObject mask, hurt, powerUp_SlowMotion, powerUp_DoublePoints;
	public Material matPause, matHurt, matSlowMotion;
	private Vector3 position, scale;
    public static Color color;
	private static float alpha;
	public static bool isHurt;
	
	private void Awake ()
	{
		mask = GameObject.Find ("GUI/Masks/Mask");
		hurt = GameObject.Find ("GUI/Masks/MaskHurt");
		powerUp_SlowMotion = GameObject.Find ("GUI/Masks/MaskPowerUp_SlowMotion");
		powerUp_DoublePoints = GameObject.Find ("GUI/Masks/MaskPowerUp_DoublePoints");
		
		position = new Vector3 (0f, 0f, Camera.main.transform.position.z + 15f);
		scale = new Vector3 (Screen.width, Screen.height, 1);
		
		mask.transform.position = position;
		hurt.transform.position = position;
		powerUp_SlowMotion.transform.position = position;
		powerUp_DoublePoints.transform.position = position;
		
		mask.transform.localScale = scale;
		hurt.transform.localScale = scale;
		powerUp_SlowMotion.transform.localScale = scale;
		powerUp_DoublePoints.transform.localScale = scale;
		
		mask.renderer.enabled = false;
		hurt.renderer.enabled = false;
		powerUp_SlowMotion.renderer.enabled = false;
		powerUp_DoublePoints.renderer.enabled = false;
	}
	
	private void Update ()
	{
		if (Pause.isPaused) 
		{
			if (!mask.renderer.enabled) 
			{
				mask.renderer.enabled = true;
			}
		} else 
		{
			if (mask.renderer.enabled) 
			{
				mask.renderer.enabled = false;
			}
			
			if (isHurt)
			{
				ShowMaskHurt();
			}
		}
	}
	
	public static void ShowMaskHurt()
	{
		hurt.renderer.enabled = true;
		// Each call reads the material's current alpha, so the fade's progress lives in the
		// material rather than in a timer.
		FadeMaskOpacity (hurt, hurt.renderer.material.color.a, 0, 0.5f);
	}
	
	public static void FadeMaskOpacity (GameObject bar, float from, float to, float seconds)
	{
		alpha = from;
		// With 0.5 s, alpha falls by 2 per second, so it goes from 1 to 0 in about half a second.
		// It is then reset to 1, ready for the next hit.
		alpha -= Time.deltaTime / seconds;
		
		color = new Color (1f, 1f, 1f, alpha);
		bar.renderer.material.color = color;
		
		if (bar.renderer.material.color.a <= to) 
		{
			bar.renderer.enabled = false;
			color = new Color (1f, 1f, 1f, 1f);
			bar.renderer.material.color = color;
			
			isHurt = false;
		}
	}
}
