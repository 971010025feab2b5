/*
 * Toggles a checkbox when a press raycast hits this object's own collider. It also keeps the
 * material texture in step with isChecked every frame. The GameObject's name selects which boolean
 * preference stores the new state.
 */
using UnityEngine;
using System.Collections.Generic;
using PowerEngine;

public class CheckBox : MonoBehaviour
{
	public bool isChecked;
	public Texture txtChecked, txtUnchecked;

	private float size;

	private static Dictionary<string, int> bs;
		
	private void Awake()
	{
	}
	
	void Update()
	{
		// The texture is re-synced every frame, so a change to isChecked made elsewhere also
		// shows.
		if(isChecked)
		{
			if(gameObject.renderer.material.mainTexture != txtChecked)
			{
				gameObject.renderer.material.SetTexture("_MainTex", txtChecked);
			}
		}
		else if(gameObject.renderer.material.mainTexture != txtUnchecked)
		{
			gameObject.renderer.material.SetTexture("_MainTex", txtUnchecked);
		}

		if (Input.GetMouseButtonDown (0) || (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Began)) 
		{
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) 
			{
				// Only a hit on this box's own collider toggles it.
				if (Camera2D.hit.collider.gameObject.CompareTag("CheckBox") && Camera2D.hit.collider.gameObject == gameObject)
				{
					isChecked = !isChecked;

					// A box with any other name flips only visually and saves nothing.
					switch(Camera2D.hit.collider.gameObject.name)
					{
						case "CheckBox_Sound":
							PlayerPreferences.SetBool("Sound", isChecked);
						break;
						case "CheckBox_Tutorial":
							PlayerPreferences.SetBool("Tutorial", isChecked);
						break;
						default: break;
					}
				}
			}
		}
	}
}
