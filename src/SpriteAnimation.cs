/*
 * Cycles a SpriteRenderer through tiles at fps frames per second while the renderer is visible and
 * the shared static pause flag is clear. Hiding the renderer rewinds to the first frame; an fps of
 * 0 becomes 30 and a negative fps is made positive.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimation : MonoBehaviour
{
	public float fps;
	private float index;
	private SpriteRenderer spriteRenderer;
	
	public Sprite[] tiles;
	
	public static bool pause;
	
	void Awake()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = tiles[(int)index];

		if(fps == 0)
		{
			fps = 30;
		}
		else if (fps < 0)
		{
			fps *= -1;
		}
	}
	
	void Update()
	{
		if(gameObject.renderer.enabled)
        {
			if(pause != true)
			{
				index += GameTime.deltaTime * fps;
				if (index >= tiles.Length)
				{
					index = 0;
				}
				spriteRenderer.sprite = tiles[(int)index];
			}
		}
		else
		{
			if(index != 0)
			{
				index = 0f;
				spriteRenderer.sprite = tiles[(int)index];
			}
		}
	}
}
