using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a level: shows the chosen bus and control layout, and counts the time down once a second
/// while the HUD shows. When the time is up the HUD opens the revive panel.
/// </summary>
public class GameMaster : MonoBehaviour
{
	public static GameMaster instance;
	public static bool islevelComplete;

	public float totalGameTime;
	public float currentGameTime;
	public float departureTime;
	public float bonusreduced;
	public float bonusScore;

	public GameObject[] buses;
	public GameObject hudbuttons;
	public HUDMenuController hudmenuController;
	public Coroutine gameCoroutine;

	void Awake()
	{
		instance = this;
		islevelComplete = false;
		if (!hudmenuController)
		{
			hudmenuController = FindObjectOfType<HUDMenuController>();
		}
	}

	void Start()
	{
		// The vehicle chosen on the vehicle selection screen.
		for (int i = 0; i < buses.Length; i++)
		{
			buses[i].SetActive(i == PlayerPrefs.GetInt("CurrentWeapon"));
		}
		currentGameTime = totalGameTime;
		carcontrol();
		gameCoroutine = StartCoroutine(timeDown());
	}

	public IEnumerator timeDown()
	{
		while (true)
		{
			yield return new WaitForSeconds(1);
			if (hudmenuController.gameObject.activeSelf)
			{
				currentGameTime--;
				departureTime++;
				bonusreduced--;
				if (currentGameTime <= 0)
				{
					hudmenuController.OnLevelFailed();
				}
			}
		}
	}

	/// <summary>
	/// Shows the control layout that PlayerPrefs "CarControl" holds and hides the others.
	/// </summary>
	public void carcontrol()
	{
		for (int i = 0; i < hudbuttons.transform.childCount; i++)
		{
			hudbuttons.transform.GetChild(i).gameObject.SetActive(i == PlayerPrefs.GetInt("CarControl"));
		}
	}
}
