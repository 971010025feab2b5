/*
 * Spawns enemy waves and survivors. Start loads the prefabs from Resources, gives them an opaque
 * white colour and puts the enemies on a transparent shader. Update starts a wave when the
 * player's score equals a milestone and the spawn flag is set, and it re-arms the flag at any
 * other score. Every multiple of 50 above zero, while the game runs and no survivor is active, a
 * survivor coroutine starts. Level.level rises only after a wave has finished spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public static GameObject enemyDefault, enemyRunner, enemyFat, enemyArmoredDefault, enemyArmoredRunner, enemyArmoredFat, survivor;
	public static GameObject[] enemy, survivors;
	public Material matSurvivor;
    public static AudioSource audioSource;
    private Color color = new Color(1f, 1f, 1f, 1f);
	private bool spawn = true;
	private int randomSurvivor;
	private static float randomPosX, randomPosY;
	public static float randomSurvivorPosX;
	
	private void Awake()
	{
		// Start fills the six slots in this order: Default, Runner, Fat, ArmoredDefault,
		// ArmoredRunner, ArmoredFat. Spawn's specialEnemy index refers to these slots.
		enemy = new GameObject[6];
		survivors = new GameObject[1];
	}

	void Start()
	{
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.clip = PlayerController.damaged;

		/*-Survivors----------*/
		survivor = (GameObject) Resources.Load("[Characters]/Survivor01");
		survivor.renderer.material = matSurvivor;
		survivor.renderer.material.color = color;
		survivors[0] = survivor;

		/*-Enemies------------*/
		enemyDefault = (GameObject) Resources.Load("[Characters]/EnemyDefault");
		enemyDefault.renderer.material.shader = Shader.Find("Transparent/Diffuse");
        enemyDefault.renderer.material.color = color;
		enemy[0] = enemyDefault;
		
		enemyRunner = (GameObject) Resources.Load("[Characters]/EnemyRunner");
		enemyRunner.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		enemyRunner.renderer.material.color = color;
		enemy[1] = enemyRunner;

		enemyFat = (GameObject) Resources.Load("[Characters]/EnemyFat");
		enemyFat.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		enemyFat.renderer.material.color = color;
		enemy[2] = enemyFat;
		
		enemyArmoredDefault = (GameObject) Resources.Load("[Characters]/EnemyArmoredDefault");
		enemyArmoredDefault.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		enemyArmoredDefault.renderer.material.color = color;
		enemy[3] = enemyArmoredDefault;
		
		enemyArmoredRunner = (GameObject) Resources.Load("[Characters]/EnemyArmoredRunner");
		enemyArmoredRunner.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		enemyArmoredRunner.renderer.material.color = color;
		enemy[4] = enemyArmoredRunner;
		
		enemyArmoredFat = (GameObject) Resources.Load("[Characters]/EnemyArmoredFat");
		enemyArmoredFat.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		enemyArmoredFat.renderer.material.color = color;
		enemy[5] = enemyArmoredFat;
	}

	void Update()
	{
		// Spawn clears spawn before its first yield, so a score that stays at a milestone starts
		// only one wave. For example, score 10 starts a wave, and score 11 re-arms the flag for
		// 50.
		switch (PlayerController.playerScore) 
		{
			case 0:
			case 10:
			case 50:
			case 100:
            case 200:
            case 300:
            case 400:
            case 500:
            case 600:
            case 750:
				if (spawn)
				{
					StartCoroutine(Spawn(Level.level));
				}
			break;
			default: spawn = true; break;
		}
		if (!PlayerController.gameOver){
			// SpawnSurvivor sets Survivor.spawn at once. No further survivor starts until Survivor
			// clears it.
			if (PlayerController.playerScore % 50 == 0 && PlayerController.playerScore > 0){
				if (!Survivor.spawn){
					StartCoroutine(SpawnSurvivor());
				}
			}
		}
	}

	public IEnumerator Spawn (int level)
	{
		// The number of default enemies is level + 1, capped at 5. Level 2 gives 3, and level 4
		// and above give 5.
		int enemies = level + 1, specialEnemy = 0;
		bool special = false; //Enable/Disable special enemies

		if (enemies > 5)
		{
			enemies = 5;
		}

		spawn = false; //Stop spawning until wave is defeated

		// Levels 2, 4, 5, 6 and 7 add one Runner, Fat, ArmoredDefault, ArmoredRunner or ArmoredFat
		// respectively. Level 3 and levels above 7 add none.
		switch (level) 
		{
			case 1: specialEnemy = 0; special = false; break;
			case 2: specialEnemy = 1; special = true; break;
			case 4: specialEnemy = 2; special = true; break;
			case 5: specialEnemy = 3; special = true; break;
			case 6: specialEnemy = 4; special = true; break;
			case 7: specialEnemy = 5; special = true; break;
			default: break;
		}

		for (int i = 0; i < enemies; i++)
		{
			// This local shadows the spawn field. The prefab itself is moved and renamed, and a
			// copy is created at the random point with the prefab's rotation.
			GameObject spawn = enemy[0];
			Vector3 random = RandomSpawn ();

			enemy [0].transform.position = random;
			Instantiate (spawn, random, enemy[0].transform.rotation);
			enemy [0].gameObject.name = "EnemyDefault";

			// Each enemy is followed by a 2 to 3 second pause, so a wave of five takes 10 to 15 s.
			yield return new WaitForSeconds (Random.Range (2f, 3f));
		}

		if (level > 1 && special) 
		{
			GameObject spawn = enemy [specialEnemy];
			Vector3 random = RandomSpawn ();

			enemy [specialEnemy].transform.position = random;
			Instantiate (spawn, random, enemy[specialEnemy].transform.rotation);

			switch (specialEnemy) 
			{
				case 1: enemy[specialEnemy].gameObject.name = "EnemyRunner"; break;
				case 2: enemy[specialEnemy].gameObject.name = "EnemyFat"; break;
				case 3: enemy[specialEnemy].gameObject.name = "EnemyArmoredDefault"; break;
				case 4: enemy[specialEnemy].gameObject.name = "EnemyArmoredRunner"; break;
				case 5: enemy[specialEnemy].gameObject.name = "EnemyArmoredFat"; break;
				default: break;
			}
			
			yield return new WaitForSeconds (Random.Range (2f, 3f));
		}

		// Because this runs only after the wave ends, the next wave's size and special enemy use
		// the new level.
		Level.level++;
	}
	
	public IEnumerator SpawnSurvivor ()
	{
		Survivor.spawn = true;

		yield return new WaitForSeconds (Random.Range (3f, 10f));

		// The integer overload excludes the maximum, so with one survivor this index is always 0.
		randomSurvivor = Random.Range(0, survivors.Length);

		GameObject spawn = survivors[randomSurvivor];
		Vector3 random = RandomSurvivorSpawn();
		
		survivors[randomSurvivor].transform.position = random;
		Instantiate(spawn, random, survivors[randomSurvivor].transform.rotation);

		yield return new WaitForSeconds(1f);
	}

	public static Vector3 RandomSpawn()
	{
		// Both bounds are integers, so the integer overload is used. On an 800 by 1280 screen, x
		// lies between -300 and 300 and y lies between 740 and 1280.
		randomPosX = Random.Range (Screen.width / 2 - Screen.width / 8, Screen.width / -2 + Screen.width / 8);
		randomPosY = Random.Range (Screen.height / 2 + Screen.width / 8, Screen.height);
        return new Vector3(randomPosX, randomPosY, Screen.height - 10);
	}

	public static Vector3 RandomSurvivorSpawn()
	{	
		// The value is public so Survivor can read it. Above 1, the survivor starts off the right
		// edge and walks left; otherwise it starts off the left edge and walks right. On an 800 px
		// wide screen, x is 500 or -500.
		randomSurvivorPosX = Random.Range(0f, 2f);
		if (randomSurvivorPosX > 1)
		{
			randomPosX = Screen.width / 2 + Screen.width / 8f;
		}
		else
		{
			randomPosX = Screen.width / -2 - Screen.width / 8f;
		}

        // The float overload applies here. The z of H - 11 is one less than the enemies' H - 10.
        randomPosY = Random.Range (Screen.height / -2 + Screen.width / 8f, Screen.height / 2 - Screen.width / 8f * 2f);
        return new Vector3 (randomPosX, randomPosY, Screen.height - 11);
	}
}
