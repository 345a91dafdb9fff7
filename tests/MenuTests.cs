/*
 * Drives the boot sequence and the main menu's buttons, checking scenes by Engine.scene, panels by
 * name, and side effects in PlayerPrefs and the printed output.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootLoadsDataThenUnityIAPThenMainMenuKeepingTheMusic()
	{
		PlayerPrefs.SetInt("Coins", 700);
		Load("Splash");
		// A time scale of 0 does not hold up boot: still Splash at 1.9 seconds with data loaded
		// and the ad sequence started, UnityIAP by 2.1 with the music object kept, then MainMenu
		// about 2 seconds later.
		Time.timeScale = 0;
		Run("wait 1.9");
		Assert.Equal(700, DataCentre.Coins);
		Assert.Contains("ad: sequence 0", output.ToString());
		Assert.Equal("Splash", Engine.scene);
		Run("wait 0.2");
		Assert.Equal("UnityIAP", Engine.scene);
		Assert.True(Shown("BackgroundMusic"));
		Run("wait 2.1");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void SoundAndMusicButtonsSwapAndMuteTheCamera()
	{
		Load("MainMenu");
		// Each tap swaps an on button for its off button. After Sound and Music the Sound pref is
		// 1 and the camera's AudioSource is muted; the off buttons undo both.
		Run("tap FunctionScript Sound", "tap FunctionScript Music");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("SoundOffButton") && !Shown("SoundButton") && Shown("MusicOffButton") && !Shown("MusicButton"));
		Assert.True(GameObject.Find("MainCamera").GetComponent<AudioSource>().mute);
		Run("tap FunctionScript SoundOff", "tap FunctionScript MusicOff");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Shown("SoundButton") && !Shown("SoundOffButton") && Shown("MusicButton") && !Shown("MusicOffButton"));
		Assert.False(GameObject.Find("MainCamera").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void ExitPanelReplacesTheMainPanelAndYesQuits()
	{
		Load("MainMenu");
		Run("tap FunctionScript Exit");
		Assert.True(Shown("ExitMenuPanel") && !Shown("MainMenuPanel"));
		Run("tap FunctionScript ExitNo");
		Assert.True(Shown("MainMenuPanel") && !Shown("ExitMenuPanel"));
		Run("tap FunctionScript ExitYes");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void MoreGamesAndRateOpenTheStore()
	{
		Load("MainMenu");
		Run("tap FunctionScript MoreGames", "tap FunctionScript Rate");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Load("MainMenu");
		Run("tap FunctionScript Play");
		Assert.Equal("LevelSelection", Engine.scene);
	}

	[Fact]
	public void MarketingIconsShowFromTheReleaseDateOnly()
	{
		Load("MainMenu");
		Run("wait 0.1");
		Assert.True(Shown("MarketingIcon0"));
		Load("MainMenu");
		// Year changes before the next frame runs Start, so the icons are judged against a release
		// date a year ahead and stay hidden.
		Get<MarketingScript>().Year = DateTime.Now.Year + 1;
		Run("wait 0.1");
		Assert.False(Shown("MarketingIcon0"));
	}
}
