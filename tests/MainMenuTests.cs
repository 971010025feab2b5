/*
 * Plays the built example as a player would, through Play, and checks the printed screens, sounds,
 * sign-in messages and saved preferences of the splash, menus, options, credits, level select and
 * shop. Each test owns one Play and so one save folder: Save seeds preferences, Run plays one
 * start and quits, and Saved reads the file back. A second Run starts again on the same data.
 */
using Xunit;

public class MainMenuTests : System.IDisposable
{
	/// <summary>
	/// Covers the 1 + 6 + 9 seconds the splash test waits, so the commands that follow reach the
	/// main menu.
	/// </summary>
	const string AfterSplash = "wait 16;";
	/// <summary>
	/// Preferences of a returning player, so a start skips the first-run defaults and the sign-in
	/// at launch.
	/// </summary>
	const string Settled = "FirstTime=1;Sound=1;Volume=1;LastValue=1;Tutorial=1;";
	readonly Play play = new Play();

	public void Dispose() { play.Dispose(); }

	[Fact]
	public void SplashShowsBothImagesWritesDefaultsThenPlaysLogoIntroAndTheme()
	{
		// The tap lands during the splash where the menu's Play button will be, and must bring no
		// Click.
		string output = play.Run("wait 1;show;tap 360 738;wait 6;show;wait 9;show");
		Assert.Contains("Splash at 360,640 size 720x1280 Splash01", output);
		Assert.Contains("Splash at 360,640 size 720x1280 Splash02", output);
		Assert.Contains("Logo at", output);
		Assert.DoesNotContain("sound: Click", output);
		string menu = Play.Screen(output);
		Assert.DoesNotContain("Splash", menu);
		Assert.Contains("Button_Play", menu);
		int logo = output.IndexOf("sound: LogoSound"), intro = output.IndexOf("sound: Intro"), theme = output.IndexOf("sound: [Audio]/MainTheme");
		Assert.True(logo >= 0 && logo < intro && intro < theme);
		Assert.Equal("1", play.Saved("Sound"));
		Assert.Equal("1", play.Saved("Volume"));
		Assert.Equal("1", play.Saved("Tutorial"));
		Assert.Null(play.Saved("FirstTime"));
	}

	[Fact]
	public void PressShowsOnTextureAndReleaseSlidesTheScreenInAndBackOut()
	{
		// Pressing and releasing as separate commands lets the pressed texture be shown first; 0.6
		// seconds lets each slide finish.
		string output = play.Run(AfterSplash + "press Button_Options;show;release;wait 0.6;show;tap Button_Back;wait 0.6;show");
		Assert.Contains("Button_Options at 360,576 size 720x180 [GUI]/eng/btnOptions_On", output);
		Assert.Contains("sound: Click", output);
		string options = output.Substring(output.IndexOf("> wait 0.6"));
		// Only the stretch between the first wait and the Back tap is searched, the time when the
		// options sit centred at x 360.
		Assert.Contains("OptionsUI at 360,", options.Substring(0, options.IndexOf("> tap")));
		Assert.Contains("Button_Play at 360,738", Play.Screen(output));
		Assert.DoesNotContain("OptionsUI at 360,", Play.Screen(output));
	}

	[Fact]
	public void FirstStartWithoutAccountShowsSignInFailedAndAchievementsSignInFirst()
	{
		string output = play.Run(AfterSplash + "show;wait 5;tap Button_Achievements;show");
		Assert.Contains("Toast_SignInFailed", output.Substring(0, output.IndexOf("> wait 5")));
		// Three pieces mean the no-account message appeared twice: once at launch and again for
		// the Achievements tap.
		Assert.Equal(3, output.Split("play games: sign-in failed, no account").Length);
		Assert.Contains("Toast_SignInFailed", Play.Screen(output));

		play.account = "alice";
		// With an account and settled preferences, sign-in happens only on the Achievements tap.
		play.Save(Settled);
		output = play.Run(AfterSplash + "tap Button_Achievements;tap Button_Leaderboard");
		Assert.Contains("play games: signed in as alice\nplay games: achievements of alice", output);
		Assert.Contains("play games: leaderboard LEADERBOARD_ID: no scores", output);
	}

	[Fact]
	public void OptionsStepVolumeTurnSoundOffAndOnAndSaveEachChange()
	{
		string output = play.Run(AfterSplash + "tap Button_Options;wait 1;show;tap Volume_Decrease;tap Volume_Decrease;show;"
		                         + "tap cb_Sound;show;tap cb_Sound;tap cb_Tutorial;show");
		Assert.Equal("0", play.Saved("CreditsRead"));
		// The first show is at full volume, so the right arrow is greyed; two Decrease taps of 0.1
		// each then make the second digit 8.
		Assert.Contains("Volume_Increase at 648,1021 size 86x86 ArrowRight_Off", output);
		Assert.Contains("VolumeDigit1 at 553,1021 size 69x86 Number8", output);
		string off = output.Substring(output.IndexOf("> tap cb_Sound"));
		Assert.Contains("Volume_Decrease at 389,1021 size 86x86 ArrowLeft_Off", off);
		Assert.Contains("Volume_Increase at 648,1021 size 86x86 ArrowRight_Off", off);
		Assert.Contains("cb_Sound at 58,1107 size 86x86 cb_Unchecked", off);
		string on = Play.Screen(output);
		Assert.Contains("VolumeDigit0 at 484,1021 size 69x86 Number0", on);
		Assert.Contains("VolumeDigit1 at 553,1021 size 69x86 Number8", on);
		Assert.Contains("cb_Tutorial at 45,837 size 86x86 cb_Unchecked", on);
		Assert.Equal("0.8", play.Saved("Volume"));
		Assert.Equal("0.8", play.Saved("LastValue"));
		Assert.Equal("1", play.Saved("Sound"));
		Assert.Equal("0", play.Saved("Tutorial"));
		Assert.Equal("1", play.Saved("FirstTime"));
	}

	[Fact]
	public void VolumeStopsAtZeroAndTenWithTheArrowGreyed()
	{
		play.Save(Settled);
		// One Increase at full volume still shows 1 and 0; eleven Decrease taps take 1.0 down to
		// 0, the last one changing nothing and leaving the left arrow greyed.
		string output = play.Run(AfterSplash + "tap Button_Options;wait 1;tap Volume_Increase;show;"
		                         + string.Concat(System.Linq.Enumerable.Repeat("tap Volume_Decrease;", 11)) + "show");
		string top = output.Substring(output.IndexOf("> show"));
		Assert.Contains("VolumeDigit0 at 484,1021 size 69x86 Number1", top);
		Assert.Contains("VolumeDigit1 at 553,1021 size 69x86 Number0", top);
		string bottom = Play.Screen(output);
		Assert.Contains("Volume_Decrease at 389,1021 size 86x86 ArrowLeft_Off", bottom);
		Assert.Contains("VolumeDigit1 at 553,1021 size 69x86 Number0", bottom);
		Assert.Equal("0", play.Saved("Volume"));
	}

	[Fact]
	public void BackAndCreditsRiseOnceByTheAdHeight()
	{
		// An ad height of 50 puts Back and Credits at y 109, and the buying test's ad height of 40
		// puts Back at 99, so both move with the height one for one.
		string output = play.Run(AfterSplash + "ad 50;tap Button_Options;wait 1;show");
		Assert.Contains("Button_Back at 108,109", Play.Screen(output));
		Assert.Contains("Button_Credits at 540,109", Play.Screen(output));
	}

	[Fact]
	public void ChoosingPortugueseTranslatesTheMenusAndSavesTheLanguage()
	{
		string output = play.Run(AfterSplash + "tap Button_Options;wait 1;tap DropDown_Field;show;tap Option 2;show;wait 0.1;show;"
		                         + "tap Button_Back;wait 1;tap Button_Play;wait 1;show");
		// The open list offers both languages; Option 2 brings up a Translating screen and saves
		// Language as 1.
		string open = output.Substring(output.IndexOf("> tap DropDown_Field"));
		Assert.Contains("Option 1 at", open);
		Assert.Contains("Option 2 at", open);
		Assert.Contains("Translating at 360,640", output.Substring(output.IndexOf("> tap Option 2")));
		Assert.Equal("1", play.Saved("Language"));
		Assert.Contains("Play at 498,83 size 369x92 [GUI]/ptbr/btnLS_Play", Play.Screen(output));

		// A new start on the same folder reads Language back and opens in Portuguese.
		output = play.Run(AfterSplash + "show");
		Assert.Contains("Button_Play at 360,738 size 720x180 [GUI]/ptbr/btnPlay", Play.Screen(output));
	}

	[Fact]
	public void CreditsOpenOnTheButtonAndCloseOnALaterTap()
	{
		// A later tap, here at 300,300, closes the credits; opening them saved CreditsRead as 1.
		string output = play.Run(AfterSplash + "tap Button_Options;wait 1;tap Button_Credits;wait 0.5;show;tap 300 300;show");
		Assert.Contains("Credits at 360,640 size 720x1280 [GUI]/eng/Credits", output);
		Assert.DoesNotContain("Credits at 360,640", Play.Screen(output));
		Assert.Equal("1", play.Saved("CreditsRead"));
	}

	[Fact]
	public void WalletShowsCoinsWithoutLeadingZerosAndHidesAfterFiveSeconds()
	{
		play.Save(Settled + "Coins=305");
		string output = play.Run(AfterSplash + "tap Button_Play;wait 1;tap Arrow_Right;wait 1;show;wait 6;show");
		string shown = output.Substring(output.IndexOf("> show"));
		// 305 coins fill the last three of four slots set 60 apart, showing 3, 0 and 5 at x 492,
		// 552 and 612 with the first slot hidden; waiting 6 seconds outlasts the five the wallet
		// stays.
		Assert.Contains("Wallet_Digit2 at 492,1262 size 60x60 Number3", shown);
		Assert.Contains("Wallet_Digit3 at 552,1262 size 60x60 Number0", shown);
		Assert.Contains("Wallet_Digit4 at 612,1262 size 60x60 Number5", shown);
		Assert.DoesNotContain("Wallet_Digit1", shown);
		Assert.DoesNotContain("Wallet_", Play.Screen(output));
	}

	[Fact]
	public void BuyingTakesTheWholePriceUnlocksAndSavesTheLevel()
	{
		play.Save(Settled + "Coins=1000");
		// The level one arrow to the right is bought for all 1000 coins: No closes the
		// confirmation without buying, and Yes buys, plays Bought and turns the button to Play.
		// The ad height of 40 lifts Play from y 83, seen without an ad, to 123.
		string output = play.Run(AfterSplash + "ad 40;tap Button_Play;wait 1;tap Arrow_Right;wait 1;show;tap Play;show;tap No;tap Play;tap Yes;wait 3;show");
		Assert.Contains("PriceTag at 498,314", output);
		Assert.Contains("Button_Back at 108,99", output);
		Assert.Contains("Yes at", output.Substring(output.IndexOf("> tap Play")));
		Assert.Contains("sound: Bought", output);
		Assert.Contains("Play at 498,123 size 369x92 [GUI]/eng/btnLS_Play", Play.Screen(output));
		Assert.Equal("0", play.Saved("Coins"));
		Assert.Equal("1", play.Saved("Level_01"));
	}

	[Fact]
	public void TooFewCoinsShowNotEnoughMoney()
	{
		play.Save(Settled + "Coins=999");
		string output = play.Run(AfterSplash + "tap Button_Play;wait 1;tap Arrow_Right;wait 1;tap Play;show");
		Assert.Contains("Toast_YouDontHaveEnoughMoney", Play.Screen(output));
		Assert.DoesNotContain("Yes at", Play.Screen(output));
		Assert.Null(play.Saved("Level_01"));
	}

	[Fact]
	public void UnlockingTheLastLevelReportsTheAchievement()
	{
		play.account = "alice";
		play.Save(Settled + "Coins=1000;Level_01=1;Level_02=1;Level_03=1");
		// Levels 1 to 3 are owned, so four right arrows reach a level still to buy; the earlier
		// Achievements tap in this start signed in, so buying it reports the achievement.
		string output = play.Run(AfterSplash + "tap Button_Achievements;tap Button_Play;wait 1;"
		                         + string.Concat(System.Linq.Enumerable.Repeat("tap Arrow_Right;wait 1;", 4)) + "tap Play;tap Yes;wait 3");
		Assert.Contains("play games: achievement unlocked: ACHIEVEMENT_ID_PLACEHOLDER", output);
	}

	[Fact]
	public void PlayOnAnUnlockedLevelFadesOutAndLoadsGameplay()
	{
		// The first level needs no purchase; its Play tap fades to the loading screen and then
		// loads Gameplay.
		string output = play.Run(AfterSplash + "tap Button_Play;wait 1;tap Play;wait 0.5;show;wait 1");
		Assert.Contains("LoadingUI at", Play.Screen(output));
		Assert.Contains("scene: Gameplay", output);
	}

	[Fact]
	public void SecondStartReadsEverythingBackAndSignsInNoMore()
	{
		play.Save("FirstTime=1;Sound=1;Volume=0.3;LastValue=0.3;Tutorial=0;Language=1;Coins=42;Level_02=1;CreditsRead=1");
		// The first right arrow finds no Level_01 key and offers Buy, and the second finds
		// Level_02 owned and offers Play, both with Portuguese textures from Language=1.
		string output = play.Run(AfterSplash + "tap Button_Play;wait 1;tap Arrow_Right;wait 1;show;tap Arrow_Right;wait 1;show;tap Button_Back;wait 1;tap Button_Options;wait 1;show");
		// FirstTime is set, so nothing signs in, and two pieces when splitting on the logo sound
		// mean it played once.
		Assert.DoesNotContain("play games", output);
		Assert.Equal(2, output.Split("sound: LogoSound").Length);
		string level2 = output.Substring(output.IndexOf("> show"));
		Assert.Contains("Wallet_Digit3 at 552,1262 size 60x60 Number4", level2);
		Assert.Contains("Play at 498,83 size 369x92 [GUI]/ptbr/btnLS_Buy", level2);
		Assert.Contains("Play at 498,83 size 369x92 [GUI]/ptbr/btnLS_Play", output.Substring(output.IndexOf("> show", output.IndexOf("> show") + 1)));
		string options = Play.Screen(output);
		Assert.Contains("VolumeDigit1 at 553,1021 size 69x86 Number3", options);
		Assert.Contains("cb_Tutorial at 45,837 size 86x86 cb_Unchecked", options);
		Assert.Contains("[GUI]/ptbr/Options", options);
		Assert.Equal("1", play.Saved("CreditsRead"));
	}
}
