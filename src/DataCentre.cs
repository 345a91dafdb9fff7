using UnityEngine;

/// <summary>
/// The game's data: coins, score and the unlocks are saved to PlayerPrefs; the rest lasts while
/// the game runs. Environment 1 and the first level of each environment are always unlocked.
/// </summary>
public static class DataCentre
{
	public static bool noAds;
	public static int Coins;
	public static int Score;
	public static int EnvID = 1;
	public static int CurrentLevel;
	public static int LevelCompleteAd;
	public static int LevelFailAd;
	public static int LevelPauseAd;
	public static bool backButtonDisable;

	// One entry for each level 0 to 9.
	public static int[] LevelCompleteCash = { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400 };
	public static int[] LevelCompleteScore = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };

	public static bool[] UnlockCrowBird_Environment01 = new bool[10];
	public static bool[] UnlockCrowBird_Environment02 = new bool[10];
	public static bool[] UnlockCrowBird_Environment03 = new bool[10];
	public static bool[] UnlockEnvironment = new bool[3];

	public static void Save()
	{
		PlayerPrefs.SetInt("Coins", Coins);
		PlayerPrefs.SetInt("Score", Score);
		PlayerPrefs.SetInt("noAds", noAds ? 1 : 0);
		SaveFlags("UnlockCrowBird_Environment01_", UnlockCrowBird_Environment01);
		SaveFlags("UnlockCrowBird_Environment02_", UnlockCrowBird_Environment02);
		SaveFlags("UnlockCrowBird_Environment03_", UnlockCrowBird_Environment03);
		SaveFlags("UnlockEnvironment_", UnlockEnvironment);
	}

	public static void Load()
	{
		Coins = PlayerPrefs.GetInt("Coins");
		Score = PlayerPrefs.GetInt("Score");
		noAds = PlayerPrefs.GetInt("noAds") == 1;
		LoadFlags("UnlockCrowBird_Environment01_", UnlockCrowBird_Environment01);
		LoadFlags("UnlockCrowBird_Environment02_", UnlockCrowBird_Environment02);
		LoadFlags("UnlockCrowBird_Environment03_", UnlockCrowBird_Environment03);
		LoadFlags("UnlockEnvironment_", UnlockEnvironment);
	}

	private static void SaveFlags(string key, bool[] flags)
	{
		for (int i = 0; i < flags.Length; i++)
		{
			PlayerPrefs.SetInt(key + i, flags[i] ? 1 : 0);
		}
	}

	// Entry 0 stays unlocked whatever is saved.
	private static void LoadFlags(string key, bool[] flags)
	{
		for (int i = 0; i < flags.Length; i++)
		{
			flags[i] = i == 0 || PlayerPrefs.GetInt(key + i) == 1;
		}
	}
}
