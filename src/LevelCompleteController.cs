/*
 * Runs the level-complete screen. Each time it is enabled it reads the finished run from the
 * scene's GameMaster, works out cash, bonus and score, and adds them to the stored Coins and Score
 * totals. It then unlocks the next level of the current environment and unlocks achievements, and
 * shows ads unless ads are switched off. Update keeps the running totals on screen. The Home,
 * Restart and Next buttons detach the HUD buttons where needed and load another scene through
 * MenuManager.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompleteController : IMenuController
{
	public Text levelcashText;

	public Text levelbonusText;

	public Text totalCashText;

	public Text LeveldepartureTime;

	public Text levelScoretext;

	public int levelCash;

	public int levelscore;

	public int levelBonus;

	public int totalCash;

	public Text TotalCoinsText;

	public Text TotalScoreText;

	private int minutes;

	private int sec;

	public GameObject NextButton01;

	public GameObject NextButton02;

	public GameObject LastLEvelText;

	public IMenuController levelSelection;

	public IMenuController birdSelection;

	public IMenuController menuSelection;

	public GameMaster gamemaster;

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
		// Splits the time into whole minutes and seconds, with seconds padded to two digits; for
		// example 125.7 becomes minutes 2, sec floor(5.7) = 5, shown as "2 : 05".
		if (gamemaster)
		{
			 minutes = (int)Mathf.Floor(gamemaster.departureTime / 60f);
			 sec = (int)Mathf.Floor(gamemaster.departureTime - minutes * 60);
			LeveldepartureTime.text = minutes + " : " + sec.ToString("00");
		}
		// A negative bonus counts as 0; Convert.ToInt32 rounds to the nearest whole number, so
		// 12.6 becomes 13.
		if (gamemaster.bonusreduced >= 0f)
		{
			levelBonus = Convert.ToInt32(gamemaster.bonusreduced);
		}
		else
		{
			levelBonus = 0;
		}
		// Base cash and base score come from per-level tables indexed by CurrentLevel.
		levelCash = DataCentre.LevelCompleteCash[DataCentre.CurrentLevel];
		Debug.Log("jkhfkljff" + DataCentre.LevelCompleteScore[DataCentre.CurrentLevel] + gamemaster.bonusScore * 10f);
		// Each bonus point adds 5 to the score; for example a base of 100 and a bonusScore of 3
		// gives 115.
		levelscore = Convert.ToInt32(DataCentre.LevelCompleteScore[DataCentre.CurrentLevel] + gamemaster.bonusScore * 5f);
		levelcashText.text = (levelCash + levelBonus).ToString();
		// The awarded amounts are added to the persistent totals, so enabling this screen again
		// for the same run adds them a second time.
		DataCentre.Coins += levelCash + levelBonus;
		DataCentre.Save();
		levelScoretext.text = levelscore.ToString();
		DataCentre.Score += levelscore;
		DataCentre.Save();
		GPGManager.Instance.UnlockAchievment01();
		if (DataCentre.EnvID == 1)
		{
			// The unlock counter only rises when the player finishes the highest unlocked level,
			// so replaying an earlier level moves nothing; for example Unlock1 = 3 and
			// SelectedLevel1 = 3 gives 4. It stops at 9.
			if (PlayerPrefs.GetInt("SelectedLevel1") == PlayerPrefs.GetInt("Unlock1") && PlayerPrefs.GetInt("Unlock1") < 9)
			{
				PlayerPrefs.SetInt("Unlock1", PlayerPrefs.GetInt("Unlock1") + 1);
			}
			if (DataCentre.CurrentLevel == 4)
			{
				GPGManager.Instance.UnlockAchievment02();
			}
		
			// Levels 0 to 8 unlock the entry at CurrentLevel + 1, so the unlock arrays are indexed
			// up to 9; level 9 is the last level of the environment.
			if (DataCentre.CurrentLevel <= 8)
			{
				DataCentre.UnlockCrowBird_Environment01[DataCentre.CurrentLevel + 1] = true;
				DataCentre.Save();
				LastLEvelText.SetActive(false);
			}
			else
			{
				if (DataCentre.CurrentLevel == 9)
				{
					DataCentre.UnlockEnvironment[1] = true;
					DataCentre.Save();
					GPGManager.Instance.UnlockAchievment03();
				}
				LastLEvelText.GetComponent<Text>().text = "You completed Snow Track in Scene 01! Now Start Scene 02";
				LastLEvelText.SetActive(true);
			}
		}
		else if (DataCentre.EnvID == 2)
		{
			if (PlayerPrefs.GetInt("SelectedLevel2") == PlayerPrefs.GetInt("Unlock2") && PlayerPrefs.GetInt("Unlock2") < 9)
			{
				PlayerPrefs.SetInt("Unlock2", PlayerPrefs.GetInt("Unlock2") + 1);
			}
			if (DataCentre.CurrentLevel == 0)
			{
				GPGManager.Instance.UnlockAchievment04();
			}
			else if (DataCentre.CurrentLevel == 4)
			{
				GPGManager.Instance.UnlockAchievment05();
			}
			if (DataCentre.CurrentLevel <= 8)
			{
				DataCentre.UnlockCrowBird_Environment02[DataCentre.CurrentLevel + 1] = true;
				DataCentre.Save();
				LastLEvelText.SetActive(false);
			}
			else
			{
				if (DataCentre.CurrentLevel == 9)
				{
					GPGManager.Instance.UnlockAchievment06();
				}
				LastLEvelText.GetComponent<Text>().text = "You completed Grass Track in Scene 02! Next Scene Comming Soon";
				LastLEvelText.SetActive(true);
			}
		}
		else if (DataCentre.EnvID == 3)
		{
			// Environment 3 leaves the PlayerPrefs counters alone and sets no message, so
			// LastLEvelText keeps whatever text it already holds.
			if (DataCentre.CurrentLevel <= 8)
			{
				DataCentre.UnlockCrowBird_Environment03[DataCentre.CurrentLevel + 1] = true;
				DataCentre.Save();
				LastLEvelText.SetActive(false);
			}
			else
			{
				if (DataCentre.CurrentLevel == 9)
				{
					DataCentre.UnlockEnvironment[2] = true;
					DataCentre.Save();
				}
				LastLEvelText.SetActive(true);
			}
		}
		DataCentre.Save();
		if (!DataCentre.noAds)
		{
			FBManager.Instance.ShowInterstitial();
		}
		// Keeps the display on while this screen shows.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	private void LevelCompleteAdInt1()
	{
		DataCentre.LevelCompleteAd = 1;
	}

	private void LevelCompleteAdInt0()
	{
		DataCentre.LevelCompleteAd = 0;
	}

	private void OnDisable()
	{
		FBManager.Instance.HideBanner();
	}

	/// <summary>
	/// Refreshes every frame so the totals show any change made to Coins or Score, including the
	/// amounts added in OnEnable.
	/// </summary>
	public override void Update()
	{
		TotalCoinsText.text = DataCentre.Coins.ToString();
		TotalScoreText.text = DataCentre.Score.ToString();
	}

	public void Home()
	{
		// Moves the HUD buttons out of their "HUD" parent to the scene root before the scene
		// changes.
		if (gamemaster.hudbuttons.transform.parent.name == "HUD")
		{
			gamemaster.hudbuttons.transform.parent = null;
		}
		Singleton<MenuManager>.Instance.LoadScene("MainMenu");
		if (!DataCentre.noAds)
		{
			AdManager.Instance.ShowSequence(2);
		}
	}

	/// <summary>
	/// EnvID 1, 2 and 3 reload build scenes 1, 2 and 3; any other value does nothing. Environment 3
	/// does not detach the HUD buttons.
	/// </summary>
	public void Restart()
	{
		if (DataCentre.EnvID == 1)
		{
			if (gamemaster.hudbuttons.transform.parent.name == "HUD")
			{
				gamemaster.hudbuttons.transform.parent = null;
			}
			LoadGamePlay01();
		}
		else if (DataCentre.EnvID == 2)
		{
			if (gamemaster.hudbuttons.transform.parent.name == "HUD")
			{
				gamemaster.hudbuttons.transform.parent = null;
			}
			LoadGamePlay02();
		}
		else if (DataCentre.EnvID == 3)
		{
			LoadGamePlay03();
		}
	}

	/// <summary>
	/// Below level 9 the next menu is level selection, and at level 9 it is the main menu
	/// selection. The MainMenu scene is then loaded whatever the EnvID.
	/// </summary>
	public void NextButton()
	{
		if (DataCentre.EnvID == 1)
		{
			if (gamemaster.hudbuttons.transform.parent.name == "HUD")
			{
				gamemaster.hudbuttons.transform.parent = null;
			}
			if (DataCentre.CurrentLevel < 9)
			{
				SwitchNextMenu(levelSelection);
			}
			else if (DataCentre.CurrentLevel == 9)
			{
				SwitchNextMenu(menuSelection);
			}
		}
		else if (DataCentre.EnvID == 2)
		{
			if (gamemaster.hudbuttons.transform.parent.name == "HUD")
			{
				gamemaster.hudbuttons.transform.parent = null;
			}
			if (DataCentre.CurrentLevel < 9)
			{
				SwitchNextMenu(levelSelection);
			}
			else if (DataCentre.CurrentLevel == 9)
			{
				SwitchNextMenu(menuSelection);
			}
		}
		else if (DataCentre.EnvID == 3)
		{
			if (DataCentre.CurrentLevel < 9)
			{
				SwitchNextMenu(levelSelection);
			}
			else if (DataCentre.CurrentLevel == 9)
			{
				SwitchNextMenu(menuSelection);
			}
		}
		Singleton<MenuManager>.Instance.LoadScene("MainMenu");
		DataCentre.backButtonDisable = true;
		Debug.Log("Current Level Value : " + DataCentre.CurrentLevel);
	}

	private void LoadGamePlay01()
	{
		Singleton<MenuManager>.Instance.LoadScene(1);
	}

	private void LoadGamePlay02()
	{
		Singleton<MenuManager>.Instance.LoadScene(2);
	}

	private void LoadGamePlay03()
	{
		Singleton<MenuManager>.Instance.LoadScene(3);
	}
}
