using UnityEngine;
using PowerEngine;

/// <summary>
/// Shows the credits in front of the options screen while isShowing is raised; a later tap closes
/// them and saves that they were read.
/// </summary>
public class Credits : MonoBehaviour
{
	public static bool isShowing;
	private bool pressed;

	private void Awake()
	{
		isShowing = false;
		transform.localScale = new Vector3(Screen.width, Screen.height, 1f);
		transform.position = new Vector3(0f, 0f, Camera.main.transform.position.z + 1f);
		renderer.enabled = false;
		collider.enabled = false;
	}

	private void Update()
	{
		if (isShowing && !renderer.enabled)
		{
			renderer.material.SetTexture("_MainTex", LocalUI.credits);
			renderer.enabled = true;
			collider.enabled = true;
			pressed = false;
		}
		else if (renderer.enabled)
		{
			// Only a press made while the credits show counts, so the tap that opened them does
			// not close them.
			if (Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				pressed = true;
			}
			else if (pressed && (Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)))
			{
				renderer.enabled = false;
				isShowing = false;
				Options.creditsRead = true;
				PlayerPreferences.SetBool("CreditsRead", Options.creditsRead);
			}
		}
		else if (collider.enabled)
		{
			// The collider outlasts the closing tap by one frame, so that tap reaches nothing behind.
			collider.enabled = false;
		}
	}
}
