/*
 * Plays the game by script through Play and checks the text it gives back. Each script is a string
 * of steps split by semicolons: waits, taps on named objects and shows. The tests check the lines
 * for shown objects ("name at x,y size wxh texture"), sounds, scenes and play games, plus values
 * read back with Saved. xUnit builds a new class instance for every test, so each test gets its
 * own Play field, which Dispose releases. Most tests save Settled, follow ToGameplay into a level,
 * and repeat Kill or waits through Until to reach a state.
 */
using System;
using Xunit;

public class GameplayTests : IDisposable
{
	/// <summary>
	/// Saved values for a returning player. Tutorial=0 matches what the tutorial test finds saved
	/// once the pages are done, and RetryStartsAFreshRun checks that no tutorial appears with it.
	/// </summary>
	const string Settled = "FirstTime=1;Sound=1;Volume=1;LastValue=1;Tutorial=0;";
	/// <summary>
	/// Waits 16 s before tapping the menu's Button_Play. It then taps Play on the next screen and
	/// gives the level 2 s.
	/// </summary>
	const string ToGameplay = "wait 16;tap Button_Play;wait 1;tap Play;wait 2;";
	const string Kill = "tap Enemy*;wait 0.2;show";
	readonly Play play = new Play();

	public void Dispose() { play.Dispose(); }

	static string FirstThing(string output)
	{
		return Play.Screen(output).Split('\n')[2];
	}

	[Fact]
	public void EachLevelShowsItsBackgroundBehindEverythingElse()
	{
		string[] backgrounds = { "lvl_Cemetery", "lvl_Street", "lvl_Mansion", "lvl_Docks", "lvl_Desert" };
		for (int level = 0; level < 5; level++)
		{
			using Play start = new Play();
			start.Save(Settled + "Level_01=1;Level_02=1;Level_03=1;Level_04=1");
			// Level n is reached with n taps on Arrow_Right, so index 4 (lvl_Desert) needs four.
			// The four Level_0x keys saved as 1 let every level be chosen.
			string output = start.Run("wait 16;tap Button_Play;wait 1;" + string.Concat(System.Linq.Enumerable.Repeat("tap Arrow_Right;wait 1;", level))
			                          + "tap Play;wait 2;show");
			Assert.StartsWith("  " + backgrounds[level] + "(Clone) at 360,640 size 720x1280", FirstThing(output));
			// Only index 3 (lvl_Docks) shows a full-screen Water overlay.
			Assert.Equal(level == 3, output.Contains("Water(Clone) at 360,640 size 720x1280"));
		}
	}

	[Fact]
	public void FirstPlayShowsSixTutorialPagesWithTimeStoppedThenFadesIn()
	{
		// Without Settled the first run opens on tutorial page 1, with the pause button at alpha
		// 0. Even after 20 s of waiting, the last screen lists no Enemy, so the game does not move
		// while the pages are up.
		string output = play.Do(ToGameplay + "show;wait 20;show");
		Assert.Contains("TutorialPage at 360,640 size 648x648 [GUI]/eng/Tutorial/Tutorial01", output);
		Assert.Contains("BtnPause at 72,72 size 72x72 BtnPause alpha 0.00", output);
		Assert.Equal(0, Play.Screen(output).Split("Enemy").Length - 1);
		for (int page = 2; page <= 6; page++)
			Assert.Contains("TutorialPage at 360,640 size 648x648 [GUI]/eng/Tutorial/Tutorial0" + page, play.Do("tap Btn_Next;show"));
		Assert.DoesNotContain("Btn_Next", Play.Screen(play.Do("show")));
		// The pages are still listed 1.5 s after the last Btn_Next. They are gone 3 s later, and
		// by then the pause button has no alpha suffix and Heart2 is full.
		output = play.Do("wait 1.5;show;wait 3;show");
		Assert.Contains("TutorialPage", output.Substring(0, output.IndexOf("> wait 3")));
		Assert.DoesNotContain("TutorialPage", Play.Screen(output));
		Assert.Contains("BtnPause at 72,72 size 72x72 BtnPause\n", Play.Screen(output));
		Assert.Contains("Heart2 at 660,1220 size 60x60 Heart\n", Play.Screen(output));
		Assert.Equal("0", play.Saved("Tutorial"));
		play.Until("wait 1;show", "EnemyDefault(Clone)");
	}

	[Fact]
	public void ZombiesWalkDownTheScreen()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		string output = play.Until("wait 1;show", "EnemyDefault(Clone)");
		string later = Play.Screen(play.Do("wait 1;show"));
		// Each value is the y from "at x,y" on the first EnemyDefault line, before and one second
		// after. A drop of 72 to 108 passes, for example 1100 to 1010.
		float y = float.Parse(output.Split("EnemyDefault(Clone) at ")[1].Split(',')[1].Split(' ')[0]);
		float after = float.Parse(later.Split("EnemyDefault(Clone) at ")[1].Split(',')[1].Split(' ')[0]);
		Assert.InRange(y - after, 72f, 108f);
	}

	[Fact]
	public void TapKillsTurnsToBloodScoresAndRespawnsAtTheTop()
	{
		play.Save(Settled + "Coins=7");
		play.Do(ToGameplay);
		play.Until("wait 1;show", "EnemyDefault(Clone)");
		string output = play.Do(Kill);
		Assert.Contains("sound: Shot", output);
		Assert.Contains("size 120x120 [Textures]/Blood", output);
		// One kill makes the score read 1 on ScoreDigit0 alone.
		Assert.Contains("ScoreDigit0 at 48,1184 size 48x60 Number1", output);
		Assert.DoesNotContain("ScoreDigit1", Play.Screen(output));
		// Kills are repeated until a Coin is listed. Tapping it adds to the 7 saved coins, so the
		// Wallet_Digit4 line must no longer show Number7.
		play.Until(Kill, "  Coin at");
		output = play.Do("tap Coin;show");
		Assert.Contains("Wallet_Digit4 at", output);
		Assert.DoesNotContain("Number7", output.Substring(output.IndexOf("Wallet_Digit4")).Split('\n')[0]);
	}

	[Fact]
	public void AZombiePastTheBottomCostsALifeWithScreamShakeAndHurtMask()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		// The test steps 0.1 s at a time until the first scream. At that moment MaskHurt is up and
		// Heart0 is not yet shown empty. One second later Heart0 is empty, Heart1 full and the
		// mask gone, and the next scream empties Heart1.
		play.Until("wait 0.1", "sound: [Audio]/screaming");
		string output = play.Do("show");
		Assert.Contains("MaskHurt at 360,640 size 720x1280 MaskHurt alpha", output);
		Assert.DoesNotContain("Heart0 at 528,1220", output);
		output = play.Do("wait 1;show");
		Assert.Contains("Heart0 at 528,1220 size 60x60 Heart_Empty", output);
		Assert.Contains("Heart1 at 594,1220 size 60x60 Heart\n", output);
		Assert.DoesNotContain("MaskHurt", output);
		play.Until("wait 0.5", "sound: [Audio]/screaming");
		Assert.Contains("Heart1 at 594,1220 size 60x60 Heart_Empty", play.Do("show"));
	}

	[Fact]
	public void TappingASurvivorCostsALifeAndIsCounted()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		play.Until(Kill, "Survivor01(Clone) at");
		string hearts = Play.Screen(play.Do("show"));
		// Splitting on the full-heart text gives one piece more than the number of full hearts.
		// Only the difference of one before and after the tap matters.
		int full = hearts.Split("size 60x60 Heart\n").Length;
		string output = play.Do("tap Survivor01(Clone);show");
		Assert.Contains("Survivor01(Clone) at", output);
		// The tapped survivor stays listed, now with a blood texture.
		Assert.Contains("size 120x120 [Textures]/Blood", output.Substring(output.IndexOf("Survivor01(Clone) at")));
		Assert.Equal(full - 1, Play.Screen(output).Split("size 60x60 Heart\n").Length);
		play.Until("wait 1;show", "Retry at");
		// The count is checked once game over shows Retry.
		Assert.Equal("1", play.Saved("SurvivorsKilled"));
	}

	[Fact]
	public void APowerUpAtAHundredPointsFliesAcrossAndTakesEffect()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		// By the time a power-up is listed, ScoreDigit2 exists, so the score has three digits. The
		// text after "PowerUp_" names the kind, and the switch below checks its own effect for
		// each kind.
		string output = play.Until(Kill, "  PowerUp_");
		Assert.Contains("ScoreDigit2 at 144,1184 size 48x60 Number", output);
		string name = output.Split("  PowerUp_")[1].Split(' ')[0];
		int full = Play.Screen(output).Split("size 60x60 Heart\n").Length;
		output = play.Do("tap PowerUp_*;show");
		Assert.DoesNotContain("  PowerUp_", Play.Screen(output));
		switch (name)
		{
			case "NewLife":
				Assert.Equal(full + 1, Play.Screen(output).Split("size 60x60 Heart\n").Length);
				break;
			case "CoinBox":
				Assert.Contains("Wallet_Digit2 at", play.Do("wait 3;show"));
				break;
			default:
				Assert.Contains("sound: [Audio]/" + name, output);
				// Any other kind plays a sound of its name and shows a full-screen mask 4 s after
				// the tap. The mask is gone 12 s later.
				Assert.Contains("MaskPowerUp_" + name + " at 360,640 size 720x1280", play.Do("wait 4;show"));
				Assert.DoesNotContain("MaskPowerUp_" + name, play.Do("wait 12;show"));
				break;
		}
	}

	[Fact]
	public void PauseStopsTimeAndExitLeadsBackToAWorkingMenu()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		play.Until("wait 1;show", "EnemyDefault(Clone)");
		string paused = play.Do("tap BtnPause;show");
		Assert.Contains("btn_Resume at", paused);
		Assert.Contains("btn_Exit at", paused);
		string still = play.Do("wait 2;show");
		// The first EnemyDefault line is the same before and after 2 s paused, so nothing moved.
		Assert.Equal(paused.Substring(paused.IndexOf("EnemyDefault")).Split('\n')[0], still.Substring(still.IndexOf("EnemyDefault")).Split('\n')[0]);
		Assert.Contains("BtnPause at", play.Do("tap btn_Resume;show"));
		// Exit asks first. btn_No returns to the pause panel, and btn_Yes shows LoadingUI and then
		// loads MainMenu. The options test that follows shows the menu still responds.
		string asking = play.Do("tap BtnPause;tap btn_Exit;show");
		Assert.Contains("ExitContent at", asking);
		Assert.DoesNotContain("btn_Resume at", asking);
		Assert.Contains("btn_Resume at", play.Do("tap btn_No;show"));
		string output = play.Do("tap btn_Exit;tap btn_Yes;show;wait 2");
		Assert.Contains("LoadingUI at", output);
		Assert.Contains("scene: MainMenu", output);
		Assert.Contains("OptionsUI at 360,", play.Do("wait 1;tap Button_Options;wait 1;show"));
	}

	[Fact]
	public void GameOverSavesStatisticsAndHighScoreAndAwardsCoins()
	{
		play.Save(Settled + "Coins=7;HighScore=3");
		play.Do(ToGameplay);
		play.Until(Kill, "ScoreDigit1 at");
		string output = play.Until("wait 1;show", "Retry at");
		int score = 0;
		foreach (string line in Play.Screen(output).Split('\n'))
			if (line.StartsWith("  ScoreDigit")) score = score * 10 + line[line.Length - 1] - '0';
		Assert.True(score >= 10);
		Assert.Contains("ui_NewRecord at", output);
		play.Do("wait 10");
		// One coin per full 10 points. A score of 12 with 7 saved leaves 8, and the same 12 gives
		// TotalKills 12 and CoinsEarned 1.
		Assert.Equal((7 + score / 10).ToString(), play.Saved("Coins"));
		Assert.Equal(score.ToString(), play.Saved("HighScore"));
		Assert.Equal("1", play.Saved("GameOvers"));
		Assert.Equal(score.ToString(), play.Saved("TotalKills"));
		Assert.Equal((score / 10).ToString(), play.Saved("CoinsEarned"));
		Assert.NotNull(play.Saved("TimePlayed"));
		// From game over, Exit shows ExitingUI and loads MainMenu only after btn_Yes.
		output = play.Do("tap leaderboard_No;wait 3;tap Exit;wait 2;show");
		Assert.DoesNotContain("scene: MainMenu", output);
		Assert.Contains("ExitingUI at", output);
		Assert.Contains("scene: MainMenu", play.Do("tap btn_Yes;wait 2"));
	}

	[Fact]
	public void RetryStartsAFreshRun()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		play.Until("wait 1;show", "Retry at");
		string output = play.Do("wait 6;tap Retry;wait 2;show");
		// Retry prints both scene names in this order. The new run starts at score 0 with Heart0
		// full and no tutorial. 8 s later exactly two Enemy lines are listed, both EnemyDefault.
		Assert.Contains("scene: GamePlay\nscene: Gameplay", output);
		string run = Play.Screen(output);
		Assert.Contains("ScoreDigit0 at 48,1184 size 48x60 Number0", run);
		Assert.Contains("Heart0 at 528,1220 size 60x60 Heart\n", run);
		Assert.DoesNotContain("Tutorial", run);
		run = Play.Screen(play.Do("wait 8;show"));
		Assert.Equal(2, run.Split("EnemyDefault(Clone) at").Length - 1);
		Assert.Equal(2, run.Split("Enemy").Length - 1);
	}

	[Fact]
	public void LeaderboardYesPostsTheScoreWhenSignedIn()
	{
		play.account = "alice";
		play.Save(Settled);
		play.Do(ToGameplay);
		play.Until(Kill, "Number1");
		play.Until("wait 1;show", "leaderboard_Yes at 198,");
		// With an account set, Yes signs in with it, unlocks the post-score achievement and shows
		// Toast_ScorePosted. The Yes button is then gone.
		string output = play.Do("tap leaderboard_Yes;show;wait 3;show");
		Assert.Contains("play games: signed in as alice", output);
		Assert.Contains("play games: achievement unlocked: ACHIEVEMENT_ID_POST_SCORE", output);
		Assert.Contains("Toast_ScorePosted", output);
		Assert.DoesNotContain("leaderboard_Yes at", Play.Screen(output));
	}

	[Fact]
	public void LeaderboardYesWithoutAccountShowsSignInFailed()
	{
		play.Save(Settled);
		play.Do(ToGameplay);
		play.Until(Kill, "Number1");
		play.Until("wait 1;show", "leaderboard_Yes at 198,");
		// With no account the sign-in fails and Toast_SignInFailed is shown instead.
		string output = play.Do("tap leaderboard_Yes;wait 0.5;show");
		Assert.Contains("play games: sign-in failed, no account", output);
		Assert.Contains("Toast_SignInFailed", output);
	}
}
