/*
 * Loads the zombie textures into static arrays that all enemies share, and sets the zombie size
 * from the screen width. Each array holds two textures. Index 0 is drawn during play and index 1
 * is the "_Won" texture, which EnemyMovement picks once the game is over. EnemyMovement.Awake
 * calls this method for every enemy. The null checks mean each pair loads only on the first call,
 * while the size is recomputed on every call.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
	public static float zombieSize;
	
	public static Texture[] zombieDefault;
	public static Texture[] zombieFat;
	public static Texture[] zombieRunner;
	
	/// <summary>
	/// Armored variants. EnemyMovement switches to the plain array of the same kind once an armored
	/// enemy drops to half its hit points.
	/// </summary>
	public static Texture[] zombieDefault_Armored;
	public static Texture[] zombieFat_Armored;
	public static Texture[] zombieRunner_Armored;
	
	public static void Awake()
	{
		// EnemyMovement uses this as the scale for every zombie; on a 1080-pixel-wide screen it is
		// 180.
		zombieSize = Screen.width / 6f;
		
		if(zombieDefault == null)
		{
			zombieDefault = new Texture[2];
			zombieDefault[0] = Resources.Load("[Textures]/[Characters]/char_zombieDefault") as Texture;
			zombieDefault[1] = Resources.Load("[Textures]/[Characters]/char_zombieDefault_Won") as Texture;
		}
		
		if(zombieFat == null)
		{
			zombieFat = new Texture[2];
			zombieFat[0] = Resources.Load("[Textures]/[Characters]/char_zombieFat") as Texture;
			zombieFat[1] = Resources.Load("[Textures]/[Characters]/char_zombieFat_Won") as Texture;
		}
		
		if(zombieRunner == null)
		{
			zombieRunner = new Texture[2];
			zombieRunner[0] = Resources.Load("[Textures]/[Characters]/char_zombieRunner") as Texture;
			zombieRunner[1] = Resources.Load("[Textures]/[Characters]/char_zombieRunner_Won") as Texture;
		}
		
		if(zombieDefault_Armored == null)
		{
			zombieDefault_Armored = new Texture[2];
			zombieDefault_Armored[0] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredDefault") as Texture;
			zombieDefault_Armored[1] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredDefault_Won") as Texture;
		}
		
		if(zombieFat_Armored == null)
		{
			zombieFat_Armored = new Texture[2];
			zombieFat_Armored[0] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredFat") as Texture;
			zombieFat_Armored[1] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredFat_Won") as Texture;
		}
		
		if(zombieRunner_Armored == null)
		{
			zombieRunner_Armored = new Texture[2];
			zombieRunner_Armored[0] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredRunner") as Texture;
			zombieRunner_Armored[1] = Resources.Load("[Textures]/[Characters]/char_zombieArmoredRunner_Won") as Texture;
		}
	}
}
