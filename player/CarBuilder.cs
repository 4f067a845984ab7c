// The host's part: a race car for the level scenes (tag CAR, built inactive at the start line,
// facing +z): the vehicle, the input and scoring scripts, the edge colliders and edge points, the
// driver, the ground sensor, lights, exhaust and wheels.
using BRIDAVEX;
using UnityEngine;

public static class CarBuilder
{
	public static GameObject Car(LevelScene.Hud hud, GameObject cam)
	{
		GameObject car = Build.Obj("PlayerCar", null, "CAR", false);
		car.AddComponent<Rigidbody>();
		VehicleController vc = car.AddComponent<VehicleController>();
		car.AddComponent<VehicleAudio>();
		// The solid body: y 0 to 1.5, 2 wide, 4 long.
		Build.Box(car, new Vector3(2f, 1.5f, 4f), false).center = new Vector3(0f, 0.75f, 0f);
		car.AddComponent<LineRenderer>();

		// Level_Manager.Closee turns the input on after Ready and Go.
		VehicleStandardInput input = car.AddComponent<VehicleStandardInput>();
		input.target = vc;
		input.enabled = false;

		Level_Manager lm = car.AddComponent<Level_Manager>();
		lm.Canvas_ = hud.Canvas;
		lm.levecmp = hud.LevelComplete;
		lm.camera_ref = cam;
		lm.Ready_ui = hud.Ready;
		lm.Go_ui = hud.Go;
		lm.Level_Fail_ui = hud.LevelFailed;
		lm.LevelCmpltText = hud.LevelCompleteTitle;
		lm.Timeup_ui = hud.Timeup;
		lm.RaceFineshedscore = hud.FinishScore;
		lm.RaceFineshedscore1 = hud.FinishCoins;
		lm.driftscore = hud.DriftPoints;
		lm.driftscore1 = hud.DriftCoins;
		lm.timescore = hud.TimePoints;
		lm.timescore1 = hud.TimeCoins;
		lm.edgedriftscore = hud.EdgePoints;
		lm.edgedriftscore1 = hud.EdgeCoins;
		lm.cleanracescore = hud.CleanRace;
		lm.cleanracescore1 = hud.CleanRaceCoins;
		lm.missionprize = hud.Mission;
		lm.missionprize1 = hud.MissionCoins;
		lm.bonusprize = hud.Bonus;
		lm.bonusprize1 = hud.BonusCoins;
		lm.totalscore_ui = hud.Total;
		lm.totalprizesilvercoins = hud.PrizeSilver;
		lm.totalprizegoldcoins = hud.PrizeGold;
		lm._Goldcoins = hud.Gold;
		lm._silvercoins = hud.Silver;
		lm.Fire_Sounds = new AudioClip[0];

		Manger_Changes mc = car.AddComponent<Manger_Changes>();
		mc.Skidmarks_Gob = hud.Skid;
		mc.Skidmarks_Sound_Gob = hud.SkidSound;
		mc.Car_Smoke_Gob = hud.Smoke;
		mc.maindriftscore = hud.DriftScore;
		mc.MainScoreAnimDrift = hud.DriftBanked;
		mc.MainScoreAnimDrift_multiplier = hud.Multiplier;
		mc.DriftScoreMain_Anim_ui = hud.DriftLost;
		mc.TotalScore = hud.TotalDrift;
		mc.Edge_Totalscore = hud.TotalEdge;
		mc.Accel_Ref_ui = hud.AccelPedal;
		mc.Brake_Ref_ui = hud.BrakePedal;

		// Edge colliders at the four corners (left ones at negative x), low enough (y 0.1 to 0.5)
		// to meet the edge flags but not the lap nodes; edge points on both sides.
		GameObject colliders = Build.Obj("Colliders", car);
		EdgeCollider("FL", colliders, -0.9f, 1.5f, true);
		EdgeCollider("RL", colliders, -0.9f, -1.5f, true);
		EdgeCollider("FR", colliders, 0.9f, 1.5f, false);
		EdgeCollider("RR", colliders, 0.9f, -1.5f, false);
		GameObject pointLeft = Build.At(Build.Obj("Edge Point Left", colliders), -0.9f, 0.3f, 0f);
		Build.At(Build.Obj("Edge Point Right", colliders), 0.9f, 0.3f, 0f);

		EdgeOnCarManager edge = car.AddComponent<EdgeOnCarManager>();
		edge.layerMask = 1 << LevelScene.EdgeLayer;
		edge.wayfinder = 1 << LevelScene.WayLayer;
		edge.activeEdgePoint = pointLeft.transform;
		edge.carEdgeTransform = colliders.transform.Find("Edge Collider FL");
		edge._Text3d = hud.Text3d;
		edge.Left_edge_ui = hud.LeftText3d;
		edge.Right_edge_ui = hud.RightText3d;
		edge.Dummy_Left_edge_ui = hud.EdgeLeft;
		edge.Dummy_Right_edge_ui = hud.EdgeRight;
		edge.Dummy_Left_edge_ui_Loss = hud.EdgeLeftLost;
		edge.Dummy_Right_edge_ui_Loss = hud.EdgeRightLost;
		edge.WrongwatUi = hud.WrongWay;
		// Its right axis is the car's: the "Right" markers lie on the right of the road.
		edge.From_Ray = Build.At(Build.Obj("From_Ray", car), 0f, 1f, 0f);

		DriverController driver = car.AddComponent<DriverController>();
		driver.Driver_Main = Build.At(Build.Obj("Driver", car), -0.4f, 0.6f, 0f);
		driver.Driver_Main.AddComponent<Animator>();
		driver.Neck_Bone = Build.At(Build.Obj("Neck", driver.Driver_Main), 0f, 0.5f, 0f);

		// The camera follows this point while PlayerPrefs camerachange is 0.
		Build.At(Build.Obj("CameraPoint", car), 0f, 0.5f, 1f);

		Newsound sound = car.AddComponent<Newsound>();
		sound.enginName = "engine";
		sound.volume = 1f;
		car.AddComponent<VehicleNitro>();

		// Under the body: meets only the off-road ground patch.
		GameObject sensor = Build.At(Build.Obj("GroundSensor", car), 0f, -0.25f, 0f);
		Build.Box(sensor, new Vector3(1.8f, 0.2f, 3.8f), true);
		sensor.AddComponent<ResetCarScript>();

		// Lights inside the body box (so the flare's ray to the camera skips the body): two
		// headlights with flares, one taking the neon colours, and the neon projector underneath.
		GameObject lights = Build.Obj("Lights", car);
		GameObject headLeft = Build.At(Build.Obj("HeadLight_L", lights), -0.6f, 0.6f, 1.8f);
		headLeft.AddComponent<LensFlare>();
		headLeft.AddComponent<flarescript>();
		headLeft.AddComponent<Gameplayneonlightchange>().lensflareaccess = true;
		GameObject headRight = Build.At(Build.Obj("HeadLight_R", lights), 0.6f, 0.6f, 1.8f);
		headRight.AddComponent<LensFlare>();
		headRight.AddComponent<flarescript>();
		GameObject neon = Build.At(Build.Obj("Neon", lights), 0f, 0.1f, 0f);
		neon.AddComponent<Projector>();
		neon.AddComponent<Gameplayneonlightchange>();

		GameObject exhaust = Build.At(Build.Obj("Exhaust", car), 0f, 0.3f, -1.9f);
		foreach (string side in new string[] { "L", "R" })
		{
			ParticleSystem.EmissionModule emission = Build.Obj("Flame_" + side, exhaust).AddComponent<ParticleSystem>().emission;
			emission.enabled = false;
		}
		exhaust.AddComponent<ExhaustFire>();

		// Each left wheel places its right twin as its mirror.
		GameObject wheels = Build.Obj("Wheels", car);
		GameObject fr = Build.At(Build.Obj("Wheel_FR", wheels), 0.9f, 0.35f, 1.3f);
		GameObject rr = Build.At(Build.Obj("Wheel_RR", wheels), 0.9f, 0.35f, -1.3f);
		Build.At(Build.Obj("Wheel_FL", wheels), -0.9f, 0.35f, 1.3f).AddComponent<Placement_Wheel>()._Gob = fr;
		Build.At(Build.Obj("Wheel_RL", wheels), -0.9f, 0.35f, -1.3f).AddComponent<Placement_Wheel>()._Gob = rr;
		return car;
	}

	/// <summary>"Colliders/Edge Collider XX/Collider" with EdgeOnCar and a trigger box.</summary>
	static void EdgeCollider(string corner, GameObject colliders, float x, float z, bool left)
	{
		GameObject holder = Build.At(Build.Obj("Edge Collider " + corner, colliders), x, 0.3f, z);
		GameObject col = Build.Obj("Collider", holder);
		Build.Box(col, new Vector3(0.3f, 0.4f, 0.4f), true);
		col.AddComponent<EdgeOnCar>().iamleft = left;
	}
}
