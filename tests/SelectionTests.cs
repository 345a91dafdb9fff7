/*
 * Walks the level-selection screen and the vehicle shop: environments and levels are chosen
 * against the unlock arrays, then vehicles are browsed, bought and played with coins. OpenVehicles
 * sets the coins pref before loading so the shop sees it, then opens the shop from level 0, which
 * needs no unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
	static string Caption(int level)
	{
		return GameObject.Find("Level" + level).GetComponent<Text>().text;
	}

	[Fact]
	public void AnUnlockedEnvironmentAndLevelAreChosenAndOpenVehicleSelection()
	{
		// UnlockEnvironment is zero-based, so index 1 opens environment 2. The level array is
		// indexed by level number, so [3] makes Level3 read Tap to Play and animate.
		DataCentre.UnlockEnvironment[1] = true;
		DataCentre.UnlockCrowBird_Environment02[3] = true;
		Load("LevelSelection");
		Run("tap Environments SelectEnvironment 2");
		Assert.Equal(2, DataCentre.EnvID);
		Assert.Equal("Tap to Play", Caption(3));
		Assert.True(GameObject.Find("Level3").GetComponent<Animator>().enabled);
		Run("tap Level3 OnClick");
		Assert.Equal(3, DataCentre.CurrentLevel);
		// The chosen level is stored per environment, here under SelectedLevel2.
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel2"));
		Assert.True(Shown("VehicleSelection") && !Shown("LevelMenu"));
	}

	[Fact]
	public void ALockedEnvironmentOrLevelIsNotChosen()
	{
		Load("LevelSelection");
		// Environment 3 is locked, so EnvID stays 1 from the base setup. Level1 of environment 1
		// is locked by default, so nothing is stored and the shop stays closed.
		Run("tap Environments SelectEnvironment 3", "tap Level1 OnClick");
		Assert.Equal(1, DataCentre.EnvID);
		Assert.Equal("Locked", Caption(1));
		Assert.False(GameObject.Find("Level1").GetComponent<Animator>().enabled);
		Assert.False(PlayerPrefs.HasKey("SelectedLevel1"));
		Assert.True(Shown("LevelMenu") && !Shown("VehicleSelection"));
	}

	static void OpenVehicles(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
		Load("LevelSelection");
		Run("tap Level0 OnClick");
	}

	[Fact]
	public void AVehicleIsBoughtWithEnoughCoinsAndPlayed()
	{
		OpenVehicles(3500);
		// Vehicle 0 needs no purchase. Window 1 shows Buy2, one above the window index, and costs
		// 3000, leaving 500 of 3500.
		Assert.True(Shown("PlayButton") && !Shown("Lock") && !Shown("Buy2"));
		Run("tap VehicleSelection NextWeapon");
		Assert.Equal(1, PlayerPrefs.GetInt("GunWindowInt"));
		Assert.True(Shown("Model1") && Shown("Properties1") && !Shown("Model0") && Shown("Lock") && Shown("Buy2") && !Shown("PlayButton"));
		Assert.Equal("Price: 3000", GameObject.Find("Price").GetComponent<Text>().text);
		Run("tap VehicleSelection BuyGun2", "wait 0.1");
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("GunPurchased2"));
		Assert.Contains("achievement 07 unlocked", output.ToString());
		Assert.True(Shown("PlayButton") && !Shown("Lock") && !Shown("Buy2"));
		Run("tap VehicleSelection Play");
		// Play saves the window index, 1, as CurrentWeapon and loads GamePlay01 for environment 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
		Assert.Equal("GamePlay01", Engine.scene);
	}

	[Fact]
	public void TooFewCoinsOpenThePopupAndThenTheFreeCashMenu()
	{
		OpenVehicles(4999);
		// Two NextWeapon taps reach window 2, whose price is more than 4999 coins, so nothing is
		// spent, bought or announced.
		Run("tap VehicleSelection NextWeapon", "tap VehicleSelection NextWeapon", "tap VehicleSelection BuyGun3");
		Assert.True(Shown("NotEnoughCoins"));
		Assert.Equal(4999, DataCentre.Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("GunPurchased3"));
		Assert.DoesNotContain("achievement", output.ToString());
		Run("tap VehicleSelection OkayForPopupClose");
		Assert.True(Shown("FreeCash") && !Shown("VehicleSelection") && !Shown("NotEnoughCoins"));
	}

	[Fact]
	public void BrowsingWrapsAtBothEndsAndBackLeaves()
	{
		OpenVehicles(0);
		// With six vehicles, numbered 0 to 5, Previous from 0 wraps to 5 and Next from 5 wraps to
		// 0.
		Run("tap VehicleSelection PrivousWeapon");
		Assert.Equal(5, PlayerPrefs.GetInt("GunWindowInt"));
		Assert.True(Shown("Model5") && Shown("Buy6"));
		Run("tap VehicleSelection NextWeapon");
		Assert.Equal(0, PlayerPrefs.GetInt("GunWindowInt"));
		Run("tap VehicleSelection Back");
		Assert.Equal("LevelSelection", Engine.scene);
		Assert.True(Shown("LevelMenu") && !Shown("VehicleSelection"));
	}
}
