/*
 * Runs a weapon-selection menu where a saved index from 0 to 5 picks the weapon window and
 * properties panel on show. Each frame, Update sets the locked overlay, the matching buy button,
 * the price label and the play button from the PlayerPrefs purchase flags. NextWeapon and
 * PrivousWeapon cycle and save the index. The BuyGun methods spend coins and set the flag that the
 * next Update reads, and Play saves the choice before loading the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponSelection : IMenuController
{
	/// <summary>
	/// Index of the weapon on show, kept between 0 and 5 by the cycling methods and saved under
	/// GunWindowInt; any other value matches no branch, so nothing is toggled.
	/// </summary>
	public int gunWindowInt;
	/// <summary>
	/// Both arrays are indexed directly by gunWindowInt, so each needs at least six entries; only
	/// one entry of each is active at a time.
	/// </summary>
	public GameObject[] gunWindows;
    public GameObject[] BusProperties;
	public GameObject gunLockedControl;
	public GameObject buy2;
	public GameObject buy3;
	public GameObject buy4;
	public GameObject buy5;
	public GameObject buy6;
	/// <summary>
	/// Needs at least five entries, because Update clears every element each frame and writes one
	/// price into slot gunWindowInt minus 1, so inspector values do not survive.
	/// </summary>
	public string[] BusesPrice;
	public Text PriceText;
	public GameObject playButton;
	public Text TotalCoinsText;
	public Text TotalScoreText;

	public GameObject popUp;
	public IMenuController freecashPanelAds;

	void OnEnable()
	{
		// Called before noAds is read here and before Update shows Coins and Score.
		DataCentre.Load();
		if (!(DataCentre.noAds))
		{
			AdManager.Instance.ShowBanner();
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Restores the last viewed weapon; PlayerPrefs returns 0 for a key never saved, so a first
		// run starts on window 0.
		gunWindowInt = PlayerPrefs.GetInt ("GunWindowInt");

	}

	void Start()
	{
		// Reads the same key as OnEnable, which Unity runs first on the first enable.
		gunWindowInt = PlayerPrefs.GetInt ("GunWindowInt");
	}

	void Update()
	{
		// Panels are set first and the lock state after, from the current index on every frame, so
		// a purchase or a cycle shows on the next frame without any refresh call.
		ManagingGunWindows ();

		TotalCoinsText.text = DataCentre.Coins.ToString ();
		TotalScoreText.text = DataCentre.Score.ToString ();

		// Window 0 has no price or buy button. gunLockedControl is hidden only when GunPurchased1
		// reads 0, which includes the key never being set; for any other value it keeps what an
		// earlier frame left.
		if (gunWindowInt == 0) {
			if (PlayerPrefs.GetInt ("GunPurchased1") == 0)
			{  
				gunLockedControl.SetActive (false);
			}
			playButton.SetActive (true);
			// The loop leaves PriceText showing the last, empty element; with an empty array
			// PriceText is not touched.
			for (int i = 0; i < BusesPrice.Length; i++) {
				BusesPrice [i] = "";
				PriceText.text = "" + BusesPrice [i];
			}
			buy2.SetActive (false);
			buy3.SetActive (false);
			buy4.SetActive (false);
			buy5.SetActive (false);
			buy6.SetActive (false);
		} else if (gunWindowInt == 1) {
			// Windows 1 to 5 share one pattern: window n reads GunPurchased(n+1). When it is 1,
			// the overlay and every buy button hide and play shows; otherwise the overlay,
			// buy(n+1) and BusesPrice[n-1] show and play hides.
			if (PlayerPrefs.GetInt ("GunPurchased2") == 1)
			{
				gunLockedControl.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy4.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (true);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
					PriceText.text = "" + BusesPrice [i];
				}
			} else {
				// Locked window 1 shows only buy2 and the label Price: 3000, the same amount
				// BuyGun2 checks.
				gunLockedControl.SetActive (true);
				buy2.SetActive (true);
				buy3.SetActive (false);
				buy4.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (false);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
				}
				BusesPrice [0] = "3000";
				PriceText.text = "Price: " + BusesPrice [0];
			}
		} else if (gunWindowInt == 2) {
			if (PlayerPrefs.GetInt ("GunPurchased3") == 1)
			{
				gunLockedControl.SetActive (false);
				buy3.SetActive (false);
				buy2.SetActive (false);
				buy4.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (true);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
					PriceText.text = "" + BusesPrice [i];
				}
			} else {
				gunLockedControl.SetActive (true);
				buy3.SetActive (true);
				buy2.SetActive (false);
				buy4.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (false);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
				}
				BusesPrice [1] = "5000";
				PriceText.text = "Price: " + BusesPrice [1];
			}
		} else if (gunWindowInt == 3) {
			if (PlayerPrefs.GetInt ("GunPurchased4") == 1)
			{
				gunLockedControl.SetActive (false);
				buy4.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (true);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
					PriceText.text = "" + BusesPrice [i];
				}
			} else {
				gunLockedControl.SetActive (true);
				buy4.SetActive (true);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (false);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
				}
				BusesPrice [2] = "10000";
				PriceText.text = "Price: " + BusesPrice [2];
			}
		} else if (gunWindowInt == 4) {
			// Window 4 uses buy5, GunPurchased5 and slot 3 of BusesPrice, so the window index, the
			// button number and the price slot each differ by one.
			if (PlayerPrefs.GetInt ("GunPurchased5") == 1)
			{
				gunLockedControl.SetActive (false);
				buy4.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (true);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
					PriceText.text = "" + BusesPrice [i];
				}
			} else {
				gunLockedControl.SetActive (true);
				buy4.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (true);
				buy6.SetActive (false);
				playButton.SetActive (false);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
				}
				BusesPrice [3] = "15000";
				PriceText.text = "Price: " + BusesPrice [3];
			}
		} else if (gunWindowInt == 5) {
			if (PlayerPrefs.GetInt ("GunPurchased6") == 1)
			{
				gunLockedControl.SetActive (false);
				buy4.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (false);
				playButton.SetActive (true);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
					PriceText.text = "" + BusesPrice [i];
				}
			} else {
				gunLockedControl.SetActive (true);
				buy4.SetActive (false);
				buy2.SetActive (false);
				buy3.SetActive (false);
				buy5.SetActive (false);
				buy6.SetActive (true);
				playButton.SetActive (false);
				for (int i = 0; i < BusesPrice.Length; i++) {
					BusesPrice [i] = "";
				}
				BusesPrice [4] = "20000";
				PriceText.text = "Price: " + BusesPrice [4];
			}
		}
	}

	public void Back()
	{
		// Loads the scene named LevelSelection; selection and purchases stay stored in
		// PlayerPrefs.
		Application.LoadLevel ("LevelSelection");
	}

	public void Play()
	{
		// Saved under CurrentWeapon before the scene loads. Play does not check the purchase flag
		// itself; Update hides the play button while the weapon is locked.
		PlayerPrefs.SetInt ("CurrentWeapon", gunWindowInt);
		if (!(DataCentre.noAds))
		{
			FBManager.Instance.ShowInterstitial();
		}
		// EnvID is the build index of the environment's gameplay scene.
		Singleton<MenuManager>.Instance.LoadScene(DataCentre.EnvID);
	}

	public void NextWeapon()
	{
		// Wraps forward from 5 to 0 and saves at once, so reopening the menu shows the same
		// weapon.
		gunWindowInt++;
		if (gunWindowInt > 5) {
			gunWindowInt = 0;
		} 
		PlayerPrefs.SetInt ("GunWindowInt", gunWindowInt);
	}

	public void PrivousWeapon()
	{
		// Wraps backward from 0 to 5, then saves as NextWeapon does.
		gunWindowInt--;
		if (gunWindowInt < 0) {
			gunWindowInt = 5;
		} 
		PlayerPrefs.SetInt ("GunWindowInt", gunWindowInt);
	}

	public void BuyGun2()
	{
		// Coins must be at least the price: with 3000 coins the purchase goes through and leaves
		// 0, while with 2999 only the popup opens and nothing is spent.
		if (DataCentre.Coins >= 3000) {
			DataCentre.Coins -= 3000;
			// Coins are saved before the flag is set; the next Update reads GunPurchased2 and
			// switches window 1 to its unlocked state.
			DataCentre.Save ();
			PlayerPrefs.SetInt ("GunPurchased2", 1);  // 0 = false  & 1 = true
			buy2.SetActive (false);
			GPGManager.Instance.UnlockAchievment07();
			BusesPrice [0] = "";
			PriceText.text = "" + BusesPrice [0];
		}        
		else 
		{
			popUp.SetActive(true);
		}
		
	}

	public void BuyGun3()
	{
		// Same flow as BuyGun2 at 5000 coins for window 2, so 12000 coins leave 7000.
		if (DataCentre.Coins >= 5000) {
			DataCentre.Coins -= 5000;
			DataCentre.Save ();
			PlayerPrefs.SetInt ("GunPurchased3", 1);
			buy3.SetActive (false);
			GPGManager.Instance.UnlockAchievment08();
			BusesPrice [1] = "";
			PriceText.text = "" + BusesPrice [1];
		} 
		else 
		{
			popUp.SetActive(true);
		}
	}

	public void BuyGun4()
	{
		// Same flow at 10000 coins for window 3.
		if (DataCentre.Coins >= 10000) {
			DataCentre.Coins -= 10000;
			DataCentre.Save ();
			PlayerPrefs.SetInt ("GunPurchased4", 1);
			buy4.SetActive (false);
			GPGManager.Instance.UnlockAchievment09();
			BusesPrice [2] = "";
			PriceText.text = "" + BusesPrice [2];
		} 
		else 
		{
			popUp.SetActive(true);
		}
	}

	public void BuyGun5()
	{
		// Same flow at 15000 coins for window 4.
		if (DataCentre.Coins >= 15000) {
			DataCentre.Coins -= 15000;
			DataCentre.Save ();
			PlayerPrefs.SetInt ("GunPurchased5", 1);
			buy5.SetActive (false);
			GPGManager.Instance.UnlockAchievment10();
			BusesPrice [3] = "";
			PriceText.text = "" + BusesPrice [3];
		} 
		else 
		{
			popUp.SetActive(true);
		}
	}

	public void BuyGun6()
	{
		// Same flow at 20000 coins for window 5, the highest price.
		if (DataCentre.Coins >= 20000) {
			DataCentre.Coins -= 20000;
			DataCentre.Save ();
			PlayerPrefs.SetInt ("GunPurchased6", 1);
			buy6.SetActive (false);
			GPGManager.Instance.UnlockAchievment11();
			BusesPrice [4] = "";
			PriceText.text = "" + BusesPrice [4];
		} 
		else 
		{
			popUp.SetActive(true);
		}
	}

	/// <summary>
	/// Each branch activates element gunWindowInt of both arrays and deactivates the other five, so
	/// the order of the SetActive calls inside a branch does not change the result.
	/// </summary>
	void ManagingGunWindows()//Manages gun windows that shows gun when called
	{
		if (gunWindowInt == 0) {
			gunWindows [0].SetActive (true);
			gunWindows [1].SetActive (false);
			gunWindows [2].SetActive (false);
			gunWindows [3].SetActive (false);
			gunWindows [4].SetActive (false);
			gunWindows [5].SetActive (false);
            BusProperties[0].SetActive(true);
            BusProperties[1].SetActive(false);
            BusProperties[2].SetActive(false);
            BusProperties[3].SetActive(false);
            BusProperties[4].SetActive(false);
            BusProperties[5].SetActive(false);
        } else if (gunWindowInt == 1) {
			gunWindows [1].SetActive (true);
			gunWindows [0].SetActive (false);
			gunWindows [2].SetActive (false);
			gunWindows [3].SetActive (false);
			gunWindows [4].SetActive (false);
			gunWindows [5].SetActive (false);
            BusProperties[1].SetActive(true);
            BusProperties[0].SetActive(false);
            BusProperties[2].SetActive(false);
            BusProperties[3].SetActive(false);
            BusProperties[4].SetActive(false);
            BusProperties[5].SetActive(false);
        } else if (gunWindowInt == 2) {
			gunWindows [2].SetActive (true);
			gunWindows [1].SetActive (false);
			gunWindows [0].SetActive (false);
			gunWindows [3].SetActive (false);
			gunWindows [4].SetActive (false);
			gunWindows [5].SetActive (false);
            BusProperties[2].SetActive(true);
            BusProperties[1].SetActive(false);
            BusProperties[0].SetActive(false);
            BusProperties[3].SetActive(false);
            BusProperties[4].SetActive(false);
            BusProperties[5].SetActive(false);
        } else if (gunWindowInt == 3) {
			gunWindows [3].SetActive (true);
			gunWindows [1].SetActive (false);
			gunWindows [2].SetActive (false);
			gunWindows [0].SetActive (false);
			gunWindows [4].SetActive (false);
			gunWindows [5].SetActive (false);
            BusProperties[3].SetActive(true);
            BusProperties[1].SetActive(false);
            BusProperties[2].SetActive(false);
            BusProperties[0].SetActive(false);
            BusProperties[4].SetActive(false);
            BusProperties[5].SetActive(false);
        } else if (gunWindowInt == 4) {
			gunWindows [3].SetActive (false);
			gunWindows [1].SetActive (false);
			gunWindows [2].SetActive (false);
			gunWindows [0].SetActive (false);
			gunWindows [4].SetActive (true);
			gunWindows [5].SetActive (false);
            BusProperties[3].SetActive(false);
            BusProperties[1].SetActive(false);
            BusProperties[2].SetActive(false);
            BusProperties[0].SetActive(false);
            BusProperties[4].SetActive(true);
            BusProperties[5].SetActive(false);
        } else if (gunWindowInt == 5) {
			gunWindows [3].SetActive (false);
			gunWindows [1].SetActive (false);
			gunWindows [2].SetActive (false);
			gunWindows [0].SetActive (false);
			gunWindows [4].SetActive (false);
			gunWindows [5].SetActive (true);
            BusProperties[3].SetActive(false);
            BusProperties[1].SetActive(false);
            BusProperties[2].SetActive(false);
            BusProperties[0].SetActive(false);
            BusProperties[4].SetActive(false);
            BusProperties[5].SetActive(true);
        }
	}

	public void OkayForPopupClose()
	{
		// Hides the popup, then passes freecashPanelAds to SwitchNextMenu from the IMenuController
		// base.
		popUp.SetActive (false);
		SwitchNextMenu (freecashPanelAds);
	}
}
