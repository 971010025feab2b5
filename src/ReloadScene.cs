using UnityEngine;

public class ReloadScene : MonoBehaviour 
{
	/// <summary>
	/// Static state carries over between scene loads, so a new run has to be reset here before
	/// Gameplay loads.
	/// </summary>
	private void Awake()
	{
		PlayerController.playerScore = 0;
		PlayerController.lives = 3;
		PlayerController.newRecord = false;
		PlayerController.gameOver = false;
		Pause.isPaused = false;
		Pause.exiting = false;
		PlayerController.survivorsKilled = 0;
		Level.level = 1;
	}
	
	// Levels selection menu also has Start so I can reuse this script for reloading levels.
	
	private void Start()
	{
		Application.LoadLevel("Gameplay");
	}
}
