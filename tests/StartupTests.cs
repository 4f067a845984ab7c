// Jobs 1-8: start-up settings, the logo scene, the menu and pop-up ads, the web view pages, saving
// the ad settings, the ads SDK's interstitials and rewarded videos, and the in-app purchases.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through GameTest's Start and Run script commands and EngineHost frames, then
/// checks the static AdIDs values, the ads manager's fields, stored prefs and the shared Log.
/// Several tests change state that outlives a test: the EditorDetails.xml file, internet
/// reachability, the current culture and the billing store's bought flags. Each of these tests
/// restores that state in a finally block, so a failed assertion cannot leak it into later tests.
/// EngineHost.Reset between runs inside one test starts the game afresh. Log checks often take the
/// log's length first and search only the text written after it, so output from earlier steps
/// cannot satisfy them.
/// </summary>
public class StartupTests : GameTest
{
	/// <summary>
	/// Every native web view call is logged with this prefix, so expected log lines are built by
	/// appending the call text to it.
	/// </summary>
	const string WebView = "Android: com.bribevia.moregames.webViewClass.";

	/// <summary>
	/// Looked up on every use, so a read after EngineHost.Reset and Start finds the object created
	/// by the new run rather than one from an earlier run.
	/// </summary>
	static OBMENOAdsManager Manager
	{
		get { return Find("OBMENOAdsManager").GetComponent<OBMENOAdsManager>(); }
	}

	/// <summary>
	/// Start-up reads the bundled details from this file. Tests that rewrite it read the text first
	/// and write it back in finally.
	/// </summary>
	static string EditorDetailsPath
	{
		get { return Application.dataPath + "/Resources/EditorDetails.xml"; }
	}

	[Fact]
	public void StartUp_OfflineReadsBundledSettings_ThenLoadsLogo()
	{
		Start();
		// Gives start-up time to read the settings before they are checked; one more second later
		// the logo scene is expected.
		Run("wait 0.2");

		Assert.Equal("ADMOB_AD_UNIT_ID", AdIDs.Admob_ID);
		Assert.Equal("APPODEAL_KEY", AdIDs.AppodealKey);
		Assert.Equal("alnevex", AdIDs.Resources_XML_FileName);
		OBMENOAdsManager m = Manager;
		Assert.Equal("https://promo.example/CrossPromoNew/driftgame.xml", m.gamexmllink);
		Assert.Equal("1_appodeal_admob_0", m.CurrentIDInfo);
		Assert.Equal("1_3_4", m.CurrentIDPopupInfo);
		Assert.Equal("Example+Publisher", m.PublisherName);
		Assert.Equal("https://promo.example/moregames/portrait.html", m.MoreGamesURL);
		Assert.Equal("https://promo.example/exit/portrait.html", m.ExitPageURL);
		Assert.Equal("https://promo.example/games/menu-left", m.MenuPopup.LeftIconURL);
		Assert.Equal("https://promo.example/games/fail-right", m.LevelFailPopup.RightIconURL);
		Assert.True(m.IsMenuAdOn);
		Assert.Contains("current id info : 1_appodeal_admob_0 :: PROMO2015", Log.ToString());

		Run("wait 1");
		Assert.Equal("logoscen", Run("scene").Trim());

		// Second run with no internet: only the bundled settings can be used, and they must give
		// the same popup info and still reach the logo scene.
		EngineHost.Reset();
		try
		{
			Application.SetInternetReachability(NetworkReachability.NotReachable);
			// As on a new run of the game: no settings document is loaded yet.
			typeof(OBMENOReadXML).GetField("xmlDoc", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Start();
			Run("wait 0.2");
			Assert.Equal("1_3_4", Manager.CurrentIDPopupInfo);
			Run("wait 1");
			Assert.Equal("logoscen", Run("scene").Trim());
		}
		finally
		{
			// Runs even when an assertion fails, so later tests are not left offline.
			Application.SetInternetReachability(null);
		}
	}

	[Fact]
	public void StartUp_BundledFileName_ExtensionStripped_MissingFileStopsStartUp()
	{
		string saved = File.ReadAllText(EditorDetailsPath);
		try
		{
			// The file name is given with an .xml extension; AdIDs must still hold the bare name
			// and start-up must complete.
			File.WriteAllText(EditorDetailsPath, saved.Replace("<LocalXmlFileName>alnevex<", "<LocalXmlFileName>alnevex.xml<"));
			Start();
			Run("wait 1");
			Assert.Equal("alnevex", AdIDs.Resources_XML_FileName);
			Assert.Equal("1_appodeal_admob_0", Manager.CurrentIDInfo);
			Assert.Equal("logoscen", Run("scene").Trim());

			EngineHost.Reset();
			// A file name with nothing behind it: start-up logs an exception, leaves CurrentIDInfo
			// null and stays in the Start scene.
			File.WriteAllText(EditorDetailsPath, saved.Replace("<LocalXmlFileName>alnevex<", "<LocalXmlFileName>nosuchfile<"));
			Start();
			Run("wait 1");
			Assert.Contains("Exception ", Log.ToString());
			Assert.Null(Manager.CurrentIDInfo);
			Assert.Equal("Start", Run("scene").Trim());
		}
		finally
		{
			File.WriteAllText(EditorDetailsPath, saved);
		}
	}

	[Fact]
	public void StartUp_PageNotXmlOrCommaLocale_ReadsTheSettings_ThenLoadsLogo()
	{
		string saved = File.ReadAllText(EditorDetailsPath);
		string page = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Reachable, so start-up tries the online address before falling back to the bundled
		// settings.
		Application.SetInternetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
		try
		{
			// A network portal's sign-in page at both addresses, not XML or well-formed: the bundled settings are read.
			File.WriteAllText(EditorDetailsPath, saved.Replace("https://promo.example/CrossPromoNew/sumowrestling.xml", "file://" + page));
			// The first page is not well-formed (an unclosed br); the second is well-formed but is
			// not a settings document. Both must fall back to the bundled settings.
			foreach (string signIn in new[] { "<html><body>Sign in<br></body></html>", "<html><body>Sign in</body></html>" })
			{
				EngineHost.Reset();
				File.WriteAllText(page, signIn);
				Start();
				Run("wait 1");
				Assert.Equal("1_appodeal_admob_0", Manager.CurrentIDInfo);
				Assert.Equal("logoscen", Run("scene").Trim());
			}

			// Settings with dotted decimals on a device whose locale writes a comma.
			EngineHost.Reset();
			// Zeroed first so the 0.5 checked below can only come from this run's read.
			AdIDs.NextLevelLoadTime = 0;
			CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
			// The page is the bundled settings with its own link aimed back at the page, and
			// seconds set to 1.5. Under fr-FR, a culture-sensitive parse of "1.5" would not give
			// 1.5, so the check proves the read ignores the locale.
			File.WriteAllText(page, File.ReadAllText(Application.dataPath + "/Resources/alnevex.xml")
				.Replace("https://promo.example/CrossPromoNew/driftgame.xml", "file://" + page).Replace("seconds=\"90\"", "seconds=\"1.5\""));
			Start();
			Run("wait 1");
			Assert.Equal(0.5f, AdIDs.NextLevelLoadTime);
			Assert.Equal(1.5f, AdIDs.AdDelayTime);
			Assert.Equal("logoscen", Run("scene").Trim());
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			Application.SetInternetReachability(null);
			File.WriteAllText(EditorDetailsPath, saved);
			File.Delete(page);
		}
	}

	[Fact]
	public void Logo_GoesToMainMenuAfterSixSeconds()
	{
		Start();
		// Frames up to 300 times until the logo scene is loaded, so the timing below starts from
		// its arrival.
		for (int i = 0; i < 300 && EngineHost.SceneName != "logoscen"; i++)
			EngineHost.Frame();
		Assert.Equal("logoscen", EngineHost.SceneName);

		// Still the logo at 5.9 s, main menu by 6.1 s: the switch falls in that window.
		Run("wait 5.9");
		Assert.Equal("logoscen", EngineHost.SceneName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", EngineHost.SceneName);
	}

	[Fact]
	public void MenuAd_TapImageOpensMarket_TapCloseHidesIt_BothMoveOn()
	{
		Start();
		// A touch on the ad image opens the market link and raises the "displayed" pref to 1
		// without leaving the scene flow.
		Run("wait 0.2", "call OBMENOAdsManager showMenuAddisplay", "touch 640 360", "wait 0.1");
		Assert.Contains("OpenURL: https://promo.example/market/game", Log.ToString());
		Assert.Equal(1, Pref("displayed"));
		Assert.Equal("logoscen", EngineHost.SceneName);

		EngineHost.Reset();
		int before = Log.ToString().Length;
		Start();
		// This touch lands on the close button; only log text written after before is searched, so
		// the first run's OpenURL does not count.
		Run("wait 0.2", "call OBMENOAdsManager showMenuAddisplay", "touch 1208 648", "wait 0.05");
		Assert.Contains("Closed Menu Ad", Log.ToString().Substring(before));
		Assert.DoesNotContain("OpenURL:", Log.ToString().Substring(before));
		Assert.False(Find("MenuAd(Clone)").activeSelf);
		Run("wait 1");
		Assert.Equal("logoscen", EngineHost.SceneName);
	}

	[Fact]
	public void MenuAd_TapIgnoredWhileMoreGamesShows()
	{
		Start();
		// More games is shown over the menu ad, so the tap must open nothing, leave "displayed" at
		// 0 and keep the scene at Start.
		Run("wait 0.2", "call OBMENOAdsManager showMenuAddisplay", "call OBMENOAdsManager ShowMoreGames");
		Run("touch 640 360", "wait 0.1");
		Assert.DoesNotContain("OpenURL:", Log.ToString());
		Assert.Equal(0, Pref("displayed"));
		Assert.Equal("Start", EngineHost.SceneName);

		// Once the web view is hidden, the same tap reaches the ad again.
		Run("call OBMENOAdsManager unityhideWebView x", "touch 640 360", "wait 0.1");
		Assert.Contains("OpenURL: https://promo.example/market/game", Log.ToString());
	}

	[Fact]
	public void PopupAd_Menu_SixIconsOpenLinks_HideThenShow()
	{
		StartInMenu();
		Run("call OBMENOAdsManager ShowPopupAd MENU", "wait 0.05");
		// Taps and links are paired by index. The trailing "\n" in each expectation stops
		// "menu-left" from matching the "menu-left1" line.
		string[] taps = { "280 504", "640 504", "1000 504", "280 216", "640 216", "1000 216" };
		string[] links = { "menu-left", "menu-third", "menu-right", "menu-left1", "menu-third1", "menu-right1" };
		for (int i = 0; i < taps.Length; i++)
		{
			int at = Log.ToString().Length;
			Run("touch " + taps[i], "wait 0.05");
			Assert.Contains("OpenURL: https://promo.example/games/" + links[i] + "\n", Log.ToString().Substring(at));
		}

		// Hiding disables the icon renderers, and the same tap then opens nothing.
		Run("call OBMENOAdsManager HidePopupAd");
		Assert.False(Find("LeftIcon").GetComponent<Renderer>().enabled);
		int before = Log.ToString().Length;
		Run("touch 280 504", "wait 0.05");
		Assert.DoesNotContain("OpenURL:", Log.ToString().Substring(before));

		// ShowPopupAd with no state shows the last popup again.
		Run("call OBMENOAdsManager ShowPopupAd", "touch 280 504", "wait 0.05");
		Assert.True(Find("LeftIcon").GetComponent<Renderer>().enabled);
		Assert.Contains("OpenURL: https://promo.example/games/menu-left\n", Log.ToString().Substring(before));
	}

	[Fact]
	public void PopupAd_StateNotInSettings_ShowsNothing()
	{
		StartInMenu();
		// LEVEL_SELECTION has no entry in the settings, so no PopupAd object is created.
		Run("call OBMENOAdsManager ShowPopupAd LEVEL_SELECTION", "wait 0.05");
		Assert.Null(Find("PopupAd"));
	}

	[Fact]
	public void WebView_MoreGamesExitPageShareRatePromoToast()
	{
		Start();
		// The first Escape hides more games, the second opens the exit page and the third hides
		// it, without quitting.
		Run("wait 1", "call OBMENOAdsManager ShowMoreGames", "key Escape down", "wait 0.05", "key Escape up",
			"key Escape down", "wait 0.05", "key Escape up", "key Escape down", "wait 0.05", "key Escape up",
			"call OBMENOAdsManager Share", "call OBMENOAdsManager ShowRatePopup",
			"call OBMENOAdsManager ShowPromoPopup Get coins", "call OBMENOAdsManager ShowToast Saved");
		string log = Log.ToString();
		// Each IndexOf starts at the previous match, so the asserts below prove the order show,
		// hide, exit.
		int more = log.IndexOf(WebView + "showWebView(\"https://promo.example/24games/html/index.html\", \"com.timuzsolutions.archery3d\")");
		int hide = log.IndexOf(WebView + "hideWebView()", more);
		int exit = log.IndexOf(WebView + "showWebView(\"https://promo.example/exit/portrait.html\", \"com.timuzsolutions.archery3d\")", hide);
		Assert.True(more >= 0 && hide > more && exit > hide);
		Assert.True(log.IndexOf(WebView + "hideWebView()", exit) > exit);
		Assert.False(EngineHost.QuitRequested);
		Assert.Contains(WebView + "nativeshare(\"\", \"\n\")", log);
		Assert.Contains(WebView + "showRatePopup(\"\")", log);
		Assert.Contains(WebView + "showPromo(\"\", \"OBMENOAdsManager\", \"PromoCallBack\", \"Get coins\")", log);
		Assert.Contains(WebView + "showToastMessage(\"Saved\")", log);
	}

	[Fact]
	public void SaveAdDetails_WritesAdIDsToEditorDetails()
	{
		string saved = File.ReadAllText(EditorDetailsPath);
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			Start();
			// Values are set directly on AdIDs and saved under a comma locale.
			AdIDs.Admob_ID = "unit-7";
			AdIDs.Xml_ID = 7;
			AdIDs.GameName = "Drift";
			// On a device whose locale writes a comma, the decimals are still written with a dot.
			CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
			Run("call OBMENOAdsManager SaveAdDetails");
			string xml = File.ReadAllText(EditorDetailsPath);
			Assert.Contains("<LevelLoadTime>0.5</LevelLoadTime>", xml);
			Assert.Contains("<AdmobID>unit-7</AdmobID>", xml);
			Assert.Contains("<XmlID>7</XmlID>", xml);
			Assert.Contains("<GameName>Drift</GameName>", xml);
			Assert.Contains("<LocalXmlFileName>alnevex</LocalXmlFileName>", xml);

			// Cleared and reloaded from the saved file, so the check proves the write and the read
			// agree.
			AdIDs.Admob_ID = null;
			OBMENOReadXML.GetAdDetails();
			Assert.Equal("unit-7", AdIDs.Admob_ID);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			File.WriteAllText(EditorDetailsPath, saved);
			// Reloads after the file is restored, so the statics match the original file again.
			OBMENOReadXML.GetAdDetails();
		}
	}

	[Fact]
	public void Ads_SecondPressWhileVideoPlaysPaysOnce_InterstitialShows()
	{
		StartInMenu();
		int coins = Pref("TCoins");
		// Two presses 0.02 s apart: the second comes while the first video plays, and the 500-coin
		// reward must be paid once.
		Run("call Main GiftCoins_Add", "wait 0.02", "call Main GiftCoins_Add", "wait 1");
		Assert.Equal(coins + 500, Pref("TCoins"));

		Run("call ads ShowInterstitial", "wait 1");
		Assert.Contains("Ads: interstitial shown", Log.ToString());
	}

	[Fact]
	public void Purchases_NotBoughtChangeNothing_BoughtUnlock()
	{
		StartInMenu();
		int level = Pref("HighestLevel");
		// Calls and products are paired by index.
		string[] calls = { "purchaseunlockallcars", "Purchaseunlockalllocations", "Purchaseunlockallcareerlevels", "Purchasedrivercustomization" };
		string[] products = { "unlockallcars", "unlockalllocations", "unlockallcareerlevels", "drivercustomization" };
		foreach (string c in calls)
			Run("call InApp " + c);
		foreach (string p in products)
			Assert.Contains("Billing: purchase " + p + " -> not bought", Log.ToString());
		// With nothing bought, every unlock pref stays at its old value.
		Assert.Equal(0, Pref("Car22"));
		Assert.Equal(0, Pref("Quick15"));
		Assert.Equal(level, Pref("HighestLevel"));
		Assert.Equal(0, Pref("Helmet4"));

		try
		{
			// Once each product is marked bought, the same calls unlock cars, locations, career
			// levels (HighestLevel 100) and driver items.
			foreach (string p in products)
				Billing.BillingStore.SetBought(p, true);
			foreach (string c in calls)
				Run("call InApp " + c);
			Assert.Equal(1, Pref("Car22"));
			Assert.Equal(5, Pref("Car22Neon9"));
			Assert.Equal(5, Pref("Car22Light9"));
			Assert.Equal(5, Pref("Car22Wheel9"));
			Assert.Equal(1, Pref("Quick15"));
			Assert.Equal(100, Pref("HighestLevel"));
			Assert.Equal(5, Pref("Helmet4"));
			Assert.Equal(5, Pref("Glouse4"));
			Assert.Equal(5, Pref("Jercy4"));
		}
		finally
		{
			// Clears the bought flags so purchases do not carry into other tests.
			foreach (string p in products)
				Billing.BillingStore.SetBought(p, false);
		}
	}
}
