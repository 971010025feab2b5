/*
 * Shows the tutorial as a series of localized pages with a Next button, setting timeScale to 0
 * while it runs. Awake always shows it on the first run, and otherwise reads the saved "Tutorial"
 * preference. Start sizes the page and button from the screen width, or hides both and disables
 * the component. Update changes the button texture on press and turns the page on release. At page
 * index 5 it hides the button, waits two seconds, fades the page out, saves the tutorial as done
 * and sets endTutorial.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public GameObject tutorial;
	public GameObject nextBtn;
	
	public Texture[] nextTex;
	
	Color color;
	
	float alpha = 1f;
	float size;
	float alphaTime;
	
	int index;
	
	public static bool endTutorial;

	void Awake()
	{
		Statistics.playedAlready = PowerEngine.PlayerPreferences.GetBool("FirstTime");

		if(Statistics.playedAlready == false)
		{
			Options.tutorial = true;
		}
		else
		{
			Options.tutorial = PowerEngine.PlayerPreferences.GetBool("Tutorial");
		}
	}

	void Start()
	{
		if(Options.tutorial == true)
		{
			Time.timeScale = 0f;

			Settings.language = (Localisation.Language)PlayerPrefs.GetInt("Language");

			// LocalUI.tutorial is read right after this, so the pages must be loaded first, in the
			// chosen language.
			LocalUI.Awake();

			tutorial.renderer.material.SetTexture("_MainTex", LocalUI.tutorial[index]);
			// The page is 90% of the screen width; on a 1080-wide screen it is 972. The button
			// then uses half of that, 486 wide by 243 tall, at x 243 and y -486.
			size = Screen.width * 0.9f;
			tutorial.transform.localScale = new Vector3(size, size, 1f);
			tutorial.transform.position = new Vector3(0f, 0f, Camera.main.transform.position.z + 10f);
			tutorial.renderer.enabled = true;
			
			size = size / 2f;
			nextBtn.transform.localScale = new Vector3(size, size / 2f, 1f);
			nextBtn.transform.position = new Vector3(size / 2f, -size, Camera.main.transform.position.z + 5f);
			nextBtn.renderer.enabled = true;
			
			color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			tutorial.renderer.enabled = false;
			nextBtn.renderer.enabled = false;
			
			gameObject.GetComponent<Tutorial>().enabled = false;
		}
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
			{
				if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
				{
					switch(Camera2D.hit.collider.gameObject.name)
					{
						case "Btn_Next":
							nextBtn.renderer.material.SetTexture("_MainTex", nextTex[1]);
							break;
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
			{
				if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
				{
					switch(Camera2D.hit.collider.gameObject.name)
					{
						case "Btn_Next":
							if(index < LocalUI.tutorial.Length - 1)
							{
								index++;
								tutorial.renderer.material.SetTexture("_MainTex", LocalUI.tutorial[index]);
								nextBtn.transform.position = new Vector3(size / 2f, -size, Camera.main.transform.position.z + 5f);
							}
							break;
					}
				}
			}
			
			nextBtn.renderer.material.SetTexture("_MainTex", nextTex[0]);
		}
		
		// The fade starts once the sixth page, index 5, is showing.
		if(index == 5)
		{
			if(nextBtn.renderer.enabled == true)
			{
				nextBtn.renderer.enabled = false;
			}
			
			if(nextBtn.collider.enabled == true)
			{
				nextBtn.collider.enabled = false;
			}
			
			if(alphaTime <= 2f)
			{
				alphaTime += GameTime.deltaTime;
			}
			else
			{
				tutorial.renderer.material.color = color;
				// Alpha falls by one per GameTime second, so the fade takes about a second after
				// the two-second wait.
				alpha -= GameTime.deltaTime;
				
				color = new Color(1f, 1f, 1f, alpha);
				
				if(alpha <= 0f)
				{
					Options.tutorial = false;
					PowerEngine.PlayerPreferences.SetBool("Tutorial", Options.tutorial);

					endTutorial = true;
					
					tutorial.renderer.enabled = false;
					
					gameObject.GetComponent<Tutorial>().enabled = false;
				}
			}
		}
	}
}
