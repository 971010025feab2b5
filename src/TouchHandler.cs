/*
 * Watches the first mouse button or touch each frame and publishes short, long and double click
 * flags as statics. A press within 0.5 seconds of the previous press sets doubleClick. A release
 * within 0.3 seconds of the press sets shortClick for that frame only. Holding longer than 0.3
 * seconds sets longClick until release, and release clears doubleClick.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour
{	
	public static RaycastHit hit;
	float clickTime = 0.0f;
	private float longClickTime = 0.3f;
	private float doubleClickTime = 0.5f;
	public static bool longClick = false;
	public static bool shortClick = false;
	public static bool doubleClick = false;
	bool click = false;

	void Update()
	{
		ClickHandler();
	}

	void ClickHandler()
	{
		// --- UPDATE ---
		if (Input.GetMouseButtonDown(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// DOUBLE CLICK MECHANIC
			if (Time.time - clickTime < doubleClickTime)
			{
				doubleClick = true;
			}
			
			// SAVE CURRENT TIME
			clickTime = Time.time;
			click = true;	
		}
		
		// --- END ---
		if (Input.GetMouseButtonUp(0) || Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			click = false;
			doubleClick = false;
			
			// DETECT IF USER RELEASED SCREEN/BUTTON IN LESS THEN SHORT CLICK TIME
			if (Time.time - clickTime < longClickTime)
			{
				shortClick = true;
			}
			
		}
		else
		{
			shortClick = false;
		}
		
		// DETECT LONG CLICK
		if (click && Time.time - clickTime > longClickTime)
		{
			longClick = true;
		}
		else
		{
			longClick = false;
		}
		
	}

	void OnShortClick()
	{

	}
	
	void OnLongClick()
	{

	}

	static void OnTouchBegan()
	{

	}

	static void OnTouchMoved()
	{

	}

	static void OnTouchStationary()
	{

	}

	static void OnTouchEnded()
	{

	}

	static void OnTouchCanceled()
	{

	}
}
