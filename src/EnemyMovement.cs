/*
 * Drives one zombie: it walks down the screen, loses health when tapped, becomes a blood splat on
 * death, and respawns at a Spawner position. Update has three branches: alive (move, hit test,
 * check for passing the bottom edge), dead (show blood, wait 2 to 3 seconds, respawn) and game
 * over (stop and show the status 1 texture). Textures come from Character's shared arrays, chosen
 * by DetectTexture from the GameObject's name. A kill adds score, may drop a coin under
 * PlayerController.wallet, and updates Statistics and Achievements, while a zombie that passes the
 * bottom edge costs a life.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	/// <summary>
	/// Taps needed to kill. Half of this is the point where an armored enemy loses its armor
	/// texture.
	/// </summary>
	public int hitPoints;
	int health;
	int randomDrop;
	int randomBlood;
	int queueIndex;

	float enemySpeed;
	float enemyMovement;
	
	float speed_Min;
	float speed_Max;

	public float minSpeed;
	public float maxSpeed;

	bool isDead;
	
	public bool armored;
	bool isArmored;
	
	/// <summary>
	/// Seconds spent dead, compared each frame against a fresh random limit between 2 and 3
	/// seconds.
	/// </summary>
	float respawnTime;
	
	float randomRotation;
	
	Quaternion quaternion;

	void Awake()
	{
		// The shared textures must be loaded before Start asks DetectTexture for one.
		Character.Awake ();
		
		health = hitPoints;
		
		// Screen.width / 10 is integer division, so a 1085-pixel screen gives 108, and minSpeed 2
		// gives a floor of 216 per second.
		speed_Min = Screen.width / 10 * minSpeed;
		speed_Max = Screen.width / 10 * maxSpeed;
		
		enemySpeed = Random.Range(speed_Min, speed_Max);

	}

	void Start()
	{
		// The y scale is negated, mirroring the quad vertically.
		transform.localScale = new Vector3(Character.zombieSize, -Character.zombieSize, 1f);
		renderer.material.SetTexture("_MainTex", DetectTexture(0, true));
		
		// Base for draw order: renderQueue is this minus y, so a zombie lower on screen gets a
		// higher queue and draws over those above it. With height 1920 and y = -500 the queue is
		// 4420.
		queueIndex = Screen.height + 2000;
		quaternion = Quaternion.Euler(0f, 0f, 180f);
		isArmored = armored;
	}

	void Update()
	{
		if(PlayerController.gameOver == false)
		{
			if(isDead == false)
			{
				if(health <= 0)
				{
					isDead = true;
				}

				// Restores the full texture while health is above half, for example after a
				// respawn resets an armored enemy's health.
				if(health > (hitPoints/2) && renderer.material.mainTexture != DetectTexture(0, true))
				{
					renderer.material.SetTexture("_MainTex", DetectTexture(0, true));
				}

				enemyMovement = enemySpeed * Time.deltaTime;
				// Turned 180 degrees, so its own up is down the screen.
				transform.Translate(Vector3.up * enemyMovement);

				// Set Rotation if messed up
				if(gameObject.transform.rotation != quaternion)
				{
					transform.rotation = quaternion;
				}

				if(collider.enabled == false)
				{
					collider.enabled = true;
				}
				
				gameObject.renderer.material.renderQueue = queueIndex - (int)transform.position.y;
				
				if (Input.GetMouseButtonDown(0) || Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit) && Camera2D.hit.collider.gameObject == gameObject && Pause.isPaused == false)
					{
						health -= 1;
						// The health != 0 check leaves the killing blow out of the armor swap,
						// because the dead branch replaces the texture with blood. With hitPoints
						// 4, armor drops on the second hit, when health reaches 2.
						if (armored == true && health <= (hitPoints / 2) && health != 0)
						{
							renderer.material.SetTexture("_MainTex", DetectTexture(0, false));
							isArmored = false;
						}
						
						// isDead is set on the next frame by the health check at the top of the
						// alive branch.
						if(health <= 0)
						{
							randomBlood = Random.Range(0, PlayerController.blood.Length);
							randomRotation = Random.Range(0f, 360f);
							
							// COINS
							randomDrop = Random.Range(0, 100);
							// randomDrop runs from 0 to 99, so a coin drops 5% of the time
							// normally and 30% of the time with double points.
							if(!PowerUps.doublePoints)
							{
								PlayerController.playerScore += 1;
								if(randomDrop < 5)
								{
									RandomDrop(transform.position);
								}
							}
							else
							{
								PlayerController.playerScore += 2;
								if(randomDrop < 30)
								{
									RandomDrop(transform.position);
								}
							}
			
							Statistics.totalKills += 1;
							Achievements.Increment("ACHIEVEMENT_ID_KILL_9000", "Kill a total of 9.000 zombies.", 1);
							if(Statistics.totalKills >= 1000000)
							{
								Achievements.Unlock("ACHIEVEMENT_ID_KILL_1000000", "Kill a total of 1.000.000 zombies.");
							}
						}
					}
				}
				
				// IF ENEMY IS LOWER THAN PLAYER
				if(transform.position.y < Screen.height / -2 - Character.zombieSize / 2f && PlayerController.gameOver == false)
				{
					// The threshold is the bottom edge minus half a zombie, so the zombie has
					// fully left the screen. With height 1920 and size 180 it is -1050.
					PlayerController.lives -= 1;
					
					// RESPAWN
					transform.position = Spawner.RandomSpawn();
					enemySpeed = Random.Range(speed_Min, speed_Max);
					health = hitPoints;
					isArmored = armored;

					Spawner.audioSource.PlayOneShot(Spawner.audioSource.clip);

					Mask.isHurt = true;
					PlayerController.damage = true;
				}
			}
			else
			{
				// Disable colliding
				collider.enabled = false;

				transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
				transform.rotation = Quaternion.Euler(0f, 0f, randomRotation);
				
				// Bodies are offset by a screen height, pushing them out of the range used by live
				// enemies.
				gameObject.renderer.material.renderQueue = queueIndex - Screen.height - (int)transform.position.y;
				
				// Only sets the texture when it differs, so the blood picked at death stays fixed
				// while dead.
				if(renderer.material.mainTexture != PlayerController.blood[randomBlood])
				{
					renderer.material.SetTexture("_MainTex", PlayerController.blood[randomBlood]);
				}
				
				respawnTime += Time.deltaTime;
				
				// The limit is redrawn every frame, so the actual delay varies between 2 and 3
				// seconds.
				if(respawnTime > Random.Range(2f, 3f))
				{
					enemySpeed = Random.Range(speed_Min, speed_Max);
					transform.position = Spawner.RandomSpawn();
					health = hitPoints;
					
					respawnTime = 0f;
					// The armored texture itself comes back through the above-half-health check in
					// the alive branch.
					if(armored == true)
					{
						isArmored = true;
					}
					isDead = false;
				}
			}
			
			// Colliders stay off while paused, so the raycast cannot hit zombies.
			if(collider.enabled && Pause.isPaused) collider.enabled = false;
		}
		else
		{
			collider.enabled = false;
			enemySpeed = 0f;

			// An armored zombie shows its armored "won" texture only if it still had its armor.
			if(armored == true)
			{
				if(isArmored)
				{
					renderer.material.SetTexture("_MainTex", DetectTexture(1, true));
				}
				else
				{
					renderer.material.SetTexture("_MainTex", DetectTexture(1, false));
				}
			}
			else
			{
				// Only a zombie still showing its live texture switches, so dead zombies keep
				// their blood texture.
				if(renderer.material.mainTexture == DetectTexture(0, true))
				{
					renderer.material.SetTexture("_MainTex", DetectTexture(1, true));
				}
			}
		}
	}

	/// <summary>
	/// Runs the health out, so the enemy dies as it does from taps: blood, then a respawn.
	/// </summary>
	public void Kill()
	{
		health = 0;
	}

	void RandomDrop(Vector3 position)
	{
		GameObject drop = Instantiate(PlayerController.coin, new Vector3(position.x, position.y, position.z - 1f), PlayerController.coin.transform.rotation) as GameObject;
		drop.name = "Coin";
		drop.transform.parent = PlayerController.wallet.transform;
	}

	/// <summary>
	/// Unity names instantiated copies with a "(Clone)" suffix, so both forms are matched. For
	/// armored kinds, armor false returns the plain texture of that kind. A name that matches no
	/// case returns null.
	/// </summary>
	Texture DetectTexture(int status, bool armor = false)
	{
		switch(gameObject.name)
		{
			case "EnemyDefault": case "EnemyDefault(Clone)":
				return Character.zombieDefault[status];
			case "EnemyFat": case "EnemyFat(Clone)":
				return Character.zombieFat[status];
			case "EnemyRunner": case "EnemyRunner(Clone)":
				return Character.zombieRunner[status];
			case "EnemyArmoredDefault": case "EnemyArmoredDefault(Clone)":
				if(armor) return Character.zombieDefault_Armored[status];
				return Character.zombieDefault[status];
			case "EnemyArmoredFat": case "EnemyArmoredFat(Clone)":
				if(armor) return Character.zombieFat_Armored[status];
				return Character.zombieFat[status];
			case "EnemyArmoredRunner": case "EnemyArmoredRunner(Clone)":
				if(armor) return Character.zombieRunner_Armored[status];
				return Character.zombieRunner[status];
			default:
				return null;
		}
	}
}
