// The host's scenes, in place of the game's Unity scenes: only the objects that the scripts look
// up, bind, show or hide, or that a player taps or touches, with blank objects in place of art.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each builder makes a scene's objects while Engine is building, so their behaviours wake only
/// after the whole scene exists. An object that GameObject.Find, FindObjectOfType or the host's tap
/// and contact commands must reach has to be active by then.
/// </summary>
public static class Scenes
{
	// Build index = position.
	public static void Register()
	{
		// Splash is index 0 and the three gameplay scenes, 1 to 3, share one builder. UnityIAP is
		// 4, MainMenu 5 and LevelSelection 6, so MenuManager.LoadScene(5) opens the main menu. A
		// name not registered here gives index -1, which Engine.Frame treats as no load.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("GamePlay01", GamePlay);
		Engine.AddScene("GamePlay02", GamePlay);
		Engine.AddScene("GamePlay03", GamePlay);
		Engine.AddScene("UnityIAP", () => Add<LoadingMainMEnu>("Loading"));
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelection);
	}

	/// <summary>
	/// The parent is set before SetActive, so an object under an inactive parent is already out of
	/// the hierarchy when its own flag is set. A null parent makes a root object, which the next
	/// scene load destroys along with its children unless it is kept.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Names get the index as a suffix and children are added in order, so Objs("Control", 3, p)
	/// gives Control0 to Control2 as children 0 to 2. Those are the indices that
	/// GameMaster.carcontrol compares with.
	/// </summary>
	static GameObject[] Objs(string name, int count, GameObject parent, bool active = true)
	{
		GameObject[] objs = new GameObject[count];
		for (int i = 0; i < count; i++)
			objs[i] = Obj(name + i, parent, active: active);
		return objs;
	}

	/// <summary>
	/// The component takes the object's name, so the host's tap can find it either by that name or
	/// by its type name.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active: active).AddComponent<T>();
	}

	static void Splash()
	{
		Add<SplashScript>("Splash")._music = Obj("BackgroundMusic");
		Add<RewardManager>("RewardManager");
	}

	static void MainMenu()
	{
		FunctionScript menu = Add<FunctionScript>("Menu");
		menu.sound = Obj("SoundButton");
		menu.soundOff = Obj("SoundOffButton");
		menu.music = Obj("MusicButton");
		menu.musicOff = Obj("MusicOffButton");
		menu.mainCamera = Obj("MainCamera");
		menu.mainCamera.AddComponent<AudioSource>();
		menu.MainMenuPanel = Obj("MainMenuPanel");
		menu.ExitMenuPanel = Obj("ExitMenuPanel");
		MarketingScript marketing = Add<MarketingScript>("Marketing");
		marketing.marketingICONS = Objs("MarketingIcon", 1, marketing.gameObject);
		marketing.Day = 1;
		marketing.Month = 1;
		marketing.Year = 2024;
	}

	/// <summary>
	/// Tap tries a found object's components in order and takes the first public OnClick with no
	/// arguments. Each button script is added right after the Transform, ahead of Text, Animator
	/// and TaptoPlayORLocked, so it gets the tap. For example, "tap Level3 OnClick" with
	/// environment 1 and level 3 unlocked sets CurrentLevel to 3 and switches from LevelMenu to
	/// VehicleSelection.
	/// </summary>
	static void LevelSelection()
	{
		Add<MenuManager>("Environments");
		IMenuController levels = Add<IMenuController>("LevelMenu");
		// VehicleSelection starts hidden, so only the level menu shows until a button's
		// SwitchNextMenu activates it and records LevelMenu as its previous menu.
		WeaponSelection vehicles = Add<WeaponSelection>("VehicleSelection", null, false);
		// Ten buttons, ids 0 to 9, one for each entry of an environment's unlock flags and of
		// DataCentre's cash and score tables.
		for (int i = 0; i < 10; i++)
		{
			MyUGUIEnhanceItemHorizontal button = Add<MyUGUIEnhanceItemHorizontal>("Level" + i, levels.gameObject);
			button.buttonId = i;
			button.levelMenu = levels;
			button.vehicleSelection = vehicles;
			button.gameObject.AddComponent<Text>();
			button.gameObject.AddComponent<Animator>();
			button.gameObject.AddComponent<TaptoPlayORLocked>()._mybutton = button;
		}
		GameObject v = vehicles.gameObject;
		// Six of each, the same count as GameMaster.buses in the gameplay scenes.
		vehicles.gunWindows = Objs("Model", 6, v);
		vehicles.BusProperties = Objs("Properties", 6, v);
		vehicles.gunLockedControl = Obj("Lock", v);
		vehicles.buy2 = Obj("Buy2", v);
		vehicles.buy3 = Obj("Buy3", v);
		vehicles.buy4 = Obj("Buy4", v);
		vehicles.buy5 = Obj("Buy5", v);
		vehicles.buy6 = Obj("Buy6", v);
		vehicles.BusesPrice = new string[5];
		vehicles.PriceText = Add<Text>("Price", v);
		vehicles.playButton = Obj("PlayButton", v);
		vehicles.TotalCoinsText = Add<Text>("Coins", v);
		vehicles.TotalScoreText = Add<Text>("Score", v);
		vehicles.popUp = Obj("NotEnoughCoins", v, active: false);
		vehicles.freecashPanelAds = Add<IMenuController>("FreeCash", null, false);
	}

	static void GamePlay()
	{
		// The HUD is the only menu active at first. GameMaster and each BusCollision look it up
		// with FindObjectOfType in Awake, which sees active objects only, and GameMaster.timeDown
		// counts only while the HUD shows.
		HUDMenuController hud = Add<HUDMenuController>("HUD");
		GameObject hudbuttons = Obj("hudbuttons", hud.gameObject);
		// Three control layouts: with PlayerPrefs CarControl at 1, carcontrol shows Control1 and
		// hides Control0 and Control2.
		Objs("Control", 3, hudbuttons);

		// Built hidden. When HUDMenuController switches to it, the HUD is hidden, which stops the
		// clock until a menu switches back.
		PauseMenuController pause = Add<PauseMenuController>("PauseMenu", null, false);
		pause.TotalCoinsText = Add<Text>("Coins", pause.gameObject);
		pause.TotalScoreText = Add<Text>("Score", pause.gameObject);
		pause.departureTimetext = Add<Text>("DepartureTime", pause.gameObject);
		pause.highlighter = Objs("Highlight", 3, pause.gameObject, false);

		LevelFailController failed = Add<LevelFailController>("LevelFailed", null, false);
		failed.TotalCoinsText = Add<Text>("Coins", failed.gameObject);
		failed.TotalScoreText = Add<Text>("Score", failed.gameObject);

		revivepanelscript revive = Add<revivepanelscript>("RevivePanel", null, false);
		revive.revivePanel = revive.gameObject;
		revive.busdown_btn = Obj("CrashButton", revive.gameObject);
		revive.timeUp_btn = Obj("TimeUpButton", revive.gameObject);
		revive.LevelFailed = failed;

		LevelCompleteController complete = Add<LevelCompleteController>("LevelComplete", null, false);
		GameObject c = complete.gameObject;
		complete.levelcashText = Add<Text>("Cash", c);
		complete.levelbonusText = Add<Text>("Bonus", c);
		complete.totalCashText = Add<Text>("TotalCash", c);
		complete.LeveldepartureTime = Add<Text>("DepartureTime", c);
		complete.levelScoretext = Add<Text>("LevelScore", c);
		complete.TotalCoinsText = Add<Text>("Coins", c);
		complete.TotalScoreText = Add<Text>("Score", c);
		complete.NextButton01 = Obj("NextButton01", c);
		complete.NextButton02 = Obj("NextButton02", c);
		complete.LastLEvelText = Add<Text>("LastLevelText", c, false).gameObject;
		complete.levelSelection = Add<IMenuController>("LevelSelectionMenu", null, false);
		complete.birdSelection = Add<IMenuController>("VehicleSelectionMenu", null, false);
		complete.menuSelection = Add<IMenuController>("EnvironmentMenu", null, false);

		// HUDMenuController.Pause, OnLevelComplete and OnLevelFailed switch straight to these
		// fields, so they must be set before any of those calls.
		hud.pauseMenu = pause;
		hud.revivePanel = revive;
		hud.levelCompleteMenu = complete;

		GameMaster master = Add<GameMaster>("GameMaster");
		// Gives 120 seconds of HUD time: timeDown takes one off each game second, and at 0
		// OnLevelFailed opens the revive panel. With the host's 1/30 s step, "wait 120" runs 3600
		// frames.
		master.totalGameTime = 120;
		master.bonusreduced = 60;
		master.bonusScore = 3;
		master.hudbuttons = hudbuttons;
		// Six buses are tagged Player, each with Front, Back and a Door carrying an Animator.
		// GameMaster.Start leaves active only the bus at PlayerPrefs CurrentWeapon, so "collide
		// Bus0 Obstacle" finds Bus0 only when that index is 0.
		master.buses = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject bus = Obj("Bus" + i, null, "Player");
			bus.AddComponent<BusCollision>();
			Obj("Front" + i, bus, "Front");
			Obj("Back" + i, bus, "Back");
			Obj("Door" + i, bus, "Bus").AddComponent<Animator>();
			master.buses[i] = bus;
		}

		GameObject doorCamera = Obj("DoorCamera");
		doorCamera.AddComponent<Camera>().enabled = false;
		Obj("FadeIn", doorCamera, active: false);
		Obj("FadeOut", doorCamera, active: false);

		ParkingLevelManager parkingLevelManager = Add<ParkingLevelManager>("ParkingLevelManager");
		parkingLevelManager.parkings = new GameObject[2];
		for (int s = 0; s < 2; s++)
		{
			string stop = "Stop" + (s + 1);
			// Stop1 starts active and Stop2 starts hidden, with everything under it.
			ParkingManager bay = Add<ParkingManager>(stop, parkingLevelManager.gameObject, s == 0);
			PassengerParent passengerParent = bay.gameObject.AddComponent<PassengerParent>();
			passengerParent.parkingManager = bay;
			passengerParent.busGate = Obj(stop + "Gate", bay.gameObject, "BusGate");
			Obj(stop + "Inside", bay.gameObject, "BusInternelTrigger");
			// Four corner triggers, tNum 1 to 4, all report to this bay, whose isBusParked needs
			// all of t0 to t3 set.
			for (int t = 1; t <= 4; t++)
			{
				ParkingEndTrigger corner = Add<ParkingEndTrigger>(stop + "Corner" + t, bay.gameObject);
				corner.tNum = t;
				corner.tManager = bay;
			}
			// Two passengers per stop, each with an Animation and a NavMeshAgent, listed in the
			// PassengerParent on the bay's object.
			passengerParent.passengers = new PassengerScript[2];
			for (int p = 0; p < 2; p++)
			{
				PassengerScript passenger = Add<PassengerScript>(stop + "Passenger" + (p + 1), bay.gameObject);
				passenger.gameObject.AddComponent<Animation>();
				passenger.gameObject.AddComponent<NavMeshAgent>();
				passenger.passengerParent = passengerParent;
				passenger.parkingLevelManager = parkingLevelManager;
				passengerParent.passengers[p] = passenger;
			}
			parkingLevelManager.parkings[s] = bay.gameObject;
		}

		ParkingEndManager end = Add<ParkingEndManager>("EndBay");
		end.ParkRenderer = end.gameObject.AddComponent<MeshRenderer>();
		end.TimerCountMen = Obj("EndTimer", end.gameObject);
		end.CountDownText = Add<Text>("CountDown", end.gameObject);
		// The end bay has its own four corners plus a Front and a Back trigger, told apart by
		// TriggerTypeEnd.
		for (int t = 1; t <= 4; t++)
		{
			ParkingTriggerEnd corner = Add<ParkingTriggerEnd>("EndCorner" + t, end.gameObject);
			corner.tNum = t;
			corner.tManager = end;
		}
		TriggerFrontBackEnd front = Add<TriggerFrontBackEnd>("EndFront", end.gameObject);
		front.manager = end;
		front.triggerType = TriggerTypeEnd.Front;
		TriggerFrontBackEnd back = Add<TriggerFrontBackEnd>("EndBack", end.gameObject);
		back.manager = end;
		back.triggerType = TriggerTypeEnd.Back;

		Add<RotateScript>("Rotator");
		// Tagged Obstacle, the tag on which BusCollision.OnCollisionEnter fails the level.
		Obj("Obstacle", null, "Obstacle");
	}
}
