// Stand-ins for the ad networks and the achievements service, not the services themselves: each
// call prints what it would show or unlock. The rewarded video plays out at once and rewards.
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdPosition
	{
		TOP,
		BOTTOM
	}
}

public class FBManager
{
	public static readonly FBManager Instance = new FBManager();

	public void ShowBanner(AudienceNetwork.AdPosition position)
	{
		Debug.Log("ad: banner " + position);
	}

	public void HideBanner()
	{
		Debug.Log("ad: banner hidden");
	}

	public void ShowInterstitial()
	{
		Debug.Log("ad: interstitial");
	}
}

public class AdManager
{
	public static readonly AdManager Instance = new AdManager();

	public void ShowBanner()
	{
		Debug.Log("ad: banner");
	}

	// Sequence 4 is the rewarded video: the reward callback follows it.
	public void ShowSequence(int sequence)
	{
		Debug.Log("ad: sequence " + sequence);
		if (sequence == 4)
		{
			RewardManager.Instance.ManageAllRewards();
		}
	}
}

public class GPGManager
{
	public static readonly GPGManager Instance = new GPGManager();

	void Unlock(int id)
	{
		Debug.Log("achievement " + id.ToString("00") + " unlocked");
	}

	public void UnlockAchievment01() { Unlock(1); }
	public void UnlockAchievment02() { Unlock(2); }
	public void UnlockAchievment03() { Unlock(3); }
	public void UnlockAchievment04() { Unlock(4); }
	public void UnlockAchievment05() { Unlock(5); }
	public void UnlockAchievment06() { Unlock(6); }
	public void UnlockAchievment07() { Unlock(7); }
	public void UnlockAchievment08() { Unlock(8); }
	public void UnlockAchievment09() { Unlock(9); }
	public void UnlockAchievment10() { Unlock(10); }
	public void UnlockAchievment11() { Unlock(11); }
}
