/*
 * Runs the launch splash sequence and loads or writes the sound settings. Awake shows the splash
 * only within the first 10 seconds of the session; otherwise it hides everything and disables the
 * component. On the first run it saves default tutorial, sound and volume preferences. Update
 * fades a full-screen mask at real-time points of 4 and 7.9 seconds. It reveals the first splash,
 * covers it again, shows the second splash and logo with playIntro set, covers that, then fades
 * the mask out and disables the component. After 20 seconds the splash ends wherever the fades
 * are.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	public GameObject splashScreen;
	public GameObject mask;
	public GameObject logo;
	public Texture[] splash;
	AudioSource audioSource;
	public AudioClip sound;
	float alpha = 0f;
	public static bool isShowingSplash;
	public static bool playIntro;
	bool playLogo = false;

	float alpha1 = 1f;
	float alpha2 = 1f;
	float alpha3 = 1f;

	Color color;

	void Awake()
	{
		// Returning to this scene later in the session skips the splash.
		if(Time.realtimeSinceStartup < 10f || Time.time < 10f)
		{
			isShowingSplash = true;
		}
		else
		{
			isShowingSplash = false;
		}

		playIntro = false;
		// Set back to false at every point where the splash ends.
		Application.runInBackground = true;
		
		if(isShowingSplash == true)
		{
			color = new Color(1f, 1f, 1f, 0f);
			mask.renderer.material.color = color;
			splashScreen.renderer.material.renderQueue = Screen.height * 2;
			mask.transform.position = new Vector3(0f, 0f, Camera.main.transform.position.z + 2f);
			splashScreen.renderer.material.SetTexture("_MainTex", splash[0]);
			splashScreen.renderer.material.renderQueue = Screen.height * 3;
			audioSource = gameObject.GetComponent<AudioSource>();
			// The logo is as wide as the screen and half as tall, with its top edge at the top of
			// the screen. On 1080x1920 the scale is 1080x540 and y = 960 - 270 = 690.
			logo.transform.localScale = new Vector3(Screen.width, Screen.width / 2, 1f);
			logo.transform.position = new Vector3(0, Screen.height / 2 - logo.transform.localScale.y / 2f, logo.transform.position.z);
			// Ten queue steps above the splash, so the logo draws on top.
			logo.renderer.material.renderQueue = splashScreen.renderer.material.renderQueue + 10;
			logo.renderer.enabled = false;
			playLogo = false;

			// GET SETTINGS
			Statistics.playedAlready = PowerEngine.PlayerPreferences.GetBool("FirstTime");

			// The "FirstTime" flag decides between restoring the saved sound settings and writing
			// defaults.
			if(Statistics.playedAlready == true)
			{
				Settings.sound = PowerEngine.PlayerPreferences.GetBool("Sound");
				if(Settings.sound == true)
				{
					Settings.volume = PlayerPrefs.GetFloat("Volume");
					AudioListener.volume = Settings.volume;
					audioSource.playOnAwake = true;
					audioSource.PlayOneShot(sound);
					// Marks the sound as played so phase one of Update does not play it again.
					playLogo = true;
				}
			}
			else
			{
				// First run: the defaults are saved so later launches read them.
				Options.tutorial = true;
				PowerEngine.PlayerPreferences.SetBool("Tutorial", Options.tutorial);
				
				Settings.sound = true;
				PowerEngine.PlayerPreferences.SetBool("Sound", Settings.sound);

				Settings.volume = 1f;
				PlayerPrefs.SetFloat("Volume", Settings.volume);
				Settings.lastValue = 1f;
				PlayerPrefs.SetFloat("LastValue", Settings.lastValue);

				AudioListener.volume = Settings.volume;
				audioSource.playOnAwake = true;
			}
		}
		else
		{
			splashScreen.renderer.enabled = false;
			splashScreen.collider.enabled = false;

			mask.renderer.enabled = false;

			Application.runInBackground = false;

			gameObject.GetComponent<SplashScreen>().enabled = false;
		}
	}
	
	void Update()
	{
		if(isShowingSplash == true)
		{
			// Phase one: the mask alpha drops by half the frame time, so it takes 2 seconds to go
			// from 1 to 0; it lasts until then even when the scene starts late.
			if(Time.realtimeSinceStartup < 4f || alpha1 > 0f)
			{
				alpha1 -= GameTime.deltaTime / 2f;
				color = new Color(1f, 1f, 1f, alpha1);
				mask.renderer.material.color = color;

				// Plays the sound once if Awake did not, as on a first run, where sound is set on
				// but no clip was played.
				if(playLogo == false && Settings.sound == true)
				{
					audioSource.PlayOneShot(sound);
					playLogo = true;
				}
			}
			else
			{
				if(alpha1 <= 0f && Time.realtimeSinceStartup > 4f)
				{
					// Phase two: the mask fades back in over 2 seconds, covering the first splash.
					if(alpha < 1f)
					{
						alpha += GameTime.deltaTime / 2f;
						color = new Color(1f, 1f, 1f, alpha);
						mask.renderer.material.color = color;
					}
					else
					{
						// Until 7.9 seconds, the mask alpha2 falls by the full frame time while
						// the second splash and logo are shown. playIntro tells other scripts the
						// intro is running.
						if(Time.realtimeSinceStartup < 7.9f)
						{
							alpha2 -= Time.deltaTime;
							color = new Color(1f, 1f, 1f, alpha2);
							mask.renderer.material.color = color;
							playIntro = true;
							splashScreen.renderer.material.SetTexture("_MainTex", splash[1]);
							logo.renderer.enabled = true;
						}
						else
						{
							// After 7.9 seconds the mask covers everything again over 2 seconds.
							// Once it is opaque, the splash and logo are hidden and alpha3 fades
							// the mask away over 2 more seconds.
							alpha2 += GameTime.deltaTime / 2f;
							color = new Color(1f, 1f, 1f, alpha2);
							mask.renderer.material.color = color;

							if(alpha2 > 1f)
							{
								alpha3 -= GameTime.deltaTime / 2f;
								color = new Color(1f, 1f, 1f, alpha3);
								mask.renderer.material.color = color;
								splashScreen.renderer.enabled = false;
								logo.renderer.enabled = false;
								
								if(alpha3 <= 0f)
								{
									playIntro = false;
									isShowingSplash = false;
									mask.renderer.enabled = false;
									splashScreen.collider.enabled = false;
									logo.renderer.enabled = false;
									
									Application.runInBackground = false;
									
									// Disabling the component stops Update, which ends the
									// sequence.
									gameObject.GetComponent<SplashScreen>().enabled = false;
								}
							}
						}
					}
				}
			}

			// End of 20 seconds skip splash
			if (Time.realtimeSinceStartup > 20f)
			{
				playIntro = false;
				isShowingSplash = false;
				mask.renderer.enabled = false;
				splashScreen.renderer.enabled = false;
				splashScreen.collider.enabled = false;
				logo.renderer.enabled = false;

				Application.runInBackground = false;

				gameObject.GetComponent<SplashScreen>().enabled = false;
			}
		}
	}
}
