/*
 * Drives a language drop-down menu. Awake clones the option prefabs beneath the field, hides them,
 * and textures them from Settings.language. Each frame, the static isShowing flag decides whether
 * the field texture is open or closed, where selectedOption sits in depth, and whether the options
 * render and can be hit. On pointer release, a raycast toggles the menu, picks an option or closes
 * it. Picking an option saves the language, starts a coroutine that shows a "translating" overlay
 * for one frame, and then calls LocalUI.SetTextures and raises refresh.
 */
using UnityEngine;
using System.Collections;

public class DropDown : MonoBehaviour 
{
	public GameObject field, selectedOption, updatingAnim, translating;
	public GameObject[] option;
	public Material selectedMaterial;
	public Texture[] defaultTexture, selectedTexture, dropDownField;

	private Vector3 boxPosition;
	private float size;
	private bool loading;

	/// <summary>
	/// These fields are static, so other scripts can read them. After a translation, refresh is set
	/// back to false only by Awake.
	/// </summary>
	public static bool isShowing, refresh;
	
	private void Awake()
	{
		isShowing = false;
		refresh = false;
		// The translating bar is size by size/8. For example, a 1000 px wide screen gives a 900 by
		// 112.5 bar, with the animation at 70% of the bar's height.
		size = Screen.width * 0.9f;

		field.renderer.material.SetTexture ("_MainTex", dropDownField [0]);
		boxPosition = new Vector3(0f, 0f, transform.position.z);

		translating.transform.localScale = new Vector3(size, size / 8f, 1f);
		translating.transform.position = new Vector3 (0f, 0f, 1f);

		updatingAnim.transform.localScale = new Vector3(translating.transform.localScale.y * 0.7f, translating.transform.localScale.y * 0.7f, 1f);
		// The animation sits at the bar's left end, inset by half the bar's height. For example,
		// -450 + 56.25 gives -393.75.
		updatingAnim.transform.position = new Vector3 (size / -2f + translating.transform.localScale.y / 2f, 0f, -2f);

		translating.renderer.enabled = false;
		updatingAnim.renderer.enabled = false;

		for (int i = 0; i < option.Length; i++) 
		{
			// Each option sits one unit lower per index: option 0 at field.y - 1 and option 1 at
			// field.y - 2.
			boxPosition = new Vector3 (4f, field.transform.position.y - (1 * i + 1), -3f);	
			// Each array slot is replaced by its scene clone. From then on, every later access,
			// including the raycast comparison, refers to the instances rather than the prefabs.
			option [i] = Instantiate (option [i], boxPosition, option[i].transform.rotation) as GameObject;
			option [i].transform.localScale = new Vector3 (8f, 1f, 1f);
			option [i].gameObject.name = "Option " + (i + 1);
			option [i].transform.parent = transform;
			option [i].renderer.enabled = false;
		}
		
		selectedOption.transform.position = new Vector3 (field.transform.position.x, field.transform.position.y,
		                                                  field.transform.position.z + 1f);
		selectedOption.renderer.material = selectedMaterial;
		
		// Localisation.Awake and LocalUI.Awake run here, before Settings.language and
		// LocalUI.translating are read below.
		Localisation.Awake ();
		
		// Only these two languages set textures. Any other value leaves the option textures as
		// they are.
		if (Settings.language == Localisation.Language.english) 
		{
			selectedMaterial.SetTexture ("_MainTex", defaultTexture [0]);
			option [0].renderer.material.SetTexture ("_MainTex", selectedTexture [0]);
			option [1].renderer.material.SetTexture ("_MainTex", defaultTexture [1]);
		}
		else if (Settings.language == Localisation.Language.portugueseBR) 
		{
			selectedMaterial.SetTexture ("_MainTex", defaultTexture [1]);
			option [0].renderer.material.SetTexture ("_MainTex", defaultTexture [0]);
			option [1].renderer.material.SetTexture ("_MainTex", selectedTexture [1]);
		}
		
		LocalUI.Awake ();
		translating.renderer.material.SetTexture ("_MainTex", LocalUI.translating);
	}

	private void Update()
	{
		if (isShowing) 
		{
			if (field.renderer.material.mainTexture != dropDownField [1]) 
			{
				field.renderer.material.SetTexture ("_MainTex", dropDownField [1]);
			}
			
			// While the list shows, selectedOption is placed one unit past this object's z, and
			// while it is hidden, one unit before it. The comparison keeps the position from being
			// rewritten every frame.
			if (selectedOption.transform.position.z <= transform.position.z) 
			{
				selectedOption.transform.position = new Vector3 (selectedOption.transform.position.x, selectedOption.transform.position.y,
				                                                 transform.position.z + 1f);
			}
			
			// Colliders are on only while the list shows, so hidden options cannot be hit by the
			// raycast.
			for (int i = 0; i < option.Length; i++) 
			{			
				if (!option [i].renderer.enabled) 
				{
					option [i].renderer.enabled = true;
				}
				
				if (!option [i].gameObject.collider.enabled) 
				{
					option [i].gameObject.collider.enabled = true;
				}
			}
		} 
		else 
		{
			if (field.renderer.material.mainTexture != dropDownField [0]) 
			{
				field.renderer.material.SetTexture ("_MainTex", dropDownField [0]);
			}
			
			if (selectedOption.transform.position.z >= transform.position.z)
			{
				selectedOption.transform.position = new Vector3 (selectedOption.transform.position.x, selectedOption.transform.position.y,
				                                                 transform.position.z - 1f);
			}
			
			for (int i = 0; i < option.Length; i++) 
			{			
				if (option [i].renderer.enabled) 
				{
					option [i].renderer.enabled = false;
				}
				
				if (option [i].gameObject.collider.enabled) 
				{
					option [i].gameObject.collider.enabled = false;
				}
			}
		}
		
		// A release that hits nothing leaves isShowing unchanged. A hit on any other object closes
		// the list.
		if (Input.GetMouseButtonUp (0) || (Input.touchCount >= 1 && Input.GetTouch (0).phase == TouchPhase.Ended)) 
		{
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out Camera2D.hit)) 
			{
				if (Camera2D.hit.collider.gameObject.CompareTag ("DropDown_Menu"))
				{
					isShowing = !isShowing;
				}
				else if (Camera2D.hit.collider.gameObject.CompareTag ("DropDown_Option"))
				{
					// The hit option gets its selected texture and every other option gets its
					// default texture, so exactly one option looks selected after a pick.
					for (int i = 0; i < option.Length; i ++) 
					{
						if (Camera2D.hit.collider.gameObject == option [i]) 
						{
							selectedMaterial.SetTexture ("_MainTex", defaultTexture[i]);
							option [i].renderer.material.SetTexture ("_MainTex", selectedTexture[i]);
							selectedOption.renderer.material.SetTexture ("_MainTex", defaultTexture[i]);

							SelectOption (i);
						} 
						else 
						{
							option [i].renderer.material.SetTexture ("_MainTex", defaultTexture[i]);
						}
					}

					isShowing = false;
				} 
				else 
				{
					isShowing = false;
				}
			}
		}

		if (loading) 
		{
			if (!translating.renderer.enabled) 
			{
				translating.renderer.enabled = true;
			}
			if (!updatingAnim.renderer.enabled) 
			{
				updatingAnim.renderer.enabled = true;
			}
		} 
		else 
		{
			if (translating.renderer.enabled) 
			{
				translating.renderer.enabled = false;
			}
			if (updatingAnim.renderer.enabled) 
			{
				updatingAnim.renderer.enabled = false;
			}
		}
	}
	
	private void SelectOption(int selectedOption)
	{
		// The option index is used directly as the language value, so the options must be listed
		// in the enum's order.
		Settings.language = (Localisation.Language) selectedOption;
		PlayerPrefs.SetInt("Language", selectedOption);

		Localisation.folder = Localisation.SelectFolder ();
		translating.renderer.material.SetTexture ("_MainTex", LocalUI.translating);

		StartCoroutine (Translate ());
	}

	private IEnumerator Translate ()
	{
		loading = true;

		// StartCoroutine runs up to this yield inside Update, before the loading check further
		// down that Update. The overlay therefore shows this frame, and SetTextures runs in the
		// next one.
		yield return null;

		LocalUI.SetTextures (Settings.language, true);

		loading = false;

		refresh = true;
	}

	private void ScrollMenu()
	{
	}
}
