/*
 * Checks two rules outside any level: how an ad reward is counted, and what DataCentre keeps
 * across Save and Load.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Theory]
	[InlineData(1, "AdsIncrement2000")]
	[InlineData(2, "AdsIncrement5000")]
	[InlineData(3, "AdsIncrement10000")]
	[InlineData(4, "AdsIncrement20000")]
	public void AnAdRewardCountsOnceWithinItsSecond(int rewardType, string key)
	{
		Load("Splash");
		RewardManager rewards = RewardManager.Instance;
		rewards.RewardType = rewardType;
		rewards.is3000 = rewards.is5000 = rewards.is10000 = rewards.is20000 = 1;
		// Two taps in one second count once, and a tap a second later still does not count until
		// the is flags are set back to 1; then the count reaches 2.
		Run("tap RewardManager ManageAllRewards", "tap RewardManager ManageAllRewards");
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Run("wait 1", "tap RewardManager ManageAllRewards");
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		rewards.is3000 = rewards.is5000 = rewards.is10000 = rewards.is20000 = 1;
		Run("tap RewardManager ManageAllRewards");
		Assert.Equal(2, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void SavedUnlocksComeBackAndTheFirstEntriesStayUnlocked()
	{
		DataCentre.Coins = 42;
		DataCentre.UnlockCrowBird_Environment02[4] = true;
		// Index 0 entries come back unlocked after Load even when saved as false, while the other
		// entries return as saved.
		DataCentre.UnlockEnvironment[0] = false;
		DataCentre.Save();
		DataCentre.Coins = 0;
		DataCentre.UnlockCrowBird_Environment02[4] = false;
		DataCentre.Load();
		Assert.Equal(42, DataCentre.Coins);
		Assert.True(DataCentre.UnlockCrowBird_Environment02[4]);
		Assert.False(DataCentre.UnlockCrowBird_Environment02[5]);
		Assert.True(DataCentre.UnlockEnvironment[0] && DataCentre.UnlockCrowBird_Environment03[0]);
	}
}
