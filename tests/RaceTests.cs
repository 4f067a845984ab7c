// The race (jobs 22 to 40) driven through the player's commands, then the drift, edge-drift,
// mission, payout and lap rules the race rests on.
using System.Linq;
using BRIDAVEX;
using CrankcaseAudio.Unity;
using Funly.SkyStudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Races start from the menu with a fresh prefs file, so coins begin at zero. Car, Timer and the
/// HUD readers look objects up by name on every access, so they follow a scene reload.
/// </summary>
public class RaceTests : GameTest
{
	// Throttle 3 s, steer left then right, straighten: a drift of 160 points at x 1.2, which
	// banks as 192 a second later; the car then meets the edge wall on its left.
	static readonly string[] Drift = { "call Controls SteerDown", "wait 3", "call Controls AccelUp", "wait 0.3",
		"call Controls release", "wait 0.2", "call Controls AccelDown", "wait 0.3", "call Controls release", "wait 0.2" };

	/// <summary>Starts a career level from the menu as its buttons do, then waits (the controls come on at 3 s).</summary>
	void Race(int level, string wait = "wait 3.2")
	{
		StartInMenu();
		// The level is chosen the way the career buttons do, and the wait decides how far into the
		// countdown the test begins.
		Run("call Main career_btn", "call Main Level_slelection_career Level" + level, "call Main career_", wait);
	}

	/// <summary>Loads another level through the race's own restart button.</summary>
	static driftchecker Level(int level)
	{
		// SelLevel is written before Restart_, so the reloaded race plays this level.
		PlayerPrefs.SetInt("SelLevel", level);
		Run("call driftchecker Restart_", "wait 0.1");
		// Read after the wait, so it holds whatever the reloaded scene has set driftchecker.dc to.
		return driftchecker.dc;
	}

	/// <summary>
	/// HUD readers: Text reads a UnityEngine.UI Text, while Label reads an NGUI-style UILabel.
	/// </summary>
	static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
	static GameObject Car { get { return Find("PlayerCar"); } }
	static Timer_Script Timer { get { return Find("RaceManager").GetComponent<Timer_Script>(); } }

	[Fact]
	public void LevelStart_ChosenCarCameraLevelDataAndMissionTexts()
	{
		StartInMenu();
		// NextCar picks car 1 in the menu, and Level1 loads Rome.
		Run("call Main NextCar", "call Main career_btn", "call Main Level_slelection_career Level1", "call Main career_", "wait 2.2");

		Assert.Equal("Rome", EngineHost.SceneName);
		GamePlay_scriptManager gm = GamePlay_scriptManager.gpsm;
		// Only the chosen car of the three is active, and the follow camera tracks its
		// CameraPoint.
		Assert.Equal(new[] { false, true, false }, gm.All_cars.Select(c => c.activeSelf).ToArray());
		Assert.Same(gm.All_cars[1].transform.Find("CameraPoint"), Find("Main Camera").GetComponent<VehicleCameraController>().target);
		Assert.Equal("2", Text("Minutes"));
		Assert.Equal("7", Text("Seconds"));
		// Level 1 starts at 2:07 with two laps, an edge-drift mission, and the lap timer panel
		// rather than the freestyle one.
		Assert.Equal("1/2", Text("Laps"));
		Assert.Equal("Edge drift 10 points", Text("MissionText"));
		Assert.Equal("Hit no more than 2 times", Label("BonusText"));
		Assert.True(Active("TimerPanel") && Active("LapNode1"));
		Assert.False(Active("FreeTimerPanel") || Active("Checkpoint1"));
	}

	[Fact]
	public void Countdown_ReadyThenGoThenControls()
	{
		Race(0, "wait 1.5");
		// Input is given during Ready, before the controls come on.
		Run("call Controls SteerDown");
		Assert.True(Active("Ready"));
		Assert.False(Active("Go"));
		Run("wait 1");
		Assert.False(Active("Ready"));
		Assert.True(Active("Go"));
		// At Go the car has not moved despite the held input.
		Assert.Equal(0f, Car.transform.position.z);
		Run("wait 0.6");
		Assert.False(Active("Go"));
		Assert.True(Car.GetComponent<VehicleStandardInput>().enabled);
		Run("wait 0.5");
		// Once the input component is enabled the held input counts, and the car moves off.
		Assert.True(Car.transform.position.z > 0f);
	}

	[Fact]
	public void Driving_ThrottleSteerHandbrakeAndTiltingPedal()
	{
		Race(0);
		Run("call Controls SteerDown", "call AccelPedal AnimDown", "wait 2");
		// At full throttle the stub gains 10 m/s each second, so after 2 s it runs at about 20 m/s
		// and has covered about 20 m.
		Assert.True(Car.transform.position.z > 10f);
		Assert.True(int.Parse(Label("Speed")) > 50);
		// The pedal is tilted to 44 degrees while held and back to 0 after AnimUp.
		Assert.Equal(44f, Find("AccelPedal").transform.localRotation.eulerAngles.x, 1);

		Run("call Controls AccelDown", "call AccelPedal AnimUp", "wait 0.3", "call Controls release");
		float yaw = Car.transform.eulerAngles.y;
		// At the default maxSteerAngle of 30 and a TurnRate of 3, full steer above 5 m/s turns 90
		// degrees a second, so 0.3 s gives about 27 degrees.
		Assert.True(yaw > 5f && yaw < 90f);
		Assert.Equal(0f, Find("AccelPedal").transform.localRotation.eulerAngles.x, 1);

		Run("call Controls releaseSteer", "call Controls Hand_Break_On", "wait 1.5");
		Assert.Equal(1f, Car.GetComponent<VehicleController>().handbrakeInput);
		// With throttle off the stub sheds 20 + 2 = 22 m/s each second on the handbrake, so 1.5 s
		// clears the 20 to 25 m/s built up above.
		Assert.Equal(0f, Car.GetComponent<VehicleController>().speed);
	}

	[Fact]
	public void Drift_ScoreWithMultiplierBanksWhenStraight()
	{
		Race(0);
		Run(Drift);
		// The pending drift reads 160 at x 1.2 and is not yet banked.
		Assert.Equal("160", Text("DriftScore"));
		Assert.Equal("x 1.2", Text("Multiplier"));
		Assert.False(Active("DriftBanked"));
		Run("wait 1");
		// A second later it banks as 160 × 1.2 = 192, and the pending panel hides.
		Assert.Equal("192", Text("DriftBanked"));
		Assert.Equal("192", Text("TotalDrift"));
		Assert.False(Active("DriftScorePanel"));
	}

	[Fact]
	public void EdgeDrift_ScoresAlongTheWallAndBanks()
	{
		Race(0);
		Run(Drift);
		Run("wait 1.5");
		// 1.5 s after the drift the car runs along the edge wall, with left-side points on show.
		Assert.True(Active("EdgeText3d"));
		Assert.True(int.Parse(Find("EdgeLeftText3d").GetComponent<TextMesh>().text) > 0);
		Run("wait 2.5");
		// 2.5 s later the edge total has banked 48.
		Assert.Equal("48", Text("TotalEdge"));
		// Off the edge at speed, the guide line fades out and is hidden.
		LineRenderer line = Car.GetComponent<LineRenderer>();
		// The guide line is checked while the car is still above 8 m/s.
		Assert.True(Car.GetComponent<VehicleController>().speed > 8f);
		Assert.False(line.enabled);
		Assert.True(line.endColor.a <= 0.1f);
	}

	[Fact]
	public void WrongWay_TurnedRoundShowsTheWarning()
	{
		Race(0);
		// SteerDown drives forward while AccelUp steers. At 90 degrees a second, about 2 s of
		// steering turns the car roughly half round.
		Run("call Controls SteerDown", "wait 2", "call Controls AccelUp", "wait 2", "call Controls release", "wait 0.3");
		Assert.False(Active("WrongWay"));
		Run("wait 1.2");
		// The warning needs a further 1.2 s to appear, and rightway is then false.
		Assert.True(Active("WrongWay"));
		Assert.False(Car.GetComponent<EdgeOnCarManager>().rightway);
	}

	[Fact]
	public void Missions_DriftTargetMetFillsTheBarsAndDoneAnimation()
	{
		Race(0);
		Run(Drift);
		// Before banking, the live drift bar is over full while the banked bar is empty.
		Assert.True(Find("DriftBarNow").GetComponent<Image>().fillAmount > 1f);
		Assert.Equal(0f, Find("DriftBarBanked").GetComponent<Image>().fillAmount);
		Assert.False(driftchecker.dc._Task1);
		Run("wait 1");
		// Banking the 192 completes task 1 and fills the banked bar, and the bonus text moves on
		// to the time-left task.
		Assert.True(driftchecker.dc._Task1);
		Assert.True(Find("DriftBarBanked").GetComponent<Image>().fillAmount >= 1f);
		Assert.True(Find("MissionDone").GetComponent<Animator>().enabled);
		Assert.Equal("Finish with 20 seconds left", Label("BonusText"));
	}

	[Fact]
	public void Finish_LapsThenLevelCompletePaysAndUnlocks()
	{
		Race(0);
		Run(Drift);
		// After the drift, 14 s more finishes the second lap.
		Run("wait 14");

		Assert.Equal("2/2", Text("Laps"));
		// Level complete is logged exactly once.
		Assert.Single(Log.ToString().Split('\n'), l => l.Trim() == "Lev cmp");
		Assert.True(Active("LevelCompleteTitle") && Active("RaceComplete"));
		Assert.False(Active("HUD") || Active("LevelFailed"));
		Assert.Equal("2000", Label("FinishScore"));
		Assert.Equal("192", Label("DriftPoints"));
		Assert.Equal("$200", Label("MissionCoins"));
		Assert.Equal("$250", Label("BonusCoins"));
		Assert.Equal("2", Label("GoldCoins"));
		// Coins started at zero, so the screen's silver total equals TCoins.
		Assert.Equal(Label("SilverCoins"), Pref("TCoins").ToString());
		Assert.True(Pref("TCoins") > 650);
		Assert.Equal(2, Pref("TotalGold"));
		// Finishing level 0 unlocks level 1 and pays 2 gold.
		Assert.Equal(1, Pref("HighestLevel"));
		Assert.Contains("Ads: interstitial shown", Log.ToString());
	}

	[Fact]
	public void TimeUp_LevelFailScreenPaysItsCoins()
	{
		Race(0);
		Run(Drift);
		// The car is steered away and left for 145 s, so the clock runs out.
		Run("wait 1", "call Controls SteerUp", "wait 2", "call Controls releaseSteer", "wait 145");

		Assert.Equal(1, Pref("TimeUp"));
		Assert.True(Active("LevelFailed") && Active("LevelFailText"));
		Assert.False(Active("LevelCompleteTitle") || Active("HUD") || Active("Timeup"));
		// On time-up the input is switched off and the fail screen shows without the HUD.
		Assert.False(Car.GetComponent<VehicleStandardInput>().enabled);
		Assert.Equal("0", Label("FinishScore"));
		Assert.Equal("0", Label("GoldCoins"));
		int edge = int.Parse(Label("EdgePoints"));
		// Integer division: 192 / 10 = 19, plus a tenth of the edge points, plus 200. For example,
		// 48 edge points give 19 + 4 + 200 = 223.
		Assert.Equal((192 / 10 + edge / 10 + 200).ToString(), Label("SilverCoins"));
		Assert.Equal(192 / 10 + edge / 10 + 200, Pref("TCoins"));
		Assert.Equal(0, Pref("TotalGold"));
		Assert.Equal(0, Pref("HighestLevel"));
	}

	[Fact]
	public void Continue_AfterVideoTheRaceGoesOn()
	{
		Race(0);
		// The clock is zeroed by hand, so the fail screen comes up within 3 s.
		Timer.Minutes = 0;
		Timer.Sec_ = 0;
		Run("wait 3");
		Assert.True(Active("LevelFailed"));

		Run("call driftchecker Continue_with_watchavideo", "wait 1");
		Assert.Contains("Ads: rewarded video shown", Log.ToString());
		Assert.Equal(0, Pref("TimeUp"));
		Assert.True(Active("HUD"));
		Assert.False(Active("LevelComplete") || Active("LevelFailText"));
		Assert.Equal("1", Text("Minutes"));
		// Continue pays no coins, clears TimeUp, sets the clock back to one minute and lets the
		// car drive again.
		Assert.Equal(0, Pref("TCoins"));
		Run("call Controls SteerDown", "wait 1");
		Assert.True(Car.transform.position.z > 1f);
	}

	[Fact]
	public void DoubleCoins_VideoPaysTheRaceCoinsAgain()
	{
		Race(0);
		Run(Drift);
		Run("wait 14");
		int coins = Pref("TCoins");
		Assert.True(coins > 0);
		Run("call driftchecker DoubleCoins_levelScore", "wait 1");
		// Coins started at zero, so paying the race coins again doubles both the pref and the
		// label.
		Assert.Equal(2 * coins, Pref("TCoins"));
		Assert.Equal((2 * coins).ToString(), Label("SilverCoins"));
	}

	[Fact]
	public void Freestyle_CheckpointChainCountUpTimerAndSpeed()
	{
		// Location 15 is owned up front, so it can be played without buying.
		StartInMenu(("Quick15", 1));
		Run("call Main quickplay_btn", "call Location15 QuickPlay_Redirect", "wait 3.1");
		Assert.Equal("Ship", EngineHost.SceneName);
		Assert.True(Active("FreeTimerPanel") && Active("Checkpoint1"));
		// Freestyle shows the count-up timer and the first checkpoint, with no laps, lap nodes or
		// missions.
		Assert.False(Active("TimerPanel") || Active("Laps") || Active("LapNode1") || Active("Checkpoint2") || Active("MissionPanel"));

		Run("call Controls SteerDown", "wait 5");
		Assert.False(Active("Checkpoint1"));
		Assert.True(Active("Checkpoint2"));
		// 8.1 s of game time since the scene loaded.
		Assert.Equal("8", Text("FreeSeconds"));
		Assert.True(int.Parse(Label("Speed")) > 100);
		// The race timer component is off in freestyle.
		Assert.False(Timer.enabled);
	}

	[Fact]
	public void AfterRace_NextMissionRestartAndHome()
	{
		Race(0, "wait 0.1");
		// One race into the run, NextMission already reads 1.
		Assert.Equal(1, Pref("NextMission"));
		Run("call driftchecker NextMission", "wait 0.1");
		Assert.Equal("Rome", EngineHost.SceneName);
		// Next after level 0 loads level 1.
		Assert.Equal(1, Pref("SelLevel"));

		// The third race in a row goes home instead.
		Run("call driftchecker NextMission", "wait 0.1");
		// From NextMission 1, Next goes home, and SelLevel stays 1.
		Assert.Equal("MainMenu", EngineHost.SceneName);
		Assert.Equal(1, Pref("SelLevel"));

		// Restart reloads the same race, and Home returns to the menu.
		Run("call Main career_", "wait 0.1", "call driftchecker Restart_", "wait 0.1");
		Assert.Equal("Rome", EngineHost.SceneName);
		Run("call driftchecker Home", "wait 0.1");
		Assert.Equal("MainMenu", EngineHost.SceneName);

		// After the last level, Next goes home.
		Run("call Main career_", "wait 0.1");
		Level(99);
		// NextMission is set back to 1, so going home here comes from level 99 being last, not
		// from the third-race rule.
		PlayerPrefs.SetInt("NextMission", 1);
		Run("call driftchecker NextMission", "wait 0.1");
		Assert.Equal("MainMenu", EngineHost.SceneName);
		Assert.Equal(99, Pref("SelLevel"));
	}

	[Fact]
	public void Pause_StopsTheRaceAndResumes()
	{
		Race(0);
		// The pause comes 0.5 s after the throttle, so the car is moving.
		Run("call Controls SteerDown", "wait 0.5", "call Pause PauseBtn");
		Assert.True(Active("PauseScreen"));
		Assert.False(Active("HUD"));
		string millis = Text("Millis");
		float z = Car.transform.position.z;
		Run("wait 1");
		Assert.Equal(millis, Text("Millis"));
		// While paused, neither the timer's millis nor the car's position changes.
		Assert.Equal(z, Car.transform.position.z);

		Run("call Pause ResumeBtn", "wait 0.5");
		Assert.False(Active("PauseScreen"));
		Assert.True(Active("HUD"));
		Assert.NotEqual(millis, Text("Millis"));
		// Both move again after resume.
		Assert.True(Car.transform.position.z > z);
	}

	[Fact]
	public void CameraSwitch_TogglesBetweenCarAndItsCameraPoint()
	{
		Race(0, "wait 0.1");
		VehicleCameraController cam = Find("Main Camera").GetComponent<VehicleCameraController>();
		Assert.Same(Car.transform.Find("CameraPoint"), cam.target);
		// Each switch flips the camerachange pref and moves the follow camera between CameraPoint
		// and the car itself.
		Run("call GamePlay_scriptManager camerachange", "wait 0.1");
		Assert.Equal(1, Pref("camerachange"));
		Assert.Same(Car.transform, cam.target);
		Run("call GamePlay_scriptManager camerachange", "wait 0.1");
		Assert.Same(Car.transform.Find("CameraPoint"), cam.target);
	}

	[Fact]
	public void CarReset_OffRoadTwoSecondsOrTheResetKey()
	{
		Race(0);
		// Right onto the off-road patch, then straight along it.
		Run("call Controls SteerDown", "wait 1", "call Controls AccelDown", "wait 0.6", "call Controls release", "wait 0.4",
			"call Controls AccelUp", "wait 0.6", "call Controls release", "wait 1.5");
		// The car has crossed to x > 15, onto the off-road patch.
		Assert.True(Car.transform.position.x > 15f);
		VehicleController vc = Car.GetComponent<VehicleController>();
		// Its speed before any reset is the bar each later reading must stay under.
		float untouched = vc.speed;
		// Kept on the patch, the car is reset every two seconds, each time at its height.
		for (int i = 0; i < 5; i++)
		{
			Run("wait 2");
			// Every two seconds the reset has cut the speed again.
			Assert.True(vc.speed < untouched);
		}
		// Resets keep the car at height 0, since ResetVehicle leaves the position alone and only
		// sets it upright and still.
		Assert.Equal(0f, Car.transform.position.y);

		Run("call Controls releaseSteer", "wait 0.1", "key Return down", "wait 0.05", "key Return up");
		// Return resets the car on the road too, leaving speed 0.
		Assert.Equal(0f, vc.speed);
	}

	[Fact]
	public void EngineSound_GarageRevsAndRaceFollowsTheCar()
	{
		StartInMenu();
		Run("call Main car_modifyBtn", "wait 0.5");
		// Single requires exactly one garage rev simulator 0.5 s after opening the garage.
		REVPhysicsSimulator rev = EngineHost.AllObjects().Select(o => o.GetComponent<REVPhysicsSimulator>()).Single(r => r != null);
		Assert.True(rev.GetComponent<REVEnginePlayer>().Running);
		Assert.Equal(1f, rev.OutputParams.Throttle);
		Assert.True(rev.GetComponent<REVEnginePlayer>().Velocity > 0f);
		Run("wait 2");
		// Two seconds later no object has one left.
		Assert.DoesNotContain(EngineHost.AllObjects(), o => o.GetComponent<REVPhysicsSimulator>() != null);

		Run("call Main career_btn", "call Main career_", "wait 3.1");
		// Resources paths take '/' on every player, from the garage's rev and the race's engine.
		Assert.Contains("Load Engine: engines/48000/engine", Log.ToString());
		Assert.DoesNotContain("Load Engine: engines\\", Log.ToString());
		REVEnginePlayer engine = Car.GetComponent<Newsound>().engineSimulator;
		Assert.True(engine.Running);
		// The engine runs at zero throttle until the car is driven.
		Assert.Equal(0f, engine.Throttle);
		Run("call Controls SteerDown", "wait 2");
		VehicleAudio audio = Car.GetComponent<VehicleAudio>();
		Assert.Equal(1f, engine.Throttle);
		// Rpm is the stub's simulated rpm over its maxRpm. For example, at 20 m/s the stub is in
		// gear 3, 2/9 of the way from 18 to 27, giving 800 + 0.222 × 5700 ≈ 2067 rpm, about 0.318.
		Assert.Equal(audio.simulatedEngineRpm / audio.engine.maxRpm, engine.Rpm, 3);
		Assert.True(engine.Volume > 0f);
		Assert.True(engine.Gear >= 2);
	}

	[Fact]
	public void NitroPushesTheCarAndFollowHeadingTurnsTheOtherCar()
	{
		Race(0, "wait 1.2");
		// Nitro is used before the controls come on at 3 s, yet the car moves, because the stub
		// starts each step from the body's own forward speed.
		Run("key N down", "wait 0.5", "key N up");
		Assert.True(Car.transform.position.z > 0.5f);
		Assert.True(Car.GetComponent<VehicleController>().speed > 2f);

		float yaw = Find("AICar").transform.eulerAngles.y;
		// The other car's yaw is between 30 and 90 degrees.
		Assert.True(yaw > 30f && yaw < 90f);
	}

	[Fact]
	public void LightsAndEffects_NeonExhaustAndSkyCycleAndPauseHoldsThem()
	{
		Race(0, "wait 0.5");
		Projector neon = Car.transform.Find("Lights/Neon").GetComponent<Projector>();
		LensFlare flare = Car.transform.Find("Lights/HeadLight_L").GetComponent<LensFlare>();
		// Neon, head-light flare and sky colours are sampled and compared again 0.2 s later.
		Color neonColor = neon.material.color, flareColor = flare.color, sky = TimeOfDayController.instance.upperColor;
		Run("wait 0.2");
		Assert.NotEqual(neonColor, neon.material.color);
		Assert.NotEqual(flareColor, flare.color);
		Assert.NotEqual(sky, TimeOfDayController.instance.upperColor);

		ParticleSystem flame = Car.transform.Find("Exhaust/Flame_L").GetComponent<ParticleSystem>();
		Run("call Exhaust DoFlameAnimation", "wait 0.1");
		// The flame emits only briefly and is off 0.5 s later.
		Assert.True(flame.emission.enabled);
		Run("wait 0.5");
		Assert.False(flame.emission.enabled);

		Run("call Pause PauseBtn");
		neonColor = neon.material.color;
		sky = TimeOfDayController.instance.upperColor;
		Run("wait 1");
		Assert.Equal(neonColor, neon.material.color);
		// While paused, the neon and sky colours hold still.
		Assert.Equal(sky, TimeOfDayController.instance.upperColor);
	}

	// Rules.

	[Fact]
	public void DriftRules_SameDirectionStaysTimesOneAndACrashBanksNothing()
	{
		Race(0);
		Run(Drift);
		Run("wait 1", "call Controls AccelDown", "wait 0.3", "call Controls release", "wait 0.1");
		int pending = int.Parse(Text("DriftScore"));
		// A second drift in the same direction gets no extra multiplier.
		Assert.Equal("x 1", Text("Multiplier"));
		Run("wait 1");
		Assert.Equal(pending.ToString(), Text("DriftBanked"));
		// It banks as shown and is added to the earlier 192.
		Assert.Equal((192 + pending).ToString(), Text("TotalDrift"));

		// Level 1 counts hits: steer right into the barrier mid-drift.
		Level(1);
		// SteerDown drives on level 1 while AccelDown steers into the barrier mid-drift.
		Run("wait 3", "call Controls SteerDown", "wait 3", "call Controls AccelDown", "wait 0.5", "call Controls release", "wait 0.5");
		VehicleStandardInput input = Car.GetComponent<VehicleStandardInput>();
		Assert.True(input.Car_Hitted);
		Assert.True(Active("DriftLost"));
		Assert.True(int.Parse(Text("DriftLost")) > 0);
		Assert.False(Active("DriftScorePanel"));
		// The hit loses the pending drift, shows the lost points and counts one hit.
		Assert.Equal(1f, driftchecker.dc.hitcount);
		Run("call Controls releaseSteer", "wait 1");
		// After the release nothing banks, and the drift total is still 0.
		Assert.Equal(0, input._totaldriftscore);
		Assert.False(Active("DriftBanked"));
	}

	[Fact]
	public void EdgeRules_BankingOneSideClearsBoth()
	{
		Race(1);
		EdgeOnCarManager edge = Car.GetComponent<EdgeOnCarManager>();
		edge.LeftRight_Edge = true;
		edge.leftdriftscore = edge.Ldummy_valscore = 12f;
		edge.rightdriftscore = edge.Rdummy_valscore = 7f;
		// Both sides hold edge points; 12 is handed to the mission.
		driftchecker.dc.filltempEdgedrift(12f);
		Run("wait 0.1");

		Assert.Equal("12", Text("TotalEdge"));
		Assert.Equal("12", Text("EdgeLeft"));
		// Banking shows the left side's 12 and clears all four side scores, the right side's 7
		// included.
		Assert.False(edge.LeftRight_Edge);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { edge.leftdriftscore, edge.Ldummy_valscore, edge.rightdriftscore, edge.Rdummy_valscore });
		// 12 meets level 1's edge target of 10.
		Assert.True(driftchecker.dc._Task1);
	}

	[Fact]
	public void MissionRules_EachLevelRule()
	{
		Race(0, "wait 0.1");
		driftchecker dc = driftchecker.dc;
		// Drift points (target 20 x 5): drifts add up; time left: 20 s or a minute.
		dc.filltempdrift(60f);
		dc.SuccessTempDrift();
		Assert.False(dc._Task1);
		dc.filltempdrift(50f);
		dc.SuccessTempDrift();
		// 60 + 50 = 110 reaches 20 × 5 = 100.
		Assert.True(dc._Task1);
		Timer.Minutes = 0;
		Timer.Sec_ = 19;
		dc.RemainTimeCalculate();
		Assert.False(dc._Task2);
		Timer.Sec_ = 20;
		dc.RemainTimeCalculate();
		// 19 s left fails and 20 passes.
		Assert.True(dc._Task2);

		// Edge drift (target 10) and hits allowed (2, inclusive).
		dc = Level(1);
		dc.filltempEdgedrift(6f);
		dc.SuccessTempEdgeDrift();
		Assert.False(dc._Task1);
		dc.filltempEdgedrift(5f);
		dc.SuccessTempEdgeDrift();
		// 6 + 5 = 11 reaches 10.
		Assert.True(dc._Task1);
		for (int i = 0; i < 3; i++)
			dc.maxhitcountassign();
		dc.maxhitcheck();
		Assert.False(dc._Task2);
		dc.hitcount = 2;
		dc.maxhitcheck();
		// Three hits fail and two pass.
		Assert.True(dc._Task2);

		// Drift seconds (2 s without a break) and speed at the finish (40 or more).
		dc = Level(2);
		for (int i = 0; i < 60; i++)
			dc.filltempdrift(5f);
		dc.SuccessTempDrift();
		Assert.False(dc._Task1);
		for (int i = 0; i < 125; i++)
			dc.filltempdrift(5f);
		dc.SuccessTempDrift();
		// 60 calls are not enough, while 185 in all are.
		Assert.True(dc._Task1);
		Timer.dumspeed = 39.9f;
		dc.vehicleSpeedAtFinish();
		Assert.False(dc._Task2);
		Timer.dumspeed = 40f;
		dc.vehicleSpeedAtFinish();
		// 39.9 fails and 40 passes.
		Assert.True(dc._Task2);
		// Full throttle, then braking to under 40 before the finish: no bonus.
		Level(2);
		Run("wait 3.1", "call Controls SteerDown", "wait 12", "call Controls releaseSteer", "call Controls SteerUp",
			"wait 2.1", "call Controls releaseSteer", "wait 6");
		// About 12 s of throttle, then 2.1 s of SteerUp, leaves the finish speed under 40, so the
		// bonus pays $0.
		Assert.True(Timer.dumspeed < 40f);
		Assert.Equal("$0", Label("BonusCoins"));

		// Points in one drift (timer: drifts don't add up) and top speed (over 100).
		dc = Level(3);
		dc.filltempdrift(60f);
		dc.SuccessTempDrift();
		dc.filltempdrift(60f);
		dc.SuccessTempDrift();
		Assert.False(dc._Task1);
		dc.filltempdrift(120f);
		dc.SuccessTempDrift();
		// Two drifts of 60 do not add up to 120, but one drift of 120 does.
		Assert.True(dc._Task1);
		dc.checkreachspeed(100f);
		Assert.False(dc._Task2);
		dc.checkreachspeed(101f);
		// 100 fails and 101 passes, since the speed must exceed 100.
		Assert.True(dc._Task2);

		// Edge timer (target 10): edge drifts don't add up; one that reaches the target completes the bonus only.
		dc = Level(4);
		dc.filltempEdgedrift(6f);
		dc.SuccessTempEdgeDrift();
		dc.filltempEdgedrift(6f);
		dc.SuccessTempEdgeDrift();
		Assert.False(dc._Task2);
		dc.filltempEdgedrift(10f);
		dc.SuccessTempEdgeDrift();
		Assert.True(dc._Task2);
		// Ten in one edge drift completes task 2 only.
		Assert.False(dc._Task1);
	}

	[Fact]
	public void PayoutRules_LevelCompleteAndLevelFailArithmetic()
	{
		Race(0, "wait 0.1");
		// HighestLevel 5 lies above the level 0 being raced.
		PlayerPrefs.SetInt("HighestLevel", 5);
		VehicleStandardInput input = Car.GetComponent<VehicleStandardInput>();
		input._totaldriftscore = 1234;
		input._totaledgedriftscore = 560;
		Timer.Sec_ = 12.5f;
		driftchecker.dc._Task1 = driftchecker.dc._Task2 = true;
		Run("call PlayerCar Stop_Count");
		// 1234 + 560 + 2500 + 2000 = 6294. Drift and edge coins are tenths, 123 and 56, while 2500
		// time points come from Sec_ 12.5 here.
		Assert.Equal("6294", Label("TotalScore"));
		Assert.Equal("1079", Label("SilverCoins"));
		Assert.Equal(new[] { "$123", "2500", "$250", "$56" }, new[] { Label("DriftCoins"), Label("TimePoints"), Label("TimeCoins"), Label("EdgeCoins") });
		Assert.Equal(1079, Pref("TCoins"));
		Assert.Equal(2, Pref("TotalGold"));

		driftchecker.dc._Task1 = driftchecker.dc._Task2 = false;
		Run("call PlayerCar Next_");
		// With both tasks failed, the total is 1234 + 560 = 1794, and the silver is a tenth of it,
		// 179, added to the earlier 1079.
		Assert.Equal("1794", Label("TotalScore"));
		Assert.Equal("179", Label("SilverCoins"));
		Assert.Equal(1079 + 179, Pref("TCoins"));
		// A failed run pays no gold, so the 2 stays.
		Assert.Equal(2, Pref("TotalGold"));

		// Replaying a level below the highest unlocks nothing.
		Run("call PlayerCar Level_Comp");
		// Completing level 0 leaves HighestLevel at 5.
		Assert.Equal(5, Pref("HighestLevel"));
	}
}
