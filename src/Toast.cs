/*
 * Shows a single toast that fades in, holds, and fades out, driven by the static show flag. Awake
 * sizes, places and hides it. While show is set, Update calls Show every frame. Show raises alpha
 * until it reaches 1, counts the hold time, then lowers alpha. Below 0, it resets its state and
 * clears show.
 */
using UnityEngine;

public class Toast : MonoBehaviour 
{
	static public GameObject toast = null;
	private static Color color;
	private static float alpha, timeToShow;

	public static bool show;
	private static bool isShowing;

	private void Awake()
	{
		toast = this.gameObject;

		// alpha briefly holds the width, 0.8 of the screen, before being reset to 0. On an 800 px
		// wide screen the toast is 640 by 320, with its centre at y = H/2 - 320.
		alpha = Screen.width * 0.8f;
		toast.transform.localScale = new Vector3 (alpha, alpha / 2, 1);
		toast.transform.position = new Vector3 (0f, Screen.height / 2 - toast.transform.localScale.y, 
		                                        Camera.main.transform.position.z + 2f);
		
		alpha = 0f;
		color = new Color (1f, 1f, 1f, alpha);
		toast.renderer.material.color = color;
		toast.renderer.enabled = false;
	}
	
	private void Update()
	{
        if (show)
        {
            Show(toast, 3f, 0.3f);
        }
	}
	
	/// <summary>
	/// Show the specified content for seconds.
	/// </summary>
	/// <param name="content">Content.</param>
	/// <param name="seconds">Seconds.</param>
	/// <param name="fadeTime">Fade time.</param>
	public static void Show(GameObject content, float seconds, float fadeTime)
	{
		if (!isShowing) 
		{
			content.renderer.enabled = true;
			if (alpha < 1f) 
			{
				// With a fadeTime of 0.3, the fade-in takes about 0.3 s.
				alpha += Time.deltaTime / fadeTime;
				color = new Color (1f, 1f, 1f, alpha);
				content.renderer.material.color = color;
			} 
			else 
			{
				alpha = 1f;
				isShowing = true;
			}
		} 
		else 
		{
			// Hold time counts only after the toast is fully visible. With 3 s, the fade-out
			// starts about 3 s later.
			timeToShow += Time.deltaTime;
			if (timeToShow > seconds) 
			{
				alpha -= Time.deltaTime / fadeTime;
				color = new Color (1f, 1f, 1f, alpha);
				content.renderer.material.color = color;
				
				if (alpha < 0f) 
				{
					timeToShow = 0f;
					alpha = 0f;
					content.renderer.enabled = false;
					isShowing = false;
                    show = false;
				}
			}
		}
	}
}
