/*
 * Plays the ad splash, scene 3, and the main menu, scene 0: the timed interstitial and garage
 * load, the panels that escape and buttons open, the sound and music switches kept in preferences,
 * and the quality steps. Assertions read what Run printed and which objects show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Theory]
	[InlineData("", true)]
	[InlineData("OFF", false)]
	public void AdSplashShowsTheInterstitialThenLoadsTheGarage(string music, bool plays)
	{
		Start(3, null, () => PlayerPrefs.SetString("MusicStatus", music));
		Assert.Equal(plays, Get<AudioSource>("AdSceneScript").enabled);
		Assert.DoesNotContain("interstitial ad shown", Run("wait 1.9"));
		// The interstitial shows at 2 seconds, and the garage loads 2 seconds after it.
		Assert.Contains("interstitial ad shown", Run("wait 0.1"));
		string later = Run("wait 1.9");
		Assert.DoesNotContain("scene 1", later);
		Assert.Contains("scene 1 Garage", later + Run("wait 0.1"));
	}

	[Fact]
	public void EscapeAndTheMenuButtonsOpenAndCloseThePanels()
	{
		Start(0);
		Assert.Contains("large native ad shown", Run("key escape"));
		Assert.True(Shows("QuitPanel") && !Shows("MainMenuPanel"));
		Assert.Contains("large native ad hidden", Run("key escape"));
		Assert.True(!Shows("QuitPanel") && Shows("MainMenuPanel"));

		Run("click MissionSelectionButton");
		Assert.True(Shows("SettingPanel") && !Shows("MainMenuPanel"));
		Run("key escape");
		Assert.True(!Shows("SettingPanel") && Shows("MainMenuPanel"));
		Run("click MissionSelectionButton", "click CloseButton");
		Assert.True(!Shows("SettingPanel") && Shows("MainMenuPanel"));

		// No only hides the panel; Yes ends with EngineHost.Quitting set, which the stub's
		// Application.Quit does.
		Run("key escape", "click NoButton");
		Assert.False(Shows("QuitPanel"));
		Assert.False(EngineHost.Quitting);
		Run("key escape", "click YesButton");
		Assert.True(EngineHost.Quitting);
	}

	[Fact]
	public void SoundAndMusicButtonsFlipTheirSettingsForTheNextScenesToo()
	{
		Start(0);
		Run("click MissionSelectionButton");
		// Switching sound off prints no click, while switching it back on does.
		Assert.DoesNotContain("sound click", Run("click SoundControlerButton"));
		Run("click MusicControlerButton");
		Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
		Assert.Equal("OFF", PlayerPrefs.GetString("MusicStatus"));
		Assert.Equal("SoundOff", Get<Image>("SoundControlerButton").sprite.name);
		Assert.Equal("MusicOff", Get<Image>("MusicControlerButton").sprite.name);
		Assert.False(Get<AudioSource>("UIController").enabled || Get<AudioSource>("MusicController").enabled);

		Run("click CloseButton", "click StoreButton");
		// The settings carry into the garage, whose StoreManager and music sources start disabled.
		Assert.False(Get<AudioSource>("StoreManager").enabled || Get<AudioSource>("MusicController").enabled);

		Run("key escape", "click MissionSelectionButton");
		// The sprite still shows sound off after the menu loads again.
		Assert.Equal("SoundOff", Get<Image>("SoundControlerButton").sprite.name);
		Assert.Contains("sound click", Run("click SoundControlerButton"));
		Assert.Contains("sound music", Run("click MusicControlerButton"));
		Assert.Equal("ON", PlayerPrefs.GetString("SoundStatus"));
		Assert.Equal("MusicOn", Get<Image>("MusicControlerButton").sprite.name);
		Assert.True(Get<AudioSource>("UIController").enabled && Get<AudioSource>("MusicController").enabled);
	}

	[Fact]
	public void QualityMovesUpAndDownAndStopsAtItsEnds()
	{
		Start(0);
		Run("click MissionSelectionButton");
		// Quality starts at 3 in the stub; eight steps up stop at 5, and eight down stop at 0.
		for (int i = 0; i < 8; i++)
			Run("click Increase");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Run("click Decrease");
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		for (int i = 0; i < 8; i++)
			Run("click Decrease");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}
}
