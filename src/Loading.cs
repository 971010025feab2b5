using UnityEngine;
using PowerEngine;

/*
This script keeps the loading GameObjects alive across all scenes, including
re-sizing the GameObject accordingly to be used on all screen-sizes.
*/

public class Loading : MonoBehaviour 
{
    #region Variables
  //-------------------
    public GameObject loading;
    public GameObject loadingAnim;
    public static float loadingSizeX;
    public static float loadingSizeY;
    float loadingPosition;    
  //-------------------
	#endregion

	#region Awake
  //-------------------
    /*
    This function gets the sizes and positions of the loading GameObject.
    */
    
    //Sets the loading attributes
    void Awake()
    {
        //The following lines set the loading screen's size and position
        //according to the size of the screen.
        loadingSizeX = Screen.width/4;
        loadingSizeY = Screen.height/2;
        // The indicator's bottom edge lines up with the bottom of the screen: -height/2 plus half
        // its width-based size; on 1080x1920 that is -960 + 135 = -825.
        loadingPosition = loadingSizeY * -1 + loadingSizeX/2;
        // The scale uses loadingSizeX on both axes so the indicator stays square.
        gameObject.transform.localScale = new Vector3(loadingSizeX, loadingSizeX, 1);
        gameObject.transform.position = new Vector3(Screen.width/2, loadingPosition, 
                                        gameObject.transform.position.z);

        LocalUI.Awake();
    }
    //-------------------
	#endregion
	
	#region Start
  //-------------------
    /*
    This function sets the loading texture and uses the 'DontDestroyOnLoad' function so
    that this GameObject, the loading GameObject and, if assigned, the loadingAnim
    GameObject are kept when a new scene is loaded.
    */
    //Awakens the materials of the loading
    void Start()
    {
        if (loading.renderer.material.mainTexture != LocalUI.loading)
        {
            loading.renderer.material.SetTexture("_MainTex", LocalUI.loading);
        }

        // Keeping this object, the loading object and the optional animation alive across scenes
        // means the indicator stays on screen during the scene change.
        DontDestroyOnLoad(gameObject);

        DontDestroyOnLoad(loading);
        
        if (loadingAnim != null)
        {
            DontDestroyOnLoad(loadingAnim);
        }
    }
    //-------------------
	#endregion
	
	#region Update
  //-------------------
    /*
    This function checks if there is an Ad being shown, and moves the loading
    GameObject up by the ad's height accordingly.
    */
    //Checks if ads are showing
    void Update()
    {
        if (AdMob.isShowingAd)
        {
            // The exact match with the starting y makes the ad offset apply only once, because
            // after moving the y no longer matches.
            if (gameObject.transform.position.y == loadingPosition)
            {                
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, 
                                     loadingPosition + AdMob.adHeight, 
                                     gameObject.transform.position.z);
            }
        }
    }
    #endregion
}
