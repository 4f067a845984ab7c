// The host's part: the level scenes (one builder for every name in Levels.SceneNames): the race
// manager, the mission tracker, the HUD and score screens, the cars, the controls, and a straight
// track along +z with lap nodes, checkpoints, an edge wall with edge flags, wrong-way markers, an
// off-road ground patch and a barrier to hit. Art is blank placeholders.
using BRIDAVEX;
using Funly.SkyStudio;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene
{
	/// <summary>The layer of the edge wall (EdgeOnCarManager.layerMask).</summary>
	public const int EdgeLayer = 8;
	/// <summary>The layer of the wrong-way markers (EdgeOnCarManager.wayfinder).</summary>
	public const int WayLayer = 9;
	/// <summary>Cars in the race, as many as the menu's showroom.</summary>
	public const int CarCount = 3;
	/// <summary>Distance between lap nodes along the road.</summary>
	const float LapLength = 250f;

	public static void Register()
	{
		foreach (string name in Levels.SceneNames)
		{
			string scene = name;
			EngineHost.RegisterScene(scene, () => BuildScene(scene));
		}
	}

	/// <summary>The parts of the UI that the cars' scripts point at.</summary>
	public class Hud
	{
		public GameObject Canvas, LevelComplete, LevelCompleteTitle, LevelFailed, Ready, Go, Timeup, WrongWay;
		public GameObject DriftScore, DriftBanked, Multiplier, DriftLost, TotalDrift, TotalEdge, AccelPedal, BrakePedal;
		public GameObject EdgeLeft, EdgeRight, EdgeLeftLost, EdgeRightLost, Text3d, LeftText3d, RightText3d;
		public GameObject Skid, SkidSound, Smoke;
		public UILabel FinishScore, FinishCoins, DriftPoints, DriftCoins, TimePoints, TimeCoins, EdgePoints, EdgeCoins;
		public UILabel CleanRace, CleanRaceCoins, Mission, MissionCoins, Bonus, BonusCoins, Total, PrizeSilver, PrizeGold, Gold, Silver;
	}

	static void BuildScene(string scene)
	{
		// The camera first: the cars' EdgeOnCarManager.Awake reads Camera.main.
		GameObject cam = Build.At(Build.Obj("Main Camera", null, "MainCamera"), 0f, 2f, -6f);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<VehicleCameraController>().enabled = false;

		// The race manager and the mission tracker come before the lap nodes, whose OnEnable asks
		// RaceManager.rm for the laps that driftchecker.Awake gives it.
		GameObject raceManager = Build.Obj("RaceManager", null, "RaceManager");
		RaceManager rm = raceManager.AddComponent<RaceManager>();
		Timer_Script timer = raceManager.AddComponent<Timer_Script>();
		Timer_Script1 timer1 = raceManager.AddComponent<Timer_Script1>();
		Store_car_assets assets = raceManager.AddComponent<Store_car_assets>();
		assets.Allneonlightcolors = Build.NeonColors();

		GameObject firstCheckpoint = BuildCheckpoints();
		GameObject checker = Build.Obj("driftchecker");
		driftchecker dc = checker.AddComponent<driftchecker>();
		Levels.FillTasks(checker.AddComponent<TasksAll>());
		dc.dmaker = Levels.Makers();
		dc.This_Is_shipScene = scene == "Ship";
		dc.RaceManger_ref = raceManager;

		// The screens.
		GameObject ui = Build.Obj("UI");
		Hud hud = new Hud();
		GameObject canvas = Build.Obj("HUD", ui);
		hud.Canvas = canvas;

		GameObject timerPanel = Build.Obj("TimerPanel", canvas);
		timer.Minutes_UI = Build.Text("Minutes", timerPanel).GetComponent<Text>();
		timer.seconds_U = Build.Text("Seconds", timerPanel).GetComponent<Text>();
		timer.Millisec_U = Build.Text("Millis", timerPanel).GetComponent<Text>();
		GameObject freeTimerPanel = Build.Obj("FreeTimerPanel", canvas, null, false);
		timer1.Minutes_UI = Build.Text("FreeMinutes", freeTimerPanel, "0").GetComponent<Text>();
		timer1.seconds_U = Build.Text("FreeSeconds", freeTimerPanel, "0").GetComponent<Text>();
		timer1.Millisec_U = Build.Text("FreeMillis", freeTimerPanel, "0").GetComponent<Text>();
		UILabel speed = Build.Label("Speed", canvas, "0").GetComponent<UILabel>();
		timer.Speed_ui = speed;
		timer1.Speed_ui = speed;
		GameObject laps = Build.Text("Laps", canvas);
		rm.Totallaps = laps;
		Build.Obj("RPMMeter", canvas).AddComponent<RPMMeterScript>();

		hud.DriftScore = Build.Text("DriftScore", Build.Obj("DriftScorePanel", canvas));
		GameObject multiplierPanel = Build.Obj("MultiplierPanel", canvas);
		multiplierPanel.AddComponent<Animator>();
		hud.Multiplier = Build.Text("Multiplier", multiplierPanel, "x 1");
		hud.DriftBanked = Build.Text("DriftBanked", canvas, "", false);
		hud.DriftLost = Build.Text("DriftLost", canvas, "", false);
		hud.TotalDrift = Build.Text("TotalDrift", canvas, "0");
		hud.TotalEdge = Build.Text("TotalEdge", canvas, "0");
		hud.EdgeLeft = Build.Text("EdgeLeft", canvas, "", false);
		hud.EdgeRight = Build.Text("EdgeRight", canvas, "", false);
		hud.EdgeLeftLost = Build.Text("EdgeLeftLost", canvas, "", false);
		hud.EdgeRightLost = Build.Text("EdgeRightLost", canvas, "", false);
		hud.WrongWay = Build.Text("WrongWay", canvas, "Wrong way", false);
		hud.Ready = Build.Text("Ready", canvas, "Ready", false);
		hud.Go = Build.Text("Go", canvas, "Go", false);

		// The mission panel: child 2 holds the completion Animator that driftchecker enables.
		GameObject mission = Build.Obj("MissionPanel", canvas);
		dc.continousDriftUI = mission;
		dc.Tempfilledbar = Build.Obj("DriftBarNow", mission).AddComponent<Image>();
		dc.Driftfillbar = Build.Obj("DriftBarBanked", mission).AddComponent<Image>();
		dc.Tempfilledbar.fillAmount = 0f;
		dc.Driftfillbar.fillAmount = 0f;
		Build.Obj("MissionDone", mission).AddComponent<Animator>().enabled = false;
		dc.missiontext = Build.Text("MissionText", mission);
		dc.bonustext = Build.Label("BonusText", mission, "", false);

		// The controls: steering (AccelDown right, AccelUp left, release), throttle and brake
		// (SteerDown throttle, SteerUp brake or reverse, releaseSteer), handbrake.
		GameObject controls = Build.Obj("Controls", canvas);
		myscript ms = controls.AddComponent<myscript>();
		ms.Gob_Accel = Build.Obj("AccelButton", controls);
		ms.Gob_Accel.AddComponent<Animator>();
		ms.Gob_Brake = Build.Obj("BrakeButton", controls);
		ms.Gob_Brake.AddComponent<Animator>();
		ms.Gob_Hand = Build.Obj("HandbrakeButton", controls);
		ms.Gob_Hand.AddComponent<Animator>();
		hud.AccelPedal = Pedal("AccelPedal", controls, false);
		hud.BrakePedal = Pedal("BrakePedal", controls, false);
		Pedal("SteerLeftButton", controls, true);
		Pedal("SteerRightButton", controls, true);
		Build.Obj("CameraButton", canvas).AddComponent<UIButton>();
		Build.Obj("PauseButton", canvas).AddComponent<UIButton>();

		hud.Timeup = Build.Text("Timeup", ui, "Time up", false);
		rm.LevelFailText = Build.Text("LevelFailText", ui, "Level failed", false);
		GameObject raceComplete = Build.Text("RaceComplete", ui, "Race complete", false);

		// The score screen, shared by level complete and level fail.
		GameObject complete = Build.Obj("LevelComplete", ui, null, false);
		complete.AddComponent<Calculation_Effect>().enabled = false;
		hud.LevelComplete = complete;
		hud.LevelCompleteTitle = Build.Text("LevelCompleteTitle", complete, "Level complete", false);
		hud.LevelFailed = Build.Text("LevelFailed", complete, "Level failed", false);
		hud.FinishScore = Score("FinishScore", complete);
		hud.FinishCoins = Score("FinishCoins", complete);
		hud.DriftPoints = Score("DriftPoints", complete);
		hud.DriftCoins = Score("DriftCoins", complete);
		hud.TimePoints = Score("TimePoints", complete);
		hud.TimeCoins = Score("TimeCoins", complete);
		hud.EdgePoints = Score("EdgePoints", complete);
		hud.EdgeCoins = Score("EdgeCoins", complete);
		hud.CleanRace = Score("CleanRace", complete);
		hud.CleanRaceCoins = Score("CleanRaceCoins", complete);
		hud.Mission = Score("MissionPoints", complete);
		hud.MissionCoins = Score("MissionCoins", complete);
		hud.Bonus = Score("BonusPoints", complete);
		hud.BonusCoins = Score("BonusCoins", complete);
		hud.Total = Score("TotalScore", complete);
		hud.PrizeSilver = Score("PrizeSilver", complete);
		hud.PrizeGold = Score("PrizeGold", complete);
		hud.Gold = Score("GoldCoins", complete);
		hud.Silver = Score("SilverCoins", complete);
		// Its buttons call the mission tracker: `call driftchecker NextMission` and so on.
		foreach (string b in new string[] { "NextMissionButton", "RestartButton", "HomeButton", "DoubleCoinsButton", "ContinueButton" })
			Build.Obj(b, complete).AddComponent<UIButton>();

		GameObject pauseScreen = Build.Obj("PauseScreen", ui, null, false);
		Build.Label("PausedText", pauseScreen, "Paused");
		pause_ScreenScript pause = Build.Obj("Pause", ui).AddComponent<pause_ScreenScript>();
		pause.canvas_ref = canvas;
		pause.pausescreen = pauseScreen;

		GameObject loading = Build.Obj("Loading", ui, null, false);
		Build.Label("LoadingText", loading, "Loading...");
		dc.Loading_ = loading;

		// Career missions show the timer; freestyle shows the count-up timer and has no laps.
		GameObject lapNodes = Build.Obj("LapNodes");
		dc.freestyleenable = new GameObject[] { freeTimerPanel, firstCheckpoint.transform.parent.gameObject, firstCheckpoint };
		dc.freestyledisable = new GameObject[] { timerPanel, laps, lapNodes };

		// The floating edge score and the tire effects the cars share.
		hud.Text3d = Build.Obj("EdgeText3d", null, null, false);
		hud.LeftText3d = Build.Obj("EdgeLeftText3d", hud.Text3d);
		hud.LeftText3d.AddComponent<TextMesh>();
		hud.RightText3d = Build.Obj("EdgeRightText3d", hud.Text3d);
		hud.RightText3d.AddComponent<TextMesh>();
		hud.Skid = Build.Obj("Skidmarks", null, "Skid");
		hud.Skid.AddComponent<TireMarksRenderer>().enabled = false;
		hud.SkidSound = Build.Obj("SkidSound");
		hud.SkidSound.AddComponent<AudioSource>();
		hud.Smoke = Build.Obj("TireSmoke");
		hud.Smoke.AddComponent<TireParticleEmitter>().enabled = false;

		// The manager turns on the car saved under SelCar (the cars are built inactive).
		GamePlay_scriptManager gm = Build.Obj("GamePlay_scriptManager").AddComponent<GamePlay_scriptManager>();
		gm._camera_Main = cam;
		gm.All_cars = new GameObject[CarCount];
		gm.All_car_checkpoints = new GameObject[CarCount];
		for (int c = 0; c < CarCount; c++)
		{
			gm.All_cars[c] = CarBuilder.Car(hud, cam);
			gm.All_car_checkpoints[c] = gm.All_cars[c].transform.Find("CameraPoint").gameObject;
		}

		BuildTrack(lapNodes, raceComplete, dc.dmaker);

		Build.Obj("ads").AddComponent<GoogleMobileAdsDemoScript>();
		Build.Obj("InApp").AddComponent<billingproductexample>();
		Build.Obj("Beep").AddComponent<AudioSource>();
		AudioSource count = Build.Obj("CountSound", null, "Count").AddComponent<AudioSource>();
		count.enabled = false;

		GameObject sky = Build.Obj("Sky");
		sky.AddComponent<TimeOfDayController>().skyProfile = new SkyProfile();
		sky.AddComponent<ModifySkyAtRuntime>();

		// The level's other helpers.
		GameObject wheel = Build.At(Build.Obj("ShowcaseWheel"), -30f, 1f, -20f);
		wheel.AddComponent<Rigidbody>();
		ExampleWheelController wc = wheel.AddComponent<ExampleWheelController>();
		wc.acceleration = 1f;
		wc.motionVectorRenderer = wheel.AddComponent<MeshRenderer>();
		GameObject billboard = Build.At(Build.Obj("Billboard"), 20f, 3f, 40f);
		billboard.AddComponent<MeshRenderer>();
		billboard.AddComponent<noscript>();
		GameObject spot = Build.At(Build.Obj("Spotlight"), 0f, 6f, 10f);
		spot.AddComponent<Projector>().enabled = false;
		spot.AddComponent<OnNow>();
		Build.Obj("Redirect").AddComponent<Gameplay_Redirect>();
		// A car off the track (not tagged CAR) that turns to its heading and drives on.
		GameObject ai = Build.At(Build.Obj("AICar"), -300f, 0f, 0f);
		ai.AddComponent<Rigidbody>();
		AiInput input = ai.AddComponent<AiInput>();
		ai.AddComponent<FollowHeading>().heading = 90f;
		input.car = ai.AddComponent<VehicleController>();
	}

	/// <summary>
	/// The AI car's own input, set each step before FollowHeading adds its turn and the controller
	/// drives, as a player's input component does: steady throttle, no steering of its own.
	/// </summary>
	class AiInput : MonoBehaviour
	{
		public VehicleController car;

		void FixedUpdate()
		{
			car.throttleInput = 0.3f;
			car.steerInput = 0f;
		}
	}

	/// <summary>A tilting UI button (Accel_Brake_effect on a RectTransform).</summary>
	static GameObject Pedal(string name, GameObject parent, bool leftRight)
	{
		GameObject go = Build.Obj(name, parent);
		go.AddComponent<RectTransform>();
		go.AddComponent<UIButton>();
		go.AddComponent<Accel_Brake_effect>().forleftright = leftRight;
		return go;
	}

	static UILabel Score(string name, GameObject parent)
	{
		return Build.Label(name, parent).GetComponent<UILabel>();
	}

	/// <summary>A box at a world position; a trigger unless solid.</summary>
	static GameObject Block(string name, GameObject parent, string tag, Vector3 center, Vector3 size, bool trigger, int layer = 0)
	{
		GameObject go = Build.Obj(name, parent, tag);
		go.layer = layer;
		go.transform.position = center;
		Build.Box(go, size, trigger);
		return go;
	}

	/// <summary>
	/// The checkpoint chain, every 100 m; the last one leads back to the first. Built before the
	/// mission tracker and all active, so in freestyle their Start hides them first and then
	/// driftchecker's Start shows the first one (freestyleenable) to begin the chain; in the other
	/// modes it hides the whole chain.
	/// </summary>
	static GameObject BuildCheckpoints()
	{
		GameObject checkpoints = Build.Obj("Checkpoints");
		CheckpointScript first = null, previous = null;
		for (int i = 1; i <= 5; i++)
		{
			GameObject cp = Block("Checkpoint" + i, checkpoints, null, new Vector3(0f, 1f, i * 100f), new Vector3(300f, 0.6f, 2f), true);
			CheckpointScript cs = cp.AddComponent<CheckpointScript>();
			if (previous != null)
				previous.nextnode = cp;
			else
				first = cs;
			previous = cs;
		}
		previous.nextnode = first.gameObject;
		return first.gameObject;
	}

	/// <summary>
	/// The road runs straight along +z from the cars at the origin. The triggers are cut to heights
	/// that keep the car's parts apart: lap nodes and checkpoints (y 0.7 to 1.3) meet only the body,
	/// the edge flags (y 0 to 0.6) also the edge colliders, the ground patch (below y 0) only the
	/// ground sensor.
	/// </summary>
	static void BuildTrack(GameObject lapNodes, GameObject raceComplete, DriftMaker[] levels)
	{
		GameObject track = Build.Obj("Track");

		// Lap nodes every LapLength metres, enough for the level with the most laps to drive; the one
		// reached when CurrentLap equals the total finishes the race.
		int nodes = 1;
		foreach (DriftMaker m in levels)
			nodes = Mathf.Max(nodes, m.Totallap - m.currentlap + 1);
		GameObject finish = Build.Obj("FinishLine", track);
		finish.AddComponent<Animator>().enabled = false;
		Level_Cmpt next = null;
		for (int i = nodes; i >= 1; i--)
		{
			GameObject node = Block("LapNode" + i, lapNodes, null, new Vector3(0f, 1f, i * LapLength), new Vector3(300f, 0.6f, 2f), true);
			node.SetActive(i == 1);
			node.AddComponent<AudioSource>();
			Level_Cmpt lc = node.AddComponent<Level_Cmpt>();
			lc.NextNode = next != null ? next.gameObject : null;
			lc.FinishRace = finish;
			lc.Racecmpui = raceComplete;
			next = lc;
		}
		finish.transform.position = new Vector3(0f, 0f, nodes * LapLength);

		// The edge stretch on the left (z 30 to 230): a wall 12.5 m left of the road's centre (out of
		// the edge ray's 8 m while the car keeps to the centre) and, from 6.5 m left of the centre
		// (where the ray, even aslant, reaches the wall) to the wall, the flags that the car's left
		// edge colliders meet when it swings over to the left. The wall is a trigger, so an edge drift
		// into it is no crash.
		Block("EdgeWall", track, null, new Vector3(-13f, 0.7f, 130f), new Vector3(1f, 1.4f, 200f), true, EdgeLayer);
		Block("EdgeFlags", track, "EdgeFlag", new Vector3(-9.5f, 0.3f, 130f), new Vector3(6f, 0.6f, 200f), true);

		// Wrong-way markers along both sides, 80 m out (the check looks 115 m): driving along +z the
		// car's right side sees "Right", turned round it sees "Left".
		Block("WayRight", track, "Right", new Vector3(80f, 0.7f, 500f), new Vector3(1f, 1.4f, 3000f), true, WayLayer);
		Block("WayLeft", track, "Left", new Vector3(-80f, 0.7f, 500f), new Vector3(1f, 1.4f, 3000f), true, WayLayer);

		// Off-road on the right (x 15 to 75): a car that stays there two seconds is reset.
		Block("Ground", track, "ground", new Vector3(45f, -0.3f, 500f), new Vector3(60f, 0.4f, 3000f), true);

		// Something solid to hit, right of the road (z 60 to 120, from 10 m right of the centre).
		Block("Barrier", track, null, new Vector3(11.5f, 0.7f, 90f), new Vector3(3f, 1.4f, 60f), false);
	}
}
