// Tests of the main menu (jobs 9 to 21 of JOBS.md) and the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reads the UILabel text of the named object. Find goes through EngineHost.FindAny, so a name
	/// the loaded scene does not hold makes GetComponent run on whatever that returns.
	/// </summary>
	static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	/// <summary>
	/// The ControllerMenu component on the object named Main. Tests read its texture and helmet
	/// fields and its enabled flag.
	/// </summary>
	static ControllerMenu Menu() { return Find("Main").GetComponent<ControllerMenu>(); }

	/// <summary>
	/// The AudioSource whose isPlaying tells whether the menu acknowledged an unlock with sound.
	/// </summary>
	static AudioSource UnlockSound() { return Find("UnlockSound").GetComponent<AudioSource>(); }

	/// <summary>Tire1 of car 0 sits where wheel preset p puts it.</summary>
	static void AssertWheelPreset(int p)
	{
		// Only the x of Tire1 is compared, to three decimal places, against the first child of the
		// preset object; y and z are not checked.
		Assert.Equal(Find("WheelPreset" + p).transform.GetChild(0).position.x, Find("Tire1").transform.position.x, 3);
	}

	/// <summary>Launches the menu again, as the next start of the game would, with these prefs.</summary>
	static void Relaunch(params (string key, int value)[] prefs)
	{
		// Prefs are written before the scene loads, so the menu's start-up code reads them as a
		// saved game.
		Save(prefs);
		// Unlike Start, this loads the menu scene directly and does not go through Scenes.Begin.
		EngineHost.LoadScene(MenuScene.Name);
		// One frame lets the freshly loaded menu run its start-up code before the test asserts.
		EngineHost.Frame();
	}

	int Count(string line)
	{
		// Lines are compared after Trim, which also drops a '\r' left by splitting on '\n' alone.
		// A line logged twice counts 2, and a line with extra text counts 0.
		return Log.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	// Job 9
	[Fact]
	public void Showroom_NextAndPrev_ShowDetailsLockAndPrices()
	{
		// With no prefs saved, car 0 already counts as owned: career is offered and there is no
		// buy button.
		StartInMenu();
		Assert.True(Active("CareerBtn"));
		Assert.False(Active("BuyCarBtn"));
		Assert.False(Active("PrevCarBtn"));

		// Car 1 is not owned, so the lock shows with its price of 10000 and a video count of 0/5,
		// and the career and garage buttons are hidden.
		Run("call Main NextCar", "wait 0.1");
		Assert.True(Active("Car1"));
		Assert.False(Active("Car0"));
		Assert.True(Active("CarDetails1"));
		Assert.False(Active("CarDetails0"));
		Assert.True(Active("PrevCarBtn"));
		Assert.True(Active("CarLocked"));
		Assert.False(Active("CareerBtn"));
		Assert.False(Active("GarageBtn"));
		Assert.Equal("10000", Text("BuyCarBtnLabel"));
		Assert.Equal("0/5", Text("CarVideoBtnLabel"));

		// On car 2 the next button hides and the price reads 20000; going back to car 1 brings the
		// next button back.
		Run("call Main NextCar", "wait 0.1");
		Assert.False(Active("NextCarBtn"));
		Assert.Equal("20000", Text("BuyCarBtnLabel"));

		Run("call Main PrevCar", "wait 0.1");
		Assert.True(Active("NextCarBtn"));
		Assert.True(Active("CarDetails1"));
	}

	// Job 10
	[Fact]
	public void BuyCar_WithCoins_OwnsItAndPays()
	{
		// 20000 coins covers car 1's price of 10000.
		StartInMenu(("TCoins", 20000));
		Run("call Main NextCar", "call Main buy_car", "wait 0.1");
		// Ownership is stored as 1 under Car1, and the price comes off TCoins: 20000 − 10000 =
		// 10000.
		Assert.Equal(1, Pref("Car1"));
		Assert.Equal(10000, Pref("TCoins"));
		Assert.True(UnlockSound().isPlaying);
		Assert.True(Active("CareerBtn"));
		Assert.False(Active("BuyCarBtn"));
	}

	// Job 11
	[Fact]
	public void CarVideos_FiveRewards_UnlockTheCar()
	{
		StartInMenu();
		Run("call Main NextCar");
		// Four rewarded videos, each followed by a second of game time, leave the car locked with
		// the count at 4/5.
		for (int i = 0; i < 4; i++)
			Run("call Main Watch_A_video_tounlock", "wait 1");
		Assert.Equal(0, Pref("Car1"));
		Assert.Equal("4/5", Text("CarVideoBtnLabel"));

		// The fifth video reaches the count of five, stores Car1 as 1 and brings back the career
		// button.
		Run("call Main Watch_A_video_tounlock", "wait 1");
		Assert.Equal(1, Pref("Car1"));
		Assert.True(Active("CareerBtn"));
	}

	// Job 12
	[Fact]
	public void GiftVideo_Adds500Coins()
	{
		StartInMenu(("TCoins", 100));
		// One gift video adds 500: 100 becomes 600.
		Run("call Main GiftCoins_Add", "wait 1");
		Assert.Equal(600, Pref("TCoins"));
	}

	// Job 13
	[Fact]
	public void Garage_BuyNeonWheelLight_PreviewAndBackRestoreSavedLook()
	{
		// The three buys below cost 2000, 8000 and 2500 together, leaving 7500 of the 20000.
		StartInMenu(("TCoins", 20000));
		neon_Change neon = Find("Neon").GetComponent<neon_Change>();
		Run("call Main car_modifyBtn", "call Main car_neonSelect", "call Main neonmain Neon3", "wait 0.1");
		Assert.True(Active("PurchaseBtn"));
		Assert.Equal("0/5", Text("NeonVideoBtnLabel"));
		Run("call Main Purchase_Withcoins");
		// Straight after the buy the neon reads 5. After a short wait it reads 6, its index 3 is
		// stored and the unlock sound plays; the GarageUnlock test shows the same 5 to 6 step for
		// a preset value.
		Assert.Equal(5, Pref("Car0Neon3"));
		Run("wait 0.1");
		Assert.Equal(6, Pref("Car0Neon3"));
		Assert.Equal(3, Pref("Car0NeonStored"));
		Assert.True(UnlockSound().isPlaying);

		Run("call Main back_from_carmodify");
		Assert.True(Active("Main_HeadLight"));
		Run("call Main car_tireSelect", "call Main Tiremain Rim2",
			"call Main Purchase_Withcoins", "wait 0.1");
		// The rim, like the neon, ends at 6, with its index stored under Car0wheelStored.
		Assert.Equal(6, Pref("Car0Wheel2"));
		Assert.Equal(2, Pref("Car0wheelStored"));

		Run("call Main back_from_carmodify", "call Main headlightselect", "call Main Headlight_ Light4",
			"call Main Purchase_Withcoins", "wait 0.1");
		Assert.Equal(6, Pref("Car0Light4"));
		Assert.Equal(4, Pref("Car0lightStored"));
		// The three prices come off in turn: 20000 − 2000 − 8000 − 2500 = 7500.
		Assert.Equal(20000 - 2000 - 8000 - 2500, Pref("TCoins"));
		Run("call Main back_from_carmodify");

		// Preview while held shows the top options; release brings back the saved ones.
		Run("call Main ModificationPreview_btnPress");
		// Neon is on and the wheels sit on preset 3 only while the preview button is held.
		Assert.True(neon.enabled);
		AssertWheelPreset(3);
		Run("call Main ModificationPreview_btnRelease");
		Assert.False(neon.enabled);
		// Preset 2 is the rim bought above, so release goes back to the saved wheel.
		AssertWheelPreset(2);

		// Unowned picks are dropped by back.
		Run("call Main car_neonSelect", "call Main neonmain Neon2", "wait 0.1");
		Assert.True(neon.enabled);
		Run("call Main back_from_carmodify", "call Main car_tireSelect", "call Main Tiremain Rim3", "wait 0.1");
		// The unowned rim 3 is shown while picked.
		AssertWheelPreset(3);
		Run("call Main back_from_carmodify", "wait 0.1");
		// Back drops the unowned picks: the wheel video button hides, neon turns off, wheels
		// return to preset 2 and the stored neon index stays 3.
		Assert.False(Active("WheelVideoBtn"));
		Assert.False(neon.enabled);
		AssertWheelPreset(2);
		Assert.Equal(3, Pref("Car0NeonStored"));

		// On the next start, opening the lists without a pick keeps the saved choices.
		Relaunch();
		Run("call Main car_modifyBtn", "call Main car_neonSelect", "wait 0.1", "call Main car_tireSelect", "wait 0.1",
			"call Main headlightselect", "wait 0.1", "call Main back_from_carmodify");
		// Stored neon, wheel and light indices stay 3, 2 and 4 after opening each list with no
		// pick.
		Assert.Equal(new[] { 3, 2, 4 }, new[] { Pref("Car0NeonStored"), Pref("Car0wheelStored"), Pref("Car0lightStored") });
	}

	// Job 14
	[Fact]
	public void DriverOutfit_BuyFor5000_BackRestoresAndCameraFollowsDriver()
	{
		StartInMenu(("TCoins", 20000));
		ControllerMenu cm = Menu();
		CameraRotate orbit = Find("Mycamera").GetComponent<CameraRotate>();
		Run("call Main Drivercustombtn", "call Main Pilot_Custom");
		// Pilot_Custom points the orbit camera at the Driver object.
		Assert.Same(Find("Driver").transform, orbit.targetObject);

		Run("call Main helmet_icon", "call Main Helmet_Selection Helmet2", "wait 0.1");
		Assert.True(Active("DriverPurchaseBtn"));
		Assert.Equal("0/5", Text("HelmetVideoBtnLabel"));
		// Helmet 2 costs 5000: 20000 becomes 15000, its pref reads 6 and helmetstore holds 2.
		Run("call Main Purchase_withcoins_DriverCustm", "wait 0.1");
		Assert.Equal(6, Pref("Helmet2"));
		Assert.Equal(2, Pref("helmetstore"));
		Assert.Equal(15000, Pref("TCoins"));

		Run("call Main Helmet_Selection Helmet3", "wait 0.1");
		// Helmets_ is indexed by the helmet number, so Helmet3 shows Helmets_[3] on the Mathelmets
		// material.
		Assert.Same(cm.Helmets_[3], cm.Mathelmets.mainTexture);
		Run("call Main backFrom_Drivercustom", "wait 0.1");
		Assert.False(Active("HelmetVideoBtn"));
		// Helmet 3 is not owned, so back puts the bought helmet 2's texture back and hides its
		// video button.
		Assert.Same(cm.Helmets_[2], cm.Mathelmets.mainTexture);
		Assert.True(Active("CustomIcons"));

		// A second back leaves driver customization for the main menu, and the orbit camera
		// returns to CarStand.
		Run("call Main backFrom_Drivercustom");
		Assert.True(Active("MainMenuScreen"));
		Assert.Same(Find("CarStand").transform, orbit.targetObject);

		// On the next start, opening the box without a pick keeps the saved helmet.
		Relaunch();
		Run("call Main Drivercustombtn", "call Main Pilot_Custom", "call Main helmet_icon", "wait 0.1");
		// helmetstore stays 2 after opening the helmet box on the next start without a pick.
		Assert.Equal(2, Pref("helmetstore"));
	}

	// Job 15
	[Fact]
	public void Career_MapByHighestLevel_MissionTexts_LockedOffersPurchase_StartLoadsLevel()
	{
		// With HighestLevel 7 the map shown is Map1; its button has no lock sprite, while map 2's
		// is locked.
		StartInMenu(("HighestLevel", 7));
		Run("call Main career_btn", "wait 0.1");
		Assert.True(Active("Map1"));
		Assert.False(Active("Map0"));
		Assert.False(Find("MapBtn1Lock").GetComponent<UISprite>().enabled);
		Assert.True(Find("MapBtn2Lock").GetComponent<UISprite>().enabled);

		// Picking level 6 stores SelLevel 6 and shows that level's mission and bonus texts.
		Run("call Main Level_slelection_career Level6");
		Assert.Equal(6, Pref("SelLevel"));
		Assert.Equal("Edge drift 11 points", Text("MissionText"));
		Assert.Equal("Hit no more than 2 times", Text("BonusText"));
		Assert.True(Active("Level6Glow"));

		// Level 9 lies past HighestLevel 7: its mission text shows and the store is asked for the
		// career unlock, which the log reports as not bought, so HighestLevel stays 7.
		Run("call Main Level_Unlock_Red Level9");
		Assert.Equal("Drift 160 points", Text("MissionText"));
		Assert.Contains("Billing: purchase unlockallcareerlevels -> not bought", Log.ToString());
		Assert.Equal(7, Pref("HighestLevel"));

		// Starting career with SelLevel 6 loads France and stores freestyle 0.
		Run("call Main career_", "wait 0.1");
		Assert.Equal("France", EngineHost.SceneName);
		Assert.Equal(0, Pref("freestyle"));
	}

	// Job 16
	[Fact]
	public void QuickPlay_BuyLocationFor8000_PlayLoadsIt()
	{
		StartInMenu(("TCoins", 20000));
		Run("call Main quickplay_btn", "wait 0.1");
		// With no prefs, location 0 is playable while location 9 offers only a buy button.
		Assert.True(Active("Location0Play"));
		Assert.True(Active("Location9Buy"));
		Assert.False(Active("Location9Play"));

		// Location 9 costs 8000: 20000 becomes 12000, Quick9 is stored as 1, and Play replaces
		// Buy.
		Run("call Main Buy_Quickplay Location9", "wait 0.1");
		Assert.Equal(1, Pref("Quick9"));
		Assert.Equal(12000, Pref("TCoins"));
		Assert.True(Active("Location9Play"));
		Assert.False(Active("Location9Buy"));

		// Playing location 9 loads Rome with freestyle 1 and SelLevel 1.
		Run("call Location9 QuickPlay_Redirect", "wait 0.1");
		Assert.Equal("Rome", EngineHost.SceneName);
		Assert.Equal(1, Pref("freestyle"));
		Assert.Equal(1, Pref("SelLevel"));
	}

	// Job 17
	[Fact]
	public void VolumeSlider_IsSavedAndUsedInTheRace()
	{
		StartInMenu();
		// The slider value is stored as the float Volume and applied to AudioListener.volume once
		// OK is pressed.
		Run("call Main Settings_", "call MusicBar Slide 0.3", "wait 0.1", "call Main OK_Settings_");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(0.3f, AudioListener.volume);

		// With no level picked, career loads India; the saved volume still holds there, and "0.3"
		// is logged exactly once.
		Run("call Main career_", "wait 0.1");
		Assert.Equal("India", EngineHost.SceneName);
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal(1, Count("0.3"));
	}

	// Job 18
	[Fact]
	public void DailyReward_FirstStart_ShowsSlot0_BackReturnsToMenu()
	{
		// Start without StartInMenu, so the first start's daily reward panel is left open to
		// inspect.
		Start();
		Run("wait 8");
		Assert.True(Active("DailyReward"));
		Assert.True(Active("Day0Today"));
		Assert.True(Active("RewardText0"));
		Assert.False(Active("MainMenuScreen"));
		// Slot 0 is on show while Claim_Day1 already holds 1, the slot for the next day.
		Assert.Equal(1, Pref("Claim_Day1"));

		// Back closes the panel and turns the menu controller and main menu screen on.
		Run("call Main Back_Btn", "wait 0.1");
		Assert.False(Active("DailyReward"));
		Assert.True(Menu().enabled);
		Assert.True(Active("MainMenuScreen"));
	}

	// Job 19
	[Fact]
	public void RatePopup_OnlyOnFirstStart()
	{
		StartInMenu();
		Run("wait 1.5");
		// The rate screen shows 1.5 s into the first start, but not 2 s into a relaunch on the
		// same prefs.
		Assert.True(Active("RateScreen"));
		Relaunch();
		Run("wait 2");
		Assert.False(Active("RateScreen"));
	}

	// Job 20
	[Fact]
	public void Counters_ShowCoinsAndGold()
	{
		StartInMenu(("TCoins", 1234), ("TotalGold", 56));
		Assert.Equal("1234", Text("CoinsLabel"));
		Assert.Equal("56", Text("GoldLabel"));
		// Setting TCoins directly shows up on the label after a short wait, without any menu call.
		PlayerPrefs.SetInt("TCoins", 99);
		Run("wait 0.1");
		Assert.Equal("99", Text("CoinsLabel"));
	}

	// Job 21
	[Fact]
	public void LevelStripPaging_AndDelayedPopups()
	{
		StartInMenu();
		Assert.False(Active("CarsPopup"));
		Run("wait 1.5");
		// The cars pop-up is hidden at first and shows after 1.5 s.
		Assert.True(Active("CarsPopup"));

		// A later pop-up cancels the pending one.
		Run("call Main carspopupdisable", "call Main carspopupenable", "wait 0.5", "call Main quickplay_btn", "wait 1.5");
		Assert.True(Active("LocationPopup"));
		Assert.False(Active("CarsPopup"));

		Run("call Main quickplayback", "call Main career_btn", "wait 0.1");
		Transform strip = Find("LevelStrip").transform;
		Run("call Main Levels_next", "wait 0.5");
		// After one page the strip has reached x −2567.
		Assert.Equal(-2567f, strip.localPosition.x);
		Run("call Main Levels_next", "call Main Levels_next", "call Main Levels_next", "wait 1");
		// Three more presses only get to −4896.
		Assert.Equal(-4896f, strip.localPosition.x);
		Run("call Main Levels_previos");
		// The MoveEffect target is read straight after the call, before any wait: one step back
		// lies at −3730, 1166 toward the start.
		Assert.Equal(-3730f, strip.GetComponent<MoveEffect>().targrt_.x);
	}

	[Fact]
	public void DailyReward_SlotsFollowTheDate()
	{
		StartInMenu();
		DateTime now = DateTime.UtcNow;
		// Returns the first slot from 0 to 14 whose Day{i}Today object is active, or −1 when none
		// is.
		Func<int> shown = () => Enumerable.Range(0, 15).FirstOrDefault(i => Active("Day" + i + "Today"), -1);

		// The next day in the same month shows the stored slot and stores the next one.
		Relaunch(("Claim_Day1", 4), ("Month", now.Month), ("Day", now.Day - 1));
		Assert.True(Active("DailyReward"));
		Assert.Equal(4, shown());
		Assert.Equal(5, Pref("Claim_Day1"));
		// Slot 4 shows, slot 5 is stored for next time, and Day becomes today.
		Assert.Equal(now.Day, Pref("Day"));

		// The same day does nothing.
		Relaunch();
		Assert.False(Active("DailyReward"));
		Assert.Equal(-1, shown());
		Assert.Equal(5, Pref("Claim_Day1"));

		// Slot 0 on a new day only moves on to 1.
		Relaunch(("Claim_Day1", 0), ("Day", now.Day - 1));
		Assert.False(Active("DailyReward"));
		Assert.Equal(1, Pref("Claim_Day1"));

		// A new month counts as a new day.
		Relaunch(("Claim_Day1", 6), ("Month", now.Month % 12 + 1), ("Day", now.Day));
		Assert.Equal(6, shown());
		Assert.Equal(7, Pref("Claim_Day1"));
		Assert.Equal(now.Month, Pref("Month"));

		// Slot 14 ends the cycle; the next start shows slot 0 again.
		Relaunch(("Claim_Day1", 14), ("Day", now.Day - 1));
		Assert.Equal(14, shown());
		// Time and Claim_Day1 are both reset to 0 after slot 14.
		Assert.Equal(0, Pref("Time"));
		Assert.Equal(0, Pref("Claim_Day1"));
		Relaunch();
		// Even on the same day a stored slot 0 shows and moves on to 1, as on the first start.
		Assert.Equal(0, shown());
		Assert.Equal(1, Pref("Claim_Day1"));
	}

	[Fact]
	public void GarageUnlock_AcknowledgedOnceWithSound_NeverForNeon0()
	{
		// Car 0 is owned and neons 0 and 4 are preset to 5.
		StartInMenu(("Car0", 1), ("Car0Neon0", 5), ("Car0Neon4", 5));
		Run("call Main car_modifyBtn", "call Main car_neonSelect", "call Main neonmain Neon0", "wait 0.1");
		Assert.False(UnlockSound().isPlaying);
		Assert.Equal(5, Pref("Car0Neon0"));
		// Neon 0 stays at 5 with no sound and no purchase button.
		Assert.False(Active("PurchaseBtn"));

		Run("call Main neonmain Neon4", "wait 0.1");
		Assert.True(UnlockSound().isPlaying);
		// Neon 4 at 5 is acknowledged: the sound plays and it becomes 6.
		Assert.Equal(6, Pref("Car0Neon4"));

		UnlockSound().Stop();
		Run("call Main neonmain Neon0", "call Main neonmain Neon4", "wait 0.5");
		// Once at 6, picking neon 4 again plays nothing.
		Assert.False(UnlockSound().isPlaying);
		Assert.Equal(6, Pref("Car0Neon4"));
	}

	[Fact]
	public void Buying_ShortOfCoins_TakesNothingAndAsksTheStore()
	{
		// 100 coins is short for every buy tried below: car 1, neon 5, rim 1, helmet 1 and
		// location 3.
		StartInMenu(("TCoins", 100));
		Run("call Main NextCar", "call Main buy_car", "call Main PrevCar",
			"call Main car_modifyBtn", "call Main car_neonSelect", "call Main neonmain Neon5", "call Main Purchase_Withcoins",
			"call Main car_tireSelect", "call Main Tiremain Rim1", "call Main Purchase_Withcoins",
			"call Main back_from_carmodify", "call Main back_from_carmodify",
			"call Main Drivercustombtn", "call Main helmet_icon", "call Main Helmet_Selection Helmet1",
			"call Main Purchase_withcoins_DriverCustm", "call Main backFrom_Drivercustom", "call Main backFrom_Drivercustom",
			"call Main quickplay_btn", "call Main Buy_Quickplay Location3", "wait 0.1");

		// No coins are taken and nothing is stored for any of the five items.
		Assert.Equal(100, Pref("TCoins"));
		Assert.Equal(0, Pref("Car1"));
		Assert.Equal(0, Pref("Car0Neon5"));
		Assert.Equal(0, Pref("Car0Wheel1"));
		Assert.Equal(0, Pref("Helmet1"));
		Assert.Equal(0, Pref("Quick3"));
		// Three store requests for unlockallcars come from the car, neon and rim buys; the helmet
		// and location buys ask for their own products once each.
		Assert.Equal(3, Count("Billing: purchase unlockallcars -> not bought"));
		Assert.Equal(1, Count("Billing: purchase drivercustomization -> not bought"));
		Assert.Equal(1, Count("Billing: purchase unlockalllocations -> not bought"));
	}

	[Fact]
	public void NextMission_WrapsToZeroFromTwo()
	{
		StartInMenu(("NextMission", 1));
		// NextMission 1 is kept on start.
		Assert.Equal(1, Pref("NextMission"));
		Relaunch(("NextMission", 2));
		// NextMission 2 wraps to 0 on the next start.
		Assert.Equal(0, Pref("NextMission"));
	}
}
