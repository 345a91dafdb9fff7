/*
 * Runs the level-failed screen. When it is enabled it shows a banner and an interstitial ad unless
 * ads are off, and it grants no rewards. Home and Restart detach the HUD buttons and load the main
 * menu or the gameplay scene that matches EnvID.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailController : IMenuController
{
	public Text TotalCoinsText;

	public Text TotalScoreText;

	/// <summary>
	/// Found in OnEnable when not already set; Home and Restart use it.
	/// </summary>
	private GameMaster gamemaster;

	private void OnEnable()
	{
		if (!gamemaster)
		{
			gamemaster = FindObjectOfType<GameMaster>();
		}
		if (!DataCentre.noAds)
		{
			FBManager.Instance.ShowBanner(AudienceNetwork.AdPosition.BOTTOM);
			AdManager.Instance.ShowBanner();
		}
		if (!DataCentre.noAds)
		{
			FBManager.Instance.ShowInterstitial();
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	private void LevelFailAdInt1()
	{
		DataCentre.LevelFailAd = 1;
	}

	private void LevelFailAdInt0()
	{
		DataCentre.LevelFailAd = 0;
	}

	private void OnDisable()
	{
		FBManager.Instance.HideBanner();
	}

	private void Start()
	{
	}

	public void Home()
	{
		if (gamemaster.hudbuttons.transform.parent.name == "HUD")
		{
			gamemaster.hudbuttons.transform.parent = null;
		}
		Singleton<MenuManager>.Instance.LoadScene("MainMenu");
	}

	public void Restart()
	{
		if (gamemaster.hudbuttons.transform.parent.name == "HUD")
		{
			gamemaster.hudbuttons.transform.parent = null;
		}
		// The EnvID number is used as the build scene index; any other value loads nothing.
		if (DataCentre.EnvID == 1)
		{
			Singleton<MenuManager>.Instance.LoadScene(1);
		}
		else if (DataCentre.EnvID == 2)
		{
			Singleton<MenuManager>.Instance.LoadScene(2);
		}
		else if (DataCentre.EnvID == 3)
		{
			Singleton<MenuManager>.Instance.LoadScene(3);
		}
	}

	public override void Update()
	{
		TotalCoinsText.text = DataCentre.Coins.ToString();
		TotalScoreText.text = DataCentre.Score.ToString();
	}
}
