/*
 * Loads the Gameplay scene in this process over a fresh preference store before each test, then
 * drives it directly. Tests set static lives, score and power-up state, step or wait frames
 * through Host, and tap objects at their screen positions.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the in-game jobs rest on, checked on a Gameplay scene loaded in this process.
/// </summary>
public class RuleTests
{
	public RuleTests()
	{
		LoadGameplay();
	}

	// A fresh store of a settled player (tutorial seen), and the Gameplay scene loaded.
	public static void LoadGameplay()
	{
		PlayerPrefs.file = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		// A player past the first run with the tutorial off.
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Tutorial", 0);
		// This flag is static, so without the reset double points would carry into the next test.
		PowerUps.doublePoints = false;
		Scenes.Register();
		Host.Load("Gameplay");
	}

	/// <summary>
	/// Steps a frame after the press and after the release, so each lands in its own frame.
	/// </summary>
	static void Tap(GameObject target)
	{
		Vector2 p = Host.ToScreen(target.transform.position);
		Host.Press(p.x, p.y);
		Host.Step();
		Host.Release();
		Host.Step();
	}

	/// <summary>
	/// Defaults are the level plus one, capped at five: level 1 gives 2, level 4 gives 5, and
	/// levels 5 to 8 stay at 5. Levels 2 and 4 to 7 add one special zombie each.
	/// </summary>
	[Theory]
	[InlineData(1, 2, null)]
	[InlineData(2, 3, "EnemyRunner(Clone)")]
	[InlineData(3, 4, null)]
	[InlineData(4, 5, "EnemyFat(Clone)")]
	[InlineData(5, 5, "EnemyArmoredDefault(Clone)")]
	[InlineData(6, 5, "EnemyArmoredRunner(Clone)")]
	[InlineData(7, 5, "EnemyArmoredFat(Clone)")]
	[InlineData(8, 5, null)]
	public void WaveHasOneMoreDefaultThanTheLevelThenItsSpecialZombie(int level, int defaults, string special)
	{
		IEnumerator wave = GameObject.Find("Spawner").GetComponent<Spawner>().Spawn(level);
		// Draining the coroutine with MoveNext spawns the whole wave without stepping any frame.
		while (wave.MoveNext()) { }
		string[] names = GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.name).ToArray();
		Assert.Equal(defaults, names.Count(n => n == "EnemyDefault(Clone)"));
		Assert.Equal(special == null ? 0 : 1, names.Count(n => n != "EnemyDefault(Clone)"));
		if (special != null) Assert.Contains(special, names);
	}

	[Fact]
	public void LivesStayWithinThreeAndScoreWithinFiveDigits()
	{
		// Lives stay within 0 to 3 and the score at most 99999, so stepping past either end
		// changes nothing.
		PlayerController.lives = 3;
		PlayerController.lives++;
		Assert.Equal(3, PlayerController.lives);
		PlayerController.lives = 0;
		PlayerController.lives--;
		Assert.Equal(0, PlayerController.lives);
		PlayerController.playerScore = 99999;
		PlayerController.playerScore++;
		Assert.Equal(99999, PlayerController.playerScore);
	}

	[Fact]
	public void BelowThreeLivesThePowerUpIsAlwaysANewLife()
	{
		PlayerController.lives = 2;
		// Clearing spawned lets Spawn place a power-up; with 2 lives the one placed is a new life.
		PowerUps.spawned = false;
		PowerUps.Spawn();
		Assert.Equal(new[] { "PowerUp_NewLife" }, GameObject.FindGameObjectsWithTag("PowerUp").Select(g => g.name).ToArray());
	}

	[Fact]
	public void HeartsAlwaysShowTheLives()
	{
		// Lives fill the hearts from the last index backwards, and a Step lets the bar catch up.
		string[] Hearts() { return Enumerable.Range(0, 3).Select(i => GameObject.Find("LifeBar/Heart" + i).renderer.sharedMaterial.name).ToArray(); }
		PlayerController.lives = 1;
		Host.Step();
		Assert.Equal(new[] { "Heart_Empty", "Heart_Empty", "Heart" }, Hearts());
		PlayerController.lives++;
		Host.Step();
		Assert.Equal(new[] { "Heart_Empty", "Heart", "Heart" }, Hearts());
		PlayerController.lives++;
		Host.Step();
		Assert.Equal(new[] { "Heart", "Heart", "Heart" }, Hearts());
	}

	[Theory]
	[InlineData(9, 0)]
	[InlineData(25, 2)]
	public void GameOverAwardsOneCoinPerTenPoints(int score, int award)
	{
		Currency.coins = 5;
		PlayerController.playerScore = score;
		PlayerController.lives = 0;
		// Three seconds let game over run: 25 points give 25 / 10 = 2 coins and 9 give none, in
		// which case the stored Coins still reads 0.
		Host.Wait(3);
		Assert.Equal(5 + award, Currency.coins);
		Assert.Equal(award > 0 ? 5 + award : 0, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ArmouredZombieLosesArmourAtHalfHealthAndShowsWonAtGameOver()
	{
		GameObject zombie = (GameObject)Object.Instantiate(Resources.Load("[Characters]/EnemyArmoredDefault"), new Vector3(0, 0, 1270), Quaternion.identity);
		GameObject untouched = (GameObject)Object.Instantiate(Resources.Load("[Characters]/EnemyArmoredDefault"), new Vector3(-250, 0, 1270), Quaternion.identity);
		Host.Step();
		Assert.Equal("[Textures]/[Characters]/char_zombieArmoredDefault", zombie.renderer.material.mainTexture.name);
		// Two taps bring the armoured zombie to half health, where it drops to the plain texture.
		Tap(zombie);
		Tap(zombie);
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault", zombie.renderer.material.mainTexture.name);
		PlayerController.lives = 0;
		Host.Step();
		Vector3 stopped = zombie.transform.position;
		Host.Wait(1);
		// At game over each zombie takes the won texture of its current look, and the tapped one
		// stops moving along y.
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault_Won", zombie.renderer.material.mainTexture.name);
		Assert.Equal("[Textures]/[Characters]/char_zombieArmoredDefault_Won", untouched.renderer.material.mainTexture.name);
		Assert.Equal(stopped.y, zombie.transform.position.y);
	}

	[Fact]
	public void DoublePointsScoreTwoAKill()
	{
		GameObject zombie = (GameObject)Object.Instantiate(Resources.Load("[Characters]/EnemyDefault"), new Vector3(0, 0, 1270), Quaternion.identity);
		PowerUps.doublePoints = true;
		Host.Step();
		Tap(zombie);
		Assert.Equal(2, PlayerController.playerScore);
	}

	[Fact]
	public void ACheckBoxTapTogglesOnlyThatBoxAndSavesItsNewState()
	{
		CheckBox Box(string name, float x)
		{
			GameObject box = new GameObject(name) { tag = "CheckBox" };
			box.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
			box.AddComponent<BoxCollider>();
			box.transform.position = new Vector3(x, 0, -5);
			box.transform.localScale = new Vector3(100, 100, 1);
			CheckBox checkBox = box.AddComponent<CheckBox>();
			// Both boxes start checked and 400 apart, so the tap hits only the tutorial box, which
			// then saves Tutorial as 0.
			checkBox.isChecked = true;
			return checkBox;
		}
		CheckBox sound = Box("CheckBox_Sound", -200), tutorial = Box("CheckBox_Tutorial", 200);
		Tap(tutorial.gameObject);
		Assert.False(tutorial.isChecked);
		Assert.True(sound.isChecked);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
	}
}
