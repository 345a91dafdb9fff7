/*
 * Plays whole levels through the host's commands and checks what the player sees and what is
 * saved: the chosen bus and controls, the per-second clock, boarding at stops, the end-bay
 * countdown, level complete and failed, pause and revive. Each test reaches its level through
 * LoadLevel, which goes through Splash first, then drives triggers, taps, collisions and waits as
 * text commands. Scene changes are read from Engine.scene, and panels are judged shown by whether
 * an object of that name can be found.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// Holds the bus in all four end-corner triggers, then enters both flag triggers; the countdown
	/// tests start from this state.
	/// </summary>
	static void ParkInEndBay()
	{
		Run("trigger stay EndCorner1 Bus0", "trigger stay EndCorner2 Bus0", "trigger stay EndCorner3 Bus0", "trigger stay EndCorner4 Bus0");
		Run("trigger enter EndFront Front0", "trigger enter EndBack Back0");
	}

	[Fact]
	public void ALevelShowsTheChosenBusAndControlsAndCountsEachSecond()
	{
		// CurrentWeapon 2 picks Bus2 and CarControl 1 picks Control1, while the other buses and
		// control sets stay hidden.
		PlayerPrefs.SetInt("CurrentWeapon", 2);
		PlayerPrefs.SetInt("CarControl", 1);
		GameMaster master = LoadLevel();
		Run("wait 3.1");
		Assert.True(Shown("Bus2") && !Shown("Bus0") && !Shown("Bus5"));
		Assert.True(Shown("Control1") && !Shown("Control0") && !Shown("Control2"));
		// The clock starts at 120, as the pause test shows, and drops once per whole second, so
		// 3.1 seconds leave 117 and a departure time of 3.
		Assert.Equal(117, master.currentGameTime);
		Assert.Equal(3, master.departureTime);
		Assert.Equal(57, master.bonusreduced);
	}

	[Fact]
	public void PassengersBoardAtAParkedStopAndTheNextStopShows()
	{
		LoadLevel();
		// Three corners are not enough: without the fourth the bus is not parked and no fade
		// starts.
		Run("trigger stay Stop1Corner1 Bus0", "trigger stay Stop1Corner2 Bus0", "trigger stay Stop1Corner3 Bus0");
		Run("trigger stay Stop1Passenger1 Stop1Inside", "wait 0.5");
		Assert.False(Shown("FadeIn"));
		// With the fourth corner the bus counts as parked. Fade and door camera show at once, and
		// 1.5 seconds later the fade is gone, the door is open and the next passenger walks.
		Run("trigger stay Stop1Corner4 Bus0", "trigger stay Stop1Passenger1 Stop1Inside", "wait 0.5");
		Assert.True(Get<ParkingManager>().isBusParked);
		Assert.True(Shown("FadeIn") && GameObject.Find("DoorCamera").GetComponent<Camera>().enabled);
		Run("wait 1.5");
		Assert.False(Shown("FadeIn"));
		Assert.True(GameObject.Find("Door0").GetComponent<Animator>().GetBool("DoorOpen"));
		Assert.True(GameObject.Find("Stop1Passenger2").GetComponent<Animation>().IsPlaying("walk"));
		// Once both passengers reach the gate the door closes and the fade-out runs; 1.5 seconds
		// later the stop and its passengers are gone and Stop2 shows.
		Run("trigger enter Stop1Passenger1 Stop1Gate", "trigger enter Stop1Passenger2 Stop1Gate");
		Assert.True(Shown("FadeOut"));
		Assert.False(GameObject.Find("Door0").GetComponent<Animator>().GetBool("DoorOpen") || GameObject.Find("DoorCamera").GetComponent<Camera>().enabled);
		Run("wait 1.5");
		Assert.False(Shown("FadeOut") || Shown("Stop1Passenger1") || Shown("Stop1"));
		Assert.True(Shown("Stop2"));
	}

	[Fact]
	public void HoldingTheEndBayFourSecondsCountsDownAndCompletesTheLevel()
	{
		LoadLevel();
		ParkInEndBay();
		// At 1.5 of the four seconds the bay is green and reads 2. At 3.6 it reads 0, but the
		// level completes only once 4 seconds have passed.
		Run("wait 1.5");
		Assert.Equal(Color.green, Get<ParkingEndManager>().ParkRenderer.material.color);
		Assert.Equal("2", TextOf("CountDown"));
		Run("wait 2.1");
		Assert.Equal("0", TextOf("CountDown"));
		Assert.False(Shown("LevelComplete"));
		Run("wait 0.4");
		Assert.True(Shown("LevelComplete") && !Shown("HUD") && !Shown("EndTimer"));
		Assert.True(GameMaster.islevelComplete);
	}

	[Fact]
	public void AFlagDroppingInTheEndBayStartsTheCountdownOver()
	{
		LoadLevel();
		ParkInEndBay();
		// Losing the front flag at 3 seconds turns the bay red and resets it to 3, so the full
		// four seconds run again from re-entry: nothing at 3.0 seconds, complete at 4.1.
		Run("wait 3", "trigger exit EndFront Front0");
		Assert.Equal(Color.red, Get<ParkingEndManager>().ParkRenderer.material.color);
		Assert.Equal("3", TextOf("CountDown"));
		Run("trigger enter EndFront Front0", "wait 1.5");
		Assert.Equal("2", TextOf("CountDown"));
		Run("wait 1.5");
		Assert.False(Shown("LevelComplete"));
		Run("wait 1.1");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void LevelCompleteSavesTheRewardsAndUnlocksTheNextLevel()
	{
		PlayerPrefs.SetInt("Coins", 1000);
		DataCentre.Load();
		GameMaster master = LoadLevel();
		// With 2 seconds gone the departure time reads 0 : 02; the 558 cash is added to the 1000
		// coins that DataCentre.Load took from the pref, giving 1558 on screen and in PlayerPrefs.
		Run("wait 2.1");
		master.hudmenuController.OnLevelComplete();
		Run("wait 0.1");
		Assert.Equal("0 : 02", TextOf("DepartureTime"));
		Assert.Equal("558", TextOf("Cash"));
		Assert.Equal("115", TextOf("LevelScore"));
		Assert.Equal("1558", TextOf("Coins"));
		Assert.Equal(1558, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(115, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockCrowBird_Environment01_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
		Assert.False(Shown("LastLevelText"));
		Assert.Contains("achievement 01 unlocked", output.ToString());
	}

	[Theory]
	[InlineData(1, "Now Start Scene 02", "achievement 03", true)]
	[InlineData(2, "Next Scene Comming Soon", "achievement 06", false)]
	public void TheLastLevelOfAScene(int envID, string says, string achievement, bool unlocksNextScene)
	{
		GameMaster master = LoadLevel("GamePlay0" + envID);
		// EnvID and CurrentLevel are set after loading, so only the completion reads them, and
		// level 9 is the last of a scene. Environment 1 then unlocks UnlockEnvironment[1];
		// environment 2 does not.
		DataCentre.EnvID = envID;
		DataCentre.CurrentLevel = 9;
		master.hudmenuController.OnLevelComplete();
		Assert.Contains(says, TextOf("LastLevelText"));
		Assert.Contains(achievement, output.ToString());
		Assert.Equal(unlocksNextScene, DataCentre.UnlockEnvironment[envID]);
	}

	[Fact]
	public void LevelCompleteButtonsLeaveTheLevel()
	{
		LoadLevel().hudmenuController.OnLevelComplete();
		Run("tap LevelComplete NextButton");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.True(DataCentre.backButtonDisable);
		LoadLevel().hudmenuController.OnLevelComplete();
		Run("tap LevelComplete Home");
		Assert.Equal("MainMenu", Engine.scene);
		// Every level here loads GamePlay01, so Restart reaching GamePlay03 shows that the
		// restarted scene follows DataCentre.EnvID.
		DataCentre.EnvID = 3;
		LoadLevel().hudmenuController.OnLevelComplete();
		Run("tap LevelComplete Restart");
		Assert.Equal("GamePlay03", Engine.scene);
	}

	[Fact]
	public void PauseStopsTimeChangesControlsAndResumes()
	{
		GameMaster master = LoadLevel();
		// While paused the time scale is 0, and the clock stays at 120 through 1.1 seconds.
		Run("tap HUD Pause", "wait 1.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(120, master.currentGameTime);
		Assert.True(Shown("PauseMenu") && Shown("Highlight0") && !Shown("HUD"));
		// Choosing control set 2 while paused saves it and swaps the active HUD button child at
		// once; the HUD itself only returns after Resume and a short wait.
		Run("tap PauseMenu busControll 2");
		Assert.Equal(2, PlayerPrefs.GetInt("CarControl"));
		Assert.True(master.hudbuttons.transform.GetChild(2).gameObject.activeSelf);
		Assert.False(master.hudbuttons.transform.GetChild(0).gameObject.activeSelf);
		Run("tap PauseMenu Resume", "wait 0.3");
		Assert.True(Shown("HUD") && Shown("Control2") && !Shown("PauseMenu"));
		Run("wait 1");
		Assert.Equal(119, master.currentGameTime);
	}

	[Fact]
	public void PauseHomeAndRestartLeaveTheLevel()
	{
		LoadLevel();
		Run("tap HUD Pause", "tap PauseMenu Home");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		DataCentre.EnvID = 2;
		LoadLevel();
		Run("tap HUD Pause", "tap PauseMenu Restart");
		Assert.Equal("GamePlay02", Engine.scene);
	}

	[Fact]
	public void TimeUpOpensTheRevivePanelAndTheVideoGivesHalfTheTimeBack()
	{
		GameMaster master = LoadLevel();
		// Setting totalGameTime after load shortens the run to 4 seconds. At 4.1 the time-up panel
		// shows, and the video gives back half of 4, that is 2, which keeps counting down.
		master.totalGameTime = 4;
		Run("wait 4.1");
		Assert.True(Shown("RevivePanel") && Shown("TimeUpButton") && !Shown("CrashButton"));
		Assert.Equal(0, Time.timeScale);
		Run("tap RevivePanel watchvideo_TimeUp");
		Assert.True(Shown("HUD") && !Shown("RevivePanel"));
		Assert.Equal(2, master.currentGameTime);
		Run("wait 1");
		Assert.Equal(1, master.currentGameTime);
	}

	[Fact]
	public void ACrashOpensTheRevivePanelAndTheVideoPutsTheBusBack()
	{
		LoadLevel();
		// The short wait lets Start run before the bus is moved to x 40; after the crash and the
		// video it is back at x 0 with the time scale at 1.
		Run("wait 0.1");
		GameObject bus = GameObject.Find("Bus0");
		bus.transform.position = new Vector3(40, 0, 0);
		Run("collide Bus0 Obstacle");
		Assert.True(Shown("RevivePanel") && Shown("CrashButton") && !Shown("TimeUpButton"));
		Run("tap RevivePanel watchvideo_busDown");
		Assert.Equal(0, bus.transform.position.x);
		Assert.True(Shown("HUD"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CancelOnTheRevivePanelOpensLevelFailedAfterAMoment()
	{
		LoadLevel();
		// LevelFailed comes only after a delay: absent right after Cancel, present by 0.3 seconds.
		Run("collide Bus0 Obstacle", "tap RevivePanel CancelBtn");
		Assert.False(Shown("RevivePanel") || Shown("LevelFailed"));
		Run("wait 0.3");
		Assert.True(Shown("LevelFailed"));
	}

	static void FailLevel()
	{
		Run("collide Bus0 Obstacle", "tap RevivePanel CancelBtn", "wait 0.4");
	}

	[Fact]
	public void LevelFailedShowsTotalsAndLeaves()
	{
		PlayerPrefs.SetInt("Coins", 800);
		DataCentre.Load();
		LoadLevel();
		FailLevel();
		// The failed screen shows the 800 coins loaded from the pref, unchanged.
		Assert.Equal("800", TextOf("Coins"));
		Run("tap LevelFailed Home");
		Assert.Equal("MainMenu", Engine.scene);
		DataCentre.EnvID = 3;
		LoadLevel();
		FailLevel();
		Run("tap LevelFailed Restart");
		Assert.Equal("GamePlay03", Engine.scene);
	}

	[Fact]
	public void RotateTurnsOneDegreeAFrame()
	{
		LoadLevel();
		Run("wait 1");
		// At one degree a frame, 30 degrees after one second means the wait ran thirty frames.
		Assert.Equal(30, GameObject.Find("Rotator").transform.eulerAngles.y);
	}
}
