// The game's scenes and prefabs, built in code as the editor would have laid them out: every
// object, name, tag and field that the scripts look up. Textures and sounds set here are blank
// placeholders named after their role.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Register must run before the first Host.Load. Every builder here runs while Host counts itself
/// as building, so adding a script does not wake it at once. Fields set after AddComponent are
/// therefore in place before Awake. Host.Load sends Awake only after the whole scene is built, and
/// prefab assets never get it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The cache is shared by both scenes and never cleared, so each name maps to one Texture
	/// object: Mat("btnBack") and Texs("btnBack", ...) hold the same texture, in either scene.
	/// </summary>
	static readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	public static void Register()
	{
		Host.RegisterScene("MainMenu", MainMenuScene);
		Host.RegisterScene("Gameplay", GameplayScene);
		// Host matches scene names case-sensitively, so GamePlay is a scene of its own, apart from
		// Gameplay, holding only a ReloadScene object.
		Host.RegisterScene("GamePlay", () => Obj("ReloadScene", null).AddComponent<ReloadScene>());
		// Prefab paths are the paths Resources.Load takes. It runs a builder at most once per
		// path, through Host.Asset, and caches the result, so the object built here is a template
		// kept out of the scene.
		Host.RegisterPrefab("Coin", () => Obj("Coin", null, "CoinSheet", "Coin", true).With<SpriteAnimation2D>());
		// foreach gives each lambda its own name, so every power-up prefab is named, textured and
		// tagged after its own entry.
		foreach (string name in new[] { "PowerUp_NewLife", "PowerUp_SlowMotion", "PowerUp_DoublePoints", "PowerUp_CoinBox" })
			Host.RegisterPrefab("[PowerUps]/" + name, () => Obj(name, null, name, "PowerUp", true).With<PowerUp>());
		Host.RegisterPrefab("[Characters]/Survivor01", () => Obj("Survivor01", null, "char_survivor", "Survivor", true).With<AudioSource>().With<Survivor>());
		// The six enemies share the zombie texture and the Enemy tag and differ only in hit
		// points, speed range and armour; every armoured kind has 4 hit points whatever its speed.
		Enemy("EnemyDefault", 1, 1f, 1.5f, false);
		Enemy("EnemyRunner", 1, 2f, 2.5f, false);
		Enemy("EnemyFat", 3, 0.6f, 0.8f, false);
		Enemy("EnemyArmoredDefault", 4, 1f, 1.5f, true);
		Enemy("EnemyArmoredRunner", 4, 2f, 2.5f, true);
		Enemy("EnemyArmoredFat", 4, 0.6f, 0.8f, true);
		foreach (string name in new[] { "lvl_Cemetery", "lvl_Street", "lvl_Mansion", "lvl_Docks", "Water", "lvl_Desert" })
			Host.RegisterPrefab("[Levels]/" + name, () =>
			{
				// Level backgrounds anchor to the left and bottom and set no image dimension,
				// unlike the menu sky, which is centred and fitted to the screen.
				DrawBackground background = Obj(name, null, name, "Background", true).AddComponent<DrawBackground>();
				background.horizontal = DrawBackground.Anchor.Left;
				background.vertical = DrawBackground.Anchor.Bottom;
				return background.gameObject;
			});
	}

	/// <summary>
	/// The lambda captures the arguments, so each registration keeps its own values until the
	/// prefab is first built.
	/// </summary>
	static void Enemy(string name, int hitPoints, float minSpeed, float maxSpeed, bool armored)
	{
		Host.RegisterPrefab("[Characters]/" + name, () =>
		{
			EnemyMovement enemy = Obj(name, null, "char_zombie", "Enemy", true).AddComponent<EnemyMovement>();
			enemy.hitPoints = hitPoints;
			enemy.minSpeed = minSpeed;
			enemy.maxSpeed = maxSpeed;
			enemy.armored = armored;
			return enemy.gameObject;
		});
	}

	/// <summary>
	/// Returns the object rather than the new component, so several components can be added in one
	/// chained expression, as with the Survivor prefab.
	/// </summary>
	static GameObject With<T>(this GameObject go) where T : Component, new()
	{
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// Makes a 1x1 texture the first time a name is asked for. Only names starting with Mask, and
	/// Fog itself, are marked see-through; every other texture counts as opaque when Host works out
	/// what covers what.
	/// </summary>
	static Texture Tex(string name)
	{
		// Overlays see through, so they hide nothing behind them.
		if (!textures.TryGetValue(name, out Texture t)) textures[name] = t = new Texture2D(1, 1) { name = name, alphaIsTransparency = name.StartsWith("Mask") || name == "Fog" };
		return t;
	}

	static Texture[] Texs(params string[] names) { return names.Select(Tex).ToArray(); }

	/// <summary>
	/// Numbered("Number", 10) gives Number0 to Number9, so entry d is the texture for digit d.
	/// </summary>
	static Texture[] Numbered(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray(); }

	/// <summary>
	/// Each call makes a new material over the shared texture, so two calls with one name give two
	/// distinct materials, as for checkBoxSound and checkBoxTutorial.
	/// </summary>
	static Material Mat(string texture) { return new Material(Shader.Find("Diffuse")) { name = texture, mainTexture = Tex(texture) }; }

	/// <summary>
	/// The clip is mono at 8000 samples a second, so its length in samples is the seconds times
	/// 8000, cut to a whole number: Clip("Shot01", 0.3f) has 2400 samples.
	/// </summary>
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(8000 * seconds), 1, 8000, false); }

	/// <summary>
	/// Only an object given a texture gets a renderer, so only those can be seen, listed by show or
	/// passed to Hidden. hit adds a BoxCollider, which makes tap NAME prefer that object over one
	/// of the same name without it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, string texture = null, string tag = null, bool hit = false)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		if (texture != null) go.AddComponent<MeshRenderer>().sharedMaterial = Mat(texture);
		if (hit) go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Position and scale are local to the parent. Scale is the object's full size, since Host
	/// measures boxes by lossyScale, and z scale stays 1; at the scene root, At(0f, 0f, 5f, W, H)
	/// fills the screen.
	/// </summary>
	static GameObject At(this GameObject go, float x, float y, float z, float sx = 1f, float sy = 1f)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1f);
		return go;
	}

	static GameObject Hidden(this GameObject go)
	{
		go.renderer.enabled = false;
		return go;
	}

	/// <summary>
	/// With the camera at the origin and orthographicSize half the screen height, one world unit is
	/// one pixel: on a 720x1280 screen, world point (0, 0) maps to pixel (360, 640). The camera
	/// sits at z -10, and Host leaves out any object with z below that.
	/// </summary>
	static void Camera()
	{
		Camera cam = Obj("Main Camera", null, null, "MainCamera").At(0f, 0f, -10f).AddComponent<Camera>();
		cam.orthographicSize = Screen.height / 2f;
		cam.nearClipPlane = 0f;
		cam.farClipPlane = Screen.height;
	}

	/// <summary>
	/// Fog strips are as wide as the screen and a fifth of its height, 720x256 on the default
	/// screen; the Fog texture is see-through, so they hide nothing.
	/// </summary>
	static GameObject Fog(string name, GameObject parent, float y, float z)
	{
		return Obj(name, parent, "Fog").At(0f, y, z, Screen.width, Screen.height / 5f);
	}

	/// <summary>
	/// A panel half the screen width wide and a quarter of it high, 360x180 by default, under its
	/// own root at z -5, starting with its renderer off; the game scene hands this one object to
	/// both PlayerController and Pause.
	/// </summary>
	static GameObject LoadingUI()
	{
		return Obj("LoadingUI", Obj("[LoadingUI]", null), "Loading").At(0f, 0f, -5f, Screen.width / 2f, Screen.width / 4f).Hidden();
	}

	/// <summary>
	/// Every digit starts on the zero texture and is 0.8 wide, so digits set 0.8 apart touch edge
	/// to edge.
	/// </summary>
	static GameObject Digit(string name, GameObject parent, float x, float y)
	{
		return Obj(name, parent, "Number0").At(x, y, 0f, 0.8f, 1f);
	}

	static void Toast() { Obj("Toast", null, "Toast").AddComponent<Toast>(); }

	/// <summary>
	/// Each scene builds its own wallet. The five digit slots sit at x -5.5 to -1.5, with the coin
	/// at -0.5, in the wallet's units; numbers[d] shows digit d.
	/// </summary>
	static Currency Currency()
	{
		GameObject root = Obj("Currency", null).At(0f, 0f, -6f);
		root.AddComponent<AudioSource>();
		Currency currency = root.AddComponent<Currency>();
		currency.wallet = Obj("Wallet", root);
		currency.coin = Obj("Wallet_Coin", currency.wallet, "CoinSheet").At(-0.5f, 0f, 0f);
		currency.go_Digits = Enumerable.Range(0, 5).Select(i => Obj("Wallet_Digit" + i, currency.wallet, "Number0").At(i - 5.5f, 0f, 0f)).ToArray();
		currency.numbers = Enumerable.Range(0, 10).Select(i => Mat("Number" + i)).ToArray();
		return currency;
	}

	/// <summary>
	/// The scripts on [GameSystem] wake in the order they are added, after the whole scene is
	/// built, so MainMenu wakes after LoadSave and Sound.
	/// </summary>
	static void MainMenuScene()
	{
		int W = Screen.width, H = Screen.height;
		Camera();
		GameObject system = Obj("[GameSystem]", null);
		system.AddComponent<GameTime>();
		system.AddComponent<AudioSource>();
		system.AddComponent<LoadSave>();
		system.AddComponent<Sound>();
		MainMenu menu = system.AddComponent<MainMenu>();
		Obj("Audio", null).AddComponent<AudioSource>();
		menu.intro = Clip("Intro", 10f);
		menu.click = Clip("Click", 0.2f);
		menu.txtLeaderboard = Texs("btnLeaderboard", "btnLeaderboard_On");
		// This one txtBack array is later handed to Options and LevelSelection as well.
		menu.txtBack = Texs("btnBack", "btnBack_On");

		GameObject screens = Obj("[Screens]", null);
		menu.mainMenu = Obj("MainMenu", screens);
		GameObject buttons = Obj("Buttons", menu.mainMenu);
		buttons.AddComponent<AudioSource>();
		menu.btnPlay = Obj("Button_Play", buttons, "btnPlay", "Button", true);
		menu.btnOptions = Obj("Button_Options", buttons, "btnOptions", "Button", true);
		menu.btnAchievements = Obj("Button_Achievements", buttons, "btnAchievements", "Button", true);
		menu.btnLeaderboard = Obj("Button_Leaderboard", buttons, "btnLeaderboard", "Button", true);
		menu.sky = Obj("Sky", menu.mainMenu, "Sky");
		DrawBackground sky = menu.sky.AddComponent<DrawBackground>();
		sky.horizontal = DrawBackground.Anchor.Middle;
		sky.vertical = DrawBackground.Anchor.Center;
		sky.imageDimension = DrawBackground.ImageDimension.FitToScreen;
		menu.moon = Obj("Moon", menu.mainMenu, "Moon");
		// Fog1's centre sits H/8 above the bottom edge and Fog2's H/12 above it: with H = 1280,
		// these are world y -480 and about -533, which are 160 and about 107 pixels up.
		menu.fog = new[] { Fog("Fog1", menu.mainMenu, H / -2f + H / 8f, 0f), Fog("Fog2", menu.mainMenu, H / -2f + H / 12f, 0f) };

		// Options: the language row wakes before Options, which then scales the row to its size.
		GameObject optionsScreen = Obj("Options", screens);
		menu.options = optionsScreen;
		// OptionsSky fills the screen at z 5, behind the rest of the options screen.
		GameObject optionsSky = Obj("OptionsSky", optionsScreen, "OptionsSky").At(0f, 0f, 5f, W, H);
		GameObject optionsUI = Obj("OptionsUI", optionsScreen, "OptionsUI").At(0f, 0f, -1f);
		GameObject cbSound = Obj("cb_Sound", optionsScreen, "cb_Checked", "CheckBox", true);
		GameObject cbSoundUI = Obj("cb_SoundUI", cbSound, "cb_SoundLabel").At(3.5f, 0f, 0f, 5f, 1f);
		GameObject cbTutorial = Obj("cb_Tutorial", optionsScreen, "cb_Checked", "CheckBox", true);
		Obj("cb_TutorialUI", cbTutorial, "cb_TutorialLabel").At(3.5f, 0f, 0f, 5f, 1f);
		GameObject volume = Obj("Volume", optionsScreen);
		Obj("VolumeUI", volume, "VolumeLabel").At(2.5f, 0f, 0f, 3f, 1f);
		// The volume row runs decrease arrow, two digit slots 0.8 apart, then increase arrow, all
		// at z -1, in front of the label.
		GameObject volumeDecrease = Obj("Volume_Decrease", volume, "ArrowLeft", "Button", true).At(4.5f, 0f, -1f);
		GameObject[] volumeDigits = { Obj("VolumeDigit0", volume, "Number0").At(5.6f, 0f, -1f, 0.8f, 1f), Obj("VolumeDigit1", volume, "Number0").At(6.4f, 0f, -1f, 0.8f, 1f) };
		GameObject volumeIncrease = Obj("Volume_Increase", volume, "ArrowRight", "Button", true).At(7.5f, 0f, -1f);
		GameObject language = Obj("Language", optionsScreen);
		DropDown dropDown = language.AddComponent<DropDown>();
		dropDown.field = Obj("DropDown_Field", language, "DropDown_Closed", "DropDown_Menu", true).At(4f, 0f, 0f, 8f, 1f);
		dropDown.selectedOption = Obj("SelectedLanguage", language, "lang_English").At(4f, 0f, -1f, 8f, 1f);
		dropDown.translating = Obj("Translating", optionsScreen, "Translating");
		dropDown.updatingAnim = Obj("UpdatingAnim", optionsScreen, "UpdatingAnim");
		// The options are assets: they are kept out of the scene and are never woken, hit or
		// shown, so they serve only as templates.
		dropDown.option = new[] { Host.Asset(() => Obj("English", null, "lang_English", "DropDown_Option", true)),
		                          Host.Asset(() => Obj("Portuguese", null, "lang_Portuguese", "DropDown_Option", true)) };
		dropDown.selectedMaterial = Mat("lang_English");
		dropDown.defaultTexture = Texs("lang_English", "lang_Portuguese");
		dropDown.selectedTexture = Texs("lang_English_Selected", "lang_Portuguese_Selected");
		dropDown.dropDownField = Texs("DropDown_Closed", "DropDown_Open");
		Options options = Obj("OptionsControl", optionsScreen).AddComponent<Options>();
		options.optionsUI = optionsUI;
		options.optionsSky = optionsSky;
		options.cb_Sound = cbSound;
		options.cb_SoundUI = cbSoundUI;
		options.cb_Tutorial = cbTutorial;
		options.go_Volume = volume;
		options.go_Language = language;
		options.btnBack = Obj("Button_Back", optionsScreen, "btnBack", "Button", true);
		options.btnCredits = Obj("Button_Credits", optionsScreen, "btnCredits", "Button", true);
		options.volumeDecrease = volumeDecrease;
		options.volumeIncrease = volumeIncrease;
		options.digits = volumeDigits;
		options.checkBoxSound = Mat("cb_Checked");
		options.checkBoxTutorial = Mat("cb_Checked");
		options.cb_unchecked = Texs("cb_Unchecked", "cb_Unchecked_On");
		options.cb_checked = Texs("cb_Checked", "cb_Checked_On");
		options.txtBack = menu.txtBack;
		options.arrowLeft = Texs("ArrowLeft", "ArrowLeft_On", "ArrowLeft_Off");
		options.arrowRight = Texs("ArrowRight", "ArrowRight_On", "ArrowRight_Off");
		options.numbers = Numbered("Number", 10);

		// Level selection: five levels under one parent, each with its Play button and price tag.
		GameObject levelScreen = Obj("LevelSelection", screens);
		menu.levelSelection = levelScreen;
		LevelSelection selection = levelScreen.AddComponent<LevelSelection>();
		selection.levels = Obj("levels", levelScreen);
		// Range(1, 5) gives Level1 to Level5, so level[i] holds level i + 1; button, priceTag,
		// unlockedLevels and lockedLevels follow the same index.
		selection.level = Enumerable.Range(1, 5).Select(i => Obj("Level" + i, selection.levels, "Level" + i)).ToArray();
		selection.button = selection.level.Select(l => Obj("Play", l, "btnLS_Play", "Button", true)).ToArray();
		// The first level gets null and no price tag, so priceTag reads {null, tag, tag, tag,
		// tag}.
		selection.priceTag = selection.level.Select((l, i) => i == 0 ? null : Obj("PriceTag", l, "PriceTag1000")).ToArray();
		// The level screen's fog stands at z -2 and -2.5, in front of its levels, while the main
		// menu's stands at 0.
		selection.fog = new[] { Fog("LS_Fog1", levelScreen, H / -2f + H / 8f, -2f), Fog("LS_Fog2", levelScreen, H / -2f + H / 12f, -2.5f) };
		selection.arrowLeft = Obj("Arrow_Left", levelScreen, "LS_ArrowLeft", "Button", true);
		selection.arrowRight = Obj("Arrow_Right", levelScreen, "LS_ArrowRight", "Button", true);
		selection.btnBack = Obj("Button_Back", levelScreen, "btnBack", "Button", true);
		selection.loadingUI = LoadingUI();
		// The confirmation has no parent and no renderer of its own; its Yes and No buttons are
		// fractional children, sized by their parent's scale.
		selection.confirmation = Obj("Confirmation", null);
		selection.confirmationUI = Obj("ConfirmationUI", selection.confirmation, "ui_BuyLevel");
		selection.confirmationYes = Obj("Yes", selection.confirmation, "btn_Yes", "Button", true).At(-0.25f, -0.3f, -1f, 0.4f, 0.15f);
		selection.confirmationNo = Obj("No", selection.confirmation, "btn_No", "Button", true).At(0.25f, -0.3f, -1f, 0.4f, 0.15f);
		selection.matPlay = Mat("btnLS_Play");
		selection.matBuy = Mat("btnLS_Buy");
		selection.txtArrowLeft = Texs("LS_ArrowLeft", "LS_ArrowLeft_On", "LS_ArrowLeft_Off");
		selection.txtArrowRight = Texs("LS_ArrowRight", "LS_ArrowRight_On", "LS_ArrowRight_Off");
		selection.txtBack = menu.txtBack;
		selection.unlockedLevels = Texs("Level1", "Level2", "Level3", "Level4", "Level5");
		selection.lockedLevels = Texs("Level1_Locked", "Level2_Locked", "Level3_Locked", "Level4_Locked", "Level5_Locked");
		selection.bought = Clip("Bought", 1f);

		Currency();
		Toast();
		// The Loading component is given its own object, which Hidden keeps off screen until its
		// renderer is turned on.
		GameObject loading = Obj("Loading", null, "Loading").Hidden();
		loading.AddComponent<Loading>().loading = loading;
		// No At here: Credits.Awake stretches it to the screen, puts it one unit in front of the
		// camera at z -9 and turns its renderer and collider off until isShowing is raised.
		Obj("Credits", null, "Credits", null, true).AddComponent<Credits>();

		GameObject splashObject = Obj("SplashScreen", null);
		splashObject.AddComponent<AudioSource>();
		SplashScreen splash = splashObject.AddComponent<SplashScreen>();
		splash.splashScreen = Obj("Splash", splashObject, "Splash01", null, true).At(0f, 0f, -7f, W, H);
		// SplashWhite does not start with Mask, so while its alpha is 1 this full-screen mask at z
		// -8 hides everything farther back from show; its alpha must drop below 1 to let the rest
		// through.
		splash.mask = Obj("SplashMask", splashObject, "SplashWhite").At(0f, 0f, -8f, W, H);
		splash.logo = Obj("Logo", splashObject, "Logo").At(0f, 0f, -7.5f).Hidden();
		splash.splash = Texs("Splash01", "Splash02");
		splash.sound = Clip("LogoSound", 2f);
	}

	static void GameplayScene()
	{
		Camera();
		GameObject system = Obj("[GameSystem]", null);
		system.AddComponent<GameTime>();
		system.AddComponent<Weapons>();
		GameObject gui = Obj("GUI", null).With<AudioSource>();
		GameObject masks = Obj("Masks", gui);
		// All four mask textures start with Mask, so the masks never cover the game beneath; Mask
		// receives materials for pause, hurt and slow motion but none for double points.
		Obj("Mask", masks, "MaskPause");
		Obj("MaskHurt", masks, "MaskHurt");
		Obj("MaskPowerUp_SlowMotion", masks, "MaskSlowMotion");
		Obj("MaskPowerUp_DoublePoints", masks, "MaskDoublePoints");
		Mask mask = masks.AddComponent<Mask>();
		mask.matPause = Mat("MaskPause");
		mask.matHurt = Mat("MaskHurt");
		mask.matSlowMotion = Mat("MaskSlowMotion");
		// Background has no texture, so it has no renderer and is never listed.
		Obj("Background", null).AddComponent<SetBackground>();
		GameObject loadingUI = LoadingUI();

		// With<AudioSource>() returns the object, so the AddComponent after it yields the
		// PlayerController.
		PlayerController player = Obj("PlayerController", null).With<AudioSource>().AddComponent<PlayerController>();
		player.gameOverUI = Obj("GameOverUI", null);
		player.ui_GameOver = Obj("ui_GameOver", player.gameOverUI, "ui_GameOver").At(0f, 0.2f, -1f, 0.9f, 0.3f);
		player.ui_NewRecord = Obj("ui_NewRecord", player.gameOverUI, "gui_NewRecord").At(0f, 0.42f, -2f, 0.8f, 0.15f);
		player.btnExit = Obj("Exit", player.gameOverUI, "btn_Exit", "Button", true).At(-0.25f, -0.2f, -1f, 0.4f, 0.15f);
		player.btnRetry = Obj("Retry", player.gameOverUI, "btn_Retry", "Button", true).At(0.25f, -0.2f, -1f, 0.4f, 0.15f);
		player.exitingUI = Obj("ExitingUI", player.gameOverUI, "ui_Exit").At(0f, 0.1f, -1f, 1f, 0.5f);
		player.yesBtn = Obj("btn_Yes", player.gameOverUI, "btn_Yes", "Button", true).At(-0.25f, -0.2f, -2f, 0.4f, 0.15f);
		player.noBtn = Obj("btn_No", player.gameOverUI, "btn_No", "Button", true).At(0.25f, -0.2f, -2f, 0.4f, 0.15f);
		player.loadingUI = loadingUI;
		// LeaderboardUI takes a collider itself and sits at z -3, in front of the game-over panel
		// at z -1 to -2.
		player.leaderboardUI = Obj("LeaderboardUI", null, "ui_Leaderboard", null, true).At(0f, 0f, -3f);
		player.leaderboardYes = Obj("leaderboard_Yes", player.leaderboardUI, "btn_Yes", "Button", true).At(-0.25f, -0.3f, -1f, 0.4f, 0.3f);
		player.leaderboardNo = Obj("leaderboard_No", player.leaderboardUI, "btn_No", "Button", true).At(0.25f, -0.3f, -1f, 0.4f, 0.3f);
		player.sounds = new[] { Clip("Shot01", 0.3f), Clip("Shot02", 0.3f) };
		player.lifeBar = Obj("LifeBar", null);
		// Hearts stand 1.1 apart, at x -3.2, -2.1 and -1.0; hearts holds Heart first, then
		// Heart_Empty.
		player.heartLife = Enumerable.Range(0, 3).Select(i => Obj("Heart" + i, player.lifeBar, "Heart").At(i * 1.1f - 3.2f, -1f, 0f)).ToArray();
		player.hearts = new[] { Mat("Heart"), Mat("Heart_Empty") };

		GameObject pauseObject = Obj("Pause", null);
		Pause pause = pauseObject.AddComponent<Pause>();
		pause.pause = Obj("BtnPause", pauseObject, "BtnPause", "Button", true);
		pause.content = Obj("PauseContent", pauseObject, "PauseContent");
		pause.btnResume = Obj("btn_Resume", pause.content, "btn_Resume", "Button", true).At(0f, 0.1f, -1f, 0.6f, 0.15f);
		pause.btnExit = Obj("btn_Exit", pause.content, "btn_Exit", "Button", true).At(0f, -0.15f, -1f, 0.6f, 0.15f);
		pause.exitContent = Obj("ExitContent", pauseObject, "ui_Exit");
		pause.btnYes = Obj("btn_Yes", pause.exitContent, "btn_Yes", "Button", true).At(-0.25f, -0.3f, -1f, 0.4f, 0.3f);
		pause.btnNo = Obj("btn_No", pause.exitContent, "btn_No", "Button", true).At(0.25f, -0.3f, -1f, 0.4f, 0.3f);
		pause.loadingUI = loadingUI;
		pause.texPause = Texs("BtnPause", "BtnPause_On");

		GameObject scoreObject = Obj("Score", null);
		Score score = scoreObject.AddComponent<Score>();
		score.score = Obj("ScoreLabel", scoreObject, "Score").At(2f, -0.7f, 0f, 3f, 0.8f);
		// Score digits sit 0.8 apart at x 0.8 to 4.0; the high-score digits repeat that two units
		// lower, under their own parent, HighScoreDigits.
		score.go_Digits = Enumerable.Range(0, 5).Select(i => Digit("ScoreDigit" + i, scoreObject, 0.8f + i * 0.8f, -1.6f)).ToArray();
		score.highScore = Obj("HighScoreLabel", scoreObject, "Score_HighScore").At(2.5f, -2.7f, 0f, 4f, 0.8f);
		score.highScore_digits = Obj("HighScoreDigits", scoreObject);
		score.hs_Digits = Enumerable.Range(0, 5).Select(i => Digit("HighScoreDigit" + i, score.highScore_digits, 0.8f + i * 0.8f, -3.6f)).ToArray();
		score.numbers = Enumerable.Range(0, 10).Select(i => Mat("Number" + i)).ToArray();

		Obj("Spawner", null).With<AudioSource>().AddComponent<Spawner>().matSurvivor = Mat("char_survivor");
		Obj("PowerUps", null).With<AudioSource>().With<PowerUps>();
		GameObject tutorialObject = Obj("Tutorial", null);
		Tutorial tutorial = tutorialObject.AddComponent<Tutorial>();
		tutorial.tutorial = Obj("TutorialPage", tutorialObject, "TutorialPage");
		tutorial.nextBtn = Obj("Btn_Next", tutorialObject, "Btn_Next", "Button", true);
		tutorial.nextTex = Texs("Btn_Next", "Btn_Next_On");
		// Currency and Toast reuse the menu's builders, so this scene gets fresh objects with the
		// same layout.
		Currency();
		Toast();
		// Bomb's field gets a separate BombRadius material, not the one its renderer uses.
		Obj("Bomb", null, "BombRadius").At(0f, 0f, -1f).AddComponent<Bomb>().bombRadius = Mat("BombRadius");
	}
}
