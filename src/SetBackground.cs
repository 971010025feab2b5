using UnityEngine;

public class SetBackground : MonoBehaviour 
{
	// Used to create the array for the specific level background.
	private GameObject[] backgroundMesh;
	
	// Gets the amount of meshes for the level, for applying the
	// specific material and shader.
	public static GameObject[] backgrounds;

	// Position used to place each background at its depth.
	private Vector3 bgPosition;

	private void Awake()
	{
		// Loads the background map specific for the level.
		
		switch(LevelSelection.currentScene)
		{
			// Training and First level.
			
			case 0: case 1:
				backgroundMesh = new GameObject[1];
				backgroundMesh[0] = Resources.Load("[Levels]/lvl_Cemetery") as GameObject;
				break;
				
			case 2:
				backgroundMesh = new GameObject[1];
				backgroundMesh[0] = Resources.Load("[Levels]/lvl_Street") as GameObject;
				break;
			
			case 3:
				backgroundMesh = new GameObject[1];
				backgroundMesh[0] = Resources.Load("[Levels]/lvl_Mansion") as GameObject;
				break;
			
			case 4:
				backgroundMesh = new GameObject[2];
				backgroundMesh[0] = Resources.Load("[Levels]/lvl_Docks") as GameObject;
				backgroundMesh[1] = Resources.Load("[Levels]/Water") as GameObject;
				break;

			case 5:
				backgroundMesh = new GameObject[1];
				backgroundMesh[0] = Resources.Load("[Levels]/lvl_Desert") as GameObject;
				break;
			
			// Default.
			
			default:
				// Unknown scene indexes load no scenery and leave backgrounds as it was.
				backgroundMesh = null;
				break;
		}
		
		// Instantiate the background scenery.
		
		if(backgroundMesh != null)
		{
			for(int i = 0; i < backgroundMesh.Length; i++)
			{
				// Keeps the pivot on "X" and "Y" and places it at the background depth.
				
				bgPosition = new Vector3(backgroundMesh[i].transform.position.x,
				                         backgroundMesh[i].transform.position.y,
				                         234.0f);

				// Instantiate the background.
				
				backgroundMesh[i] = Instantiate(backgroundMesh[i], bgPosition, transform.rotation) as GameObject;

				// Order the renderer, which is far away from the camera, to be drawn before the other.

				backgroundMesh[i].renderer.material.renderQueue = Screen.height - (i + 1);
			}

			// This collects every object tagged Background in the scene, not only the ones created
			// here.
			backgrounds = GameObject.FindGameObjectsWithTag("Background");
		}
	}
}
