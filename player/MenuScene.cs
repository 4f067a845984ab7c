// The host's part: the main menu scene ("MainMenu"): the Main object (ControllerMenu,
// Daily_Reward1, TasksAll), the showroom cars with their garage items, the driver, the garage
// camera, the career maps and levels, the quick-play locations, settings, pop-ups, counters, the
// daily reward panel, the rate pop-up, sounds, `ads` and `InApp`. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// The key that Register hands to EngineHost together with BuildScene, and the name
	/// Scenes.RegisterAll reaches through MenuScene.Register.
	/// </summary>
	public const string Name = "MainMenu";

	/// <summary>
	/// The host's stand-in for a finger on a slider (nothing here draws or takes touches):
	/// `call MusicBar Slide 0.3` moves the volume slider to 0.3.
	/// </summary>
	class SliderInput : MonoBehaviour
	{
		/// <summary>
		/// Mathf.Clamp01 keeps the slider in 0..1, so `Slide 1.7` sets 1 and `Slide -0.2` sets 0;
		/// it needs a UISlider on the same object, as MusicBar has.
		/// </summary>
		void Slide(float value)
		{
			GetComponent<UISlider>().value = Mathf.Clamp01(value);
		}
	}

	/// <summary>Cars in the showroom, with their prices (car 0 is free).</summary>
	static readonly int[] CarPrices = { 0, 10000, 20000 };

	/// <summary>
	/// Only registers BuildScene under Name; nothing is created here.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene(Name, BuildScene);
	}

	/// <summary>
	/// Each call makes a new Standard-shader material, so every car's neon and headlight projectors
	/// and each driver part get their own instance rather than a shared one.
	/// </summary>
	static Material Mat()
	{
		return new Material(Shader.Find("Standard"));
	}

	/// <summary>A button object whose first child is a label (the scripts write counts and prices there).</summary>
	static GameObject LabelledButton(string name, GameObject parent, string text, bool active = true)
	{
		GameObject go = Build.Obj(name, parent, null, active);
		go.AddComponent<UIButton>();
		Build.Label(name + "Label", go, text);
		return go;
	}

	/// <summary>
	/// Same as LabelledButton but without the label child.
	/// </summary>
	static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject go = Build.Obj(name, parent, null, active);
		go.AddComponent<UIButton>();
		return go;
	}

	/// <summary>An item button carrying its index (Myindex), as the garage, outfit and level buttons do.</summary>
	static GameObject Item(string name, GameObject parent, int index)
	{
		// Myindex.myval is the item's position in its list: 0..9 for neon and headlights, 0..3 for
		// rims, 0..4 for outfit parts, and the level number for level buttons.
		GameObject go = Button(name, parent);
		go.AddComponent<Myindex>().myval = index;
		return go;
	}

	static void BuildScene()
	{
		// The Main object comes first: the cars' MyStuff.OnEnable looks it up by tag.
		GameObject main = Build.Obj("Main", null, "Main");
		// ControllerMenu and Daily_Reward1 share the Main object, so GoogleMobileAdsDemoScript
		// reaches ControllerMenu.watchedvideo through the "Main" tag.
		ControllerMenu cm = main.AddComponent<ControllerMenu>();
		Daily_Reward1 daily = main.AddComponent<Daily_Reward1>();
		// The per-level mission texts and scene names in TasksAll come from Levels, not from this
		// file.
		Levels.FillTasks(main.AddComponent<TasksAll>());

		// Sounds the scripts find by tag.
		Build.Obj("ButtonSound", null, "Button").AddComponent<AudioSource>();
		// The unlock sound carries both its AudioSource and the Unlocking script, and is found by
		// the "Unlock" tag.
		GameObject unlockSound = Build.Obj("UnlockSound", null, "Unlock");
		unlockSound.AddComponent<AudioSource>();
		unlockSound.AddComponent<Unlocking>();
		Build.Obj("WheelSound", null, "Wheel").AddComponent<AudioSource>();

		// While PlayerPrefs "GamePlay" is 0, a finished rewarded video from this object rewards
		// the menu through ControllerMenu.
		Build.Obj("ads").AddComponent<GoogleMobileAdsDemoScript>();
		Build.Obj("InApp").AddComponent<billingproductexample>();

		cm.All_neoncolors = Build.NeonColors();
		// Ten costs, matching the ten neon and ten headlight items built in BuildGarage; entry 0
		// is free.
		cm.Costs_ForAll = new int[] { 0, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000 };
		// Cloned so that anything writing into All_Car_prices leaves CarPrices intact, because
		// this file uses CarPrices.Length to size the cars and car details.
		cm.All_Car_prices = (int[])CarPrices.Clone();

		// The showroom: the stand the camera orbits, the cars on it and the driver.
		GameObject stand = Build.Obj("CarStand");
		cm.Car_ = stand;
		// One car per price, so car c's price is All_Car_prices[c]; BuildCar leaves only car 0
		// active.
		cm.All_Cars = new GameObject[CarPrices.Length];
		for (int c = 0; c < CarPrices.Length; c++)
			cm.All_Cars[c] = BuildCar(c, stand);

		GameObject driver = Build.At(Build.Obj("Driver"), 1.5f, 0f, 0f);
		Build.Obj("DriverHelmet", driver);
		Build.Obj("DriverGloves", driver);
		Build.Obj("DriverSuit", driver);
		cm.Driver = driver;

		// The start position is only a seed: CameraRotate.LateUpdate recomputes position and
		// rotation around the stand every frame.
		GameObject cam = Build.At(Build.Obj("Mycamera", null, "MainCamera"), 0f, 1f, -3f);
		cam.AddComponent<Camera>();
		CameraRotate orbit = cam.AddComponent<CameraRotate>();
		orbit.targetObject = stand.transform;
		// Equal min and max pin the orbit distance at 3, since LateUpdate clamps distance between
		// them.
		orbit.minDistance = 3f;
		orbit.maxDistance = 3f;
		orbit.XMinLimit = -180;
		orbit.XMaxLimit = -20;
		// Yaw starts midway in -180..-20; a 200-pixel drag right at xSpeed 0.5 gives -100 + 100 =
		// 0, which LateUpdate clamps to -20.
		orbit.x = -100f;
		cm.Mycamera = cam;

		// A second camera that NGUI's viewport script fits to two corner points in front of the main camera.
		GameObject viewTopLeft = Build.At(Build.Obj("ViewTopLeft", cam), -0.5f, 0.5f, 2f);
		GameObject viewBottomRight = Build.At(Build.Obj("ViewBottomRight", cam), 0.5f, -0.5f, 2f);
		GameObject viewCam = Build.Obj("ViewportCamera");
		Camera vc = viewCam.AddComponent<Camera>();
		vc.orthographic = true;
		UIViewport viewport = viewCam.AddComponent<UIViewport>();
		viewport.topLeft = viewTopLeft.transform;
		viewport.bottomRight = viewBottomRight.transform;

		Build.At(Build.Obj("Planet"), 0f, 5f, 20f).AddComponent<SpinPlanet>();
		GameObject drag = Build.At(Build.Obj("DragItem"), 0f, 0f, 0f);
		// The 1x1x1 box gives DragMouse something a touch can hit.
		Build.Box(drag, new Vector3(1f, 1f, 1f), false);
		drag.AddComponent<DragMouse>();

		cm.Head_lightmat = Mat();
		cm.MatGloves = Mat();
		cm.Mathelmets = Mat();
		cm.MatSuits = Mat();
		// Five placeholder textures each, one for every item built in the helmet, glove and suit
		// boxes.
		cm.Gloves_ = Textures(5);
		cm.Helmets_ = Textures(5);
		cm.Suits_ = Textures(5);

		// The screens.
		GameObject ui = Build.Obj("UI");
		// BuildMainMenu must run first: cm.mainmenuscreen, which it sets, is read below by
		// Game_Manager_Ui and BuildDailyReward.
		BuildMainMenu(cm, ui);
		BuildGarage(cm, ui);
		BuildDriverCustom(cm, ui);
		BuildCareer(cm, ui);
		BuildQuickPlay(cm, ui);

		// Settings starts inactive, like every other screen except the main menu.
		GameObject settings = Build.Obj("SettingsScreen", ui, null, false);
		cm.Settingsscreen = settings;
		GameObject music = Build.Obj("MusicBar", settings);
		// The slider shows the volume saved last time (ControllerMenu saves it every frame).
		music.AddComponent<UISlider>().value = PlayerPrefs.HasKey("Volume") ? PlayerPrefs.GetFloat("Volume") : 1f;
		music.AddComponent<SliderInput>();
		cm.Music_bar = music;
		Build.Obj("VolumeDial", settings).AddComponent<Dial>();
		Button("SettingsOk", settings);

		GameObject loading = Build.Obj("Loading", ui, null, false);
		Build.Label("LoadingText", loading, "Loading...");
		cm.loadingscreen = loading;

		GameObject managerUi = Build.Obj("GameManagerUi", ui);
		Game_Manager_Ui gm = managerUi.AddComponent<Game_Manager_Ui>();
		// Both screens already exist here; wiring this before BuildMainMenu or the loading screen
		// would leave these fields null.
		gm.main = cm.mainmenuscreen;
		gm.load = loading;

		// Pop-ups that the menu schedules 1.5 s after a screen opens.
		GameObject levelPopup = Build.Obj("LevelPopup", ui, null, false);
		Build.Label("LevelPopupText", levelPopup, "Unlock all levels");
		Button("LevelPopupBuy", levelPopup);
		Button("LevelPopupClose", levelPopup);
		GameObject levelFill = Build.Obj("LevelPopupFill", levelPopup);
		levelFill.AddComponent<UISprite>();
		// Disable_Fill sits on the fill sprite and is given the pop-up's video button.
		Disable_Fill fill = levelFill.AddComponent<Disable_Fill>();
		fill.video_btn = LabelledButton("LevelPopupVideo", levelPopup, "Watch a video");
		cm.levelpopup = levelPopup;

		GameObject carsPopup = Build.Obj("CarsPopup", ui, null, false);
		Build.Label("CarsPopupText", carsPopup, "Unlock all cars");
		Button("CarsPopupBuy", carsPopup);
		// The close button is created inactive and handed to OnCancelSlowly; nothing else in this
		// file turns it on.
		carsPopup.AddComponent<OnCancelSlowly>().cancel_btn = Button("CarsPopupClose", carsPopup, false);
		cm.carspopup = carsPopup;

		GameObject locationPopup = Build.Obj("LocationPopup", ui, null, false);
		Build.Label("LocationPopupText", locationPopup, "Unlock all locations");
		Button("LocationPopupBuy", locationPopup);
		// Same inactive close-button setup as the cars pop-up.
		locationPopup.AddComponent<OnCancelSlowly>().cancel_btn = Button("LocationPopupClose", locationPopup, false);
		cm.Locationpopup = locationPopup;

		BuildDailyReward(daily, cm, ui);

		// The RatePopup holder stays active so Rate_popup runs, while RateScreen itself starts
		// hidden.
		GameObject rate = Build.Obj("RatePopup", ui);
		GameObject rateScreen = Build.Obj("RateScreen", rate, null, false);
		Build.Label("RateText", rateScreen, "Enjoying the game? Rate us!");
		Button("RateNow", rateScreen);
		Button("RateClose", rateScreen);
		rate.AddComponent<Rate_popup>().Rate_Screen = rateScreen;

		// The coin and gold counters.
		GameObject top = Build.Obj("TopBar", ui);
		// SilversCoins true makes this label the coin counter, and false on the next line makes it
		// the gold counter.
		Build.Label("CoinsLabel", top).AddComponent<MyTotalSilverGoldcoins>().SilversCoins = true;
		Build.Label("GoldLabel", top).AddComponent<MyTotalSilverGoldcoins>().SilversCoins = false;
	}

	/// <summary>
	/// Returns n distinct 1x1 placeholder textures; for n = 5, five separate objects.
	/// </summary>
	static Texture[] Textures(int n)
	{
		Texture[] t = new Texture[n];
		for (int i = 0; i < n; i++)
			t[i] = new Texture2D(1, 1);
		return t;
	}

	/// <summary>A showroom car: neon, two wheels with four placement presets, headlights.</summary>
	static GameObject BuildCar(int c, GameObject stand)
	{
		// Only car 0, the free car, starts active, which matches CarPrices[0] = 0.
		GameObject car = Build.Obj("Car" + c, stand, null, c == 0);
		Build.Obj("Body", car);

		GameObject neon = Build.Obj("Neon", car);
		neon.AddComponent<Projector>().material = Mat();
		neon.AddComponent<neon_Change>();

		// Tire1 and Tire2 sit at x = -0.8 and 0.8, the same spots as wheel preset 0.
		GameObject tire1 = Build.At(Build.Obj("Tire1", car), -0.8f, 0.3f, 1.2f);
		GameObject tire2 = Build.At(Build.Obj("Tire2", car), 0.8f, 0.3f, 1.2f);

		GameObject mainLight = Build.At(Build.Obj("Main_HeadLight", car), 0f, 0.5f, 2f);
		mainLight.AddComponent<Projector>().material = Mat();
		GameObject[] lights = new GameObject[2];
		for (int l = 0; l < 2; l++)
		{
			// Left light at x = -0.6 and right light at 0.6, each with a LensFlare.
			lights[l] = Build.At(Build.Obj("HeadLight" + l, car), l == 0 ? -0.6f : 0.6f, 0.5f, 2f);
			lights[l].AddComponent<LensFlare>();
		}

		// Wheel presets: where the two wheels sit for each wheel choice.
		MyData[] presets = new MyData[4];
		// Preset p pushes the wheels out by 0.05·p and tilts them 10·p degrees as a mirror pair;
		// preset 3 gives x = ±0.95 at ±30°.
		for (int p = 0; p < 4; p++)
		{
			GameObject preset = Build.Obj("WheelPreset" + p, car);
			GameObject a = Build.At(Build.Obj("TireA", preset), -0.8f - 0.05f * p, 0.3f, 1.2f);
			GameObject b = Build.At(Build.Obj("TireB", preset), 0.8f + 0.05f * p, 0.3f, 1.2f);
			a.transform.localRotation = Quaternion.Euler(0f, 0f, 10f * p);
			b.transform.localRotation = Quaternion.Euler(0f, 0f, -10f * p);
			presets[p] = new MyData();
			presets[p].MyTransform = new Transform[] { a.transform, b.transform };
		}

		// MyStuff is added after the children exist and gets its fields right after, so all its
		// references point into this car.
		MyStuff stuff = car.AddComponent<MyStuff>();
		stuff.Myneon = neon;
		stuff.Tire1 = tire1;
		stuff.Tire2 = tire2;
		stuff.Main_HeadLight = mainLight;
		stuff.HeadLights = lights;
		stuff.mydata = presets;
		return car;
	}

	static void BuildMainMenu(ControllerMenu cm, GameObject ui)
	{
		GameObject menu = Build.Obj("MainMenuScreen", ui);
		cm.mainmenuscreen = menu;

		cm.nextbtn = Button("NextCarBtn", menu);
		cm.Prevbtn = Button("PrevCarBtn", menu);
		cm.Career_btn = Button("CareerBtn", menu);
		cm.QuickPlay_btn = Button("QuickPlayBtn", menu);
		cm.coins_btn = LabelledButton("BuyCarBtn", menu, "");
		cm.video_btn = LabelledButton("CarVideoBtn", menu, "");
		cm.unlockallbtnmainmenu = Button("UnlockAllCarsBtn", menu);
		cm.Lock_ = Build.Label("CarLocked", menu, "Locked");
		cm.carmodiftbtn = Button("GarageBtn", menu);
		Button("DriverBtn", menu);
		Button("SettingsBtn", menu);
		Button("GiftBtn", menu);

		// Three names and speeds, one per CarPrices entry; adding a car to CarPrices needs
		// matching entries here, or names[c] goes out of range.
		string[] names = { "Street Runner", "Night Hawk", "Thunder GT" };
		string[] speeds = { "Speed 160", "Speed 190", "Speed 220" };
		cm.cardetailes_ = new GameObject[CarPrices.Length];
		for (int c = 0; c < CarPrices.Length; c++)
		{
			// Only car 0's details start visible, in step with the active car.
			GameObject details = Build.Obj("CarDetails" + c, menu, null, c == 0);
			Build.Label("CarName" + c, details, names[c]);
			Build.Label("CarSpeed" + c, details, speeds[c]);
			GameObject photo = Build.Obj("CarPhoto" + c, details);
			photo.AddComponent<UISprite>();
			// Sprite names run "car0", "car1" and "car2".
			photo.AddComponent<PhotoChange>().SpriteName_ = "car" + c;
			cm.cardetailes_[c] = details;
		}

		// Shows the "owned" tick whenever the lock is hidden.
		GameObject owned = Build.Label("OwnedTick", menu, "Owned", false);
		Adjustment adjust = Build.Obj("OwnedAdjust", menu).AddComponent<Adjustment>();
		adjust.reference = cm.Lock_;
		adjust.select = owned;
	}

	static void BuildGarage(ControllerMenu cm, GameObject ui)
	{
		// The garage starts hidden, and its three item lists start hidden inside it.
		GameObject garage = Build.Obj("CarModifyScreen", ui, null, false);
		cm.carmodifyscree = garage;

		// The engine rev plays each time the garage opens.
		Newsound1 rev = Build.Obj("GarageRev", garage).AddComponent<Newsound1>();
		// The rev plays the "engine" clip at full volume.
		rev.enginName = "engine";
		rev.volume = 1f;
		Build.Label("GarageHint", garage, "Pick neon, wheels and headlights").AddComponent<OffSelf>();

		GameObject mainList = Build.Obj("MainList", garage);
		Button("NeonListBtn", mainList);
		Button("WheelListBtn", mainList);
		Button("HeadlightListBtn", mainList);
		cm.mainlist_ = mainList;

		GameObject neonList = Build.Obj("NeonList", garage, null, false);
		// Ten neon items, matching Costs_ForAll's ten entries.
		for (int i = 0; i < 10; i++)
			Item("Neon" + i, neonList, i);
		cm.neaonlist = neonList;

		GameObject wheelList = Build.Obj("WheelList", garage, null, false);
		// Four rims, one for each wheel preset built in BuildCar.
		for (int i = 0; i < 4; i++)
			Item("Rim" + i, wheelList, i);
		cm.tirelist = wheelList;

		GameObject lightList = Build.Obj("HeadlightList", garage, null, false);
		for (int i = 0; i < 10; i++)
			Item("Light" + i, lightList, i);
		cm.Headlightlist = lightList;

		// Purchase and video buttons start hidden.
		cm.purchasebtn = Button("PurchaseBtn", garage, false);
		cm.Neon_watch_video = LabelledButton("NeonVideoBtn", garage, "", false);
		cm.Headlight_watchvideo = LabelledButton("LightVideoBtn", garage, "", false);
		cm.Wheel_Watchvideo = LabelledButton("WheelVideoBtn", garage, "", false);
		Button("PreviewBtn", garage);
		Button("GarageBack", garage);
	}

	static void BuildDriverCustom(ControllerMenu cm, GameObject ui)
	{
		GameObject screen = Build.Obj("DriverCustomScreen", ui, null, false);
		cm.Drivercustomscreen = screen;

		GameObject icons = Build.Obj("CustomIcons", screen);
		Button("HelmetIcon", icons);
		Button("GlovesIcon", icons);
		Button("SuitIcon", icons);
		cm.customicon = icons;

		cm.helmetbox = Build.Obj("HelmetBox", screen, null, false);
		cm.glousebox = Build.Obj("GloveBox", screen, null, false);
		cm.jercybox = Build.Obj("SuitBox", screen, null, false);
		// Five of each part, matching the five textures per material.
		for (int i = 0; i < 5; i++)
		{
			Item("Helmet" + i, cm.helmetbox, i);
			Item("Glove" + i, cm.glousebox, i);
			Item("Suit" + i, cm.jercybox, i);
		}

		// Each video button is a child of its box.
		cm.Driver_custom_watcha_video_helmet = LabelledButton("HelmetVideoBtn", cm.helmetbox, "", false);
		cm.Driver_custom_watcha_video_gloves = LabelledButton("GloveVideoBtn", cm.glousebox, "", false);
		cm.Driver_custom_watcha_video_Jercy = LabelledButton("SuitVideoBtn", cm.jercybox, "", false);
		// The purchase label shows 5000 and starts hidden.
		cm.purchasebtndrivercustom = LabelledButton("DriverPurchaseBtn", screen, "5000", false);
		Button("DriverBack", screen);
	}

	/// <summary>
	/// The career screen: a row of map buttons (one per five levels, unlocked by HighestLevel),
	/// the maps with their five level buttons (each with a glow at child 0), the mission texts and
	/// the level strip that pages with MoveEffect.
	/// </summary>
	static void BuildCareer(ControllerMenu cm, GameObject ui)
	{
		GameObject career = Build.Obj("CareerLevel", ui, null, false);
		cm.careerLevel_ = career;

		// Integer division: 23 levels would give 4 maps, and levels 20..22 would get no buttons.
		int mapCount = Levels.Count / 5;
		GameObject mapButtons = Build.Obj("MapButtons", career);
		GameObject maps = Build.Obj("Maps", career);
		cm.All_Maps = new GameObject[mapCount];
		for (int m = 0; m < mapCount; m++)
		{
			GameObject map = Build.Obj("Map" + m, maps, null, false);
			List<GameObject> glows = new List<GameObject>();
			for (int j = 0; j < 5; j++)
			{
				// Levels run through maps in blocks of five: m = 2, j = 3 gives level 13, labelled
				// "14".
				int level = m * 5 + j;
				GameObject btn = Item("Level" + level, map, level);
				// The glow is the button's first child because Item creates none, which puts it at
				// child 0.
				glows.Add(Build.Obj("Level" + level + "Glow", btn, null, false));
				Build.Label("Level" + level + "Number", btn, (level + 1).ToString());
			}
			// Each map hands its five glows, in level order, to Glow_Stores.
			map.AddComponent<Glow_Stores>().glowrefs = glows;
			cm.All_Maps[m] = map;
		}
		// The map buttons come after the maps: their OnEnable selects a map.
		for (int m = 0; m < mapCount; m++)
		{
			// Map buttons are spaced 300 apart: map 2 sits at x = 600.
			GameObject mb = Build.At(Build.Obj("MapBtn" + m, mapButtons), 300f * m, 0f, 0f);
			mb.AddComponent<Myindex>().myval = m;
			mb.AddComponent<UICenterOnClick>();
			mb.AddComponent<UIButton>();
			mb.AddComponent<UISprite>();
			Build.Obj("MapBtn" + m + "Frame", mb);
			Build.Obj("MapBtn" + m + "Lock", mb).AddComponent<UISprite>();
			Myunlock unlock = mb.AddComponent<Myunlock>();
			// num is the first level of the map, so map 3 uses level 15.
			unlock.num = m * 5;
			// Grey for a locked map, white for an unlocked one.
			unlock.Dull = new Color(0.5f, 0.5f, 0.5f);
			unlock.Active = Color.white;
		}

		cm.Missiontext = Build.Label("MissionText", career);
		cm.BonusText = Build.Label("BonusText", career);

		GameObject strip = Build.At(Build.Obj("LevelStrip", career), -1345f, 0f, 0f);
		// The strip starts at its MoveEffect target of -1345.
		strip.AddComponent<MoveEffect>().targrt_ = new Vector3(-1345f, 0f, 0f);
		cm.LevelsImg1 = Build.Obj("LevelsImg1", strip);
		cm.levelsImg2 = Build.Obj("LevelsImg2", strip);
		Button("LevelsNext", career);
		Button("LevelsPrev", career);
		Button("PlayBtn", career);
		Button("CareerBack", career);
	}

	/// <summary>16 quick-play locations; the last eight are freestyle.</summary>
	static void BuildQuickPlay(ControllerMenu cm, GameObject ui)
	{
		GameObject select = Build.Obj("LevelSelection", ui, null, false);
		cm.Levelselection_ = select;
		// Sixteen locations over SceneNames: with eight names, location 10 uses scene 2 as
		// "Freestyle", and with fewer names the scenes wrap sooner.
		for (int i = 0; i < 16; i++)
		{
			string scene = Levels.SceneNames[i % Levels.SceneNames.Length];
			GameObject loc = Item("Location" + i, select, i);
			Build.Label("Location" + i + "Name", loc, scene + (i >= 8 ? " Freestyle" : ""));
			QuickPlayUnlock_ q = loc.AddComponent<QuickPlayUnlock_>();
			// QuickPlayUnlock_ gets the Locked label, the 8000 Buy button and the hidden Play
			// label, in that order.
			q.offall = new GameObject[] {
				Build.Label("Location" + i + "Locked", loc, "Locked"),
				LabelledButton("Location" + i + "Buy", loc, "8000"),
				Build.Label("Location" + i + "Play", loc, "Play", false) };
			q.Scene_Name = scene;
			// Locations 8..15 are freestyle, matching the " Freestyle" suffix on their labels.
			q.freestyleHa = i >= 8;
		}
		Button("QuickPlayBack", select);
	}

	static void BuildDailyReward(Daily_Reward1 daily, ControllerMenu cm, GameObject ui)
	{
		GameObject screen = Build.Obj("DailyReward", ui, null, false);
		daily.Daily_Rewardscreen = screen;
		daily.mainmenu_ = cm.mainmenuscreen;
		// Fifteen days, each with a day object and a reward text at the same index.
		daily.Highlited_sprite = new GameObject[15];
		daily.Reward_Text = new GameObject[15];
		for (int d = 0; d < 15; d++)
		{
			GameObject day = Build.Obj("Day" + d, screen);
			day.AddComponent<UIButton>();
			// The scale tween is created disabled.
			day.AddComponent<TweenScale>().enabled = false;
			Build.Obj("Day" + d + "Back", day);
			Build.Obj("Day" + d + "Coin", day);
			// The Claimed mark and the "Today" label both start hidden.
			Build.Obj("Day" + d + "Claimed", day, null, false);
			Build.Label("Day" + d + "Today", day, "Today", false);
			daily.Highlited_sprite[d] = day;
			// The reward texts are one-based, so d = 0 reads "Day 1 reward"; they hang off the
			// screen, not the day object, and start hidden.
			daily.Reward_Text[d] = Build.Label("RewardText" + d, screen, "Day " + (d + 1) + " reward", false);
		}
		// Both claim buttons start hidden.
		daily.Claim_Silver = Button("ClaimSilver", screen, false);
		daily.Claim_Gold = Button("ClaimGold", screen, false);
		Button("DailyBack", screen);
	}
}
