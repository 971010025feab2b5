/*
 * Checks how LocalUI.Awake picks the interface language. On a first run it follows the system
 * language, Portuguese or otherwise English, and saves that choice. Once FirstTime is set it reads
 * the saved choice instead, and either way it loads that language's textures.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LocalisationTests
{
	public LocalisationTests()
	{
		// A fresh, empty store and no loaded textures make each test begin as a first run.
		PlayerPrefs.file = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		LocalUI.play = null;
	}

	[Fact]
	public void PortugueseSystemOnFirstRunSavesPortugueseAndLoadsItsTextures()
	{
		Application.systemLanguage = SystemLanguage.Portuguese;
		LocalUI.Awake();
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("[GUI]/ptbr/btnPlay", LocalUI.play[0].name);
		Assert.Equal("[GUI]/ptbr/Tutorial/Tutorial06", LocalUI.tutorial[5].name);
	}

	[Fact]
	public void AnyOtherSystemLanguageGivesEnglish()
	{
		Application.systemLanguage = SystemLanguage.French;
		LocalUI.Awake();
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.Equal("[GUI]/eng/btnPlay", LocalUI.play[0].name);
	}

	[Fact]
	public void SavedLanguageIsReadBackOnceFirstTimeIsSet()
	{
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("FirstTime", 1);
		Application.systemLanguage = SystemLanguage.English;
		LocalUI.Awake();
		Assert.Equal(Localisation.Language.portugueseBR, Settings.language);
		Assert.Equal("[GUI]/ptbr/btnPlay", LocalUI.play[0].name);
	}
}
