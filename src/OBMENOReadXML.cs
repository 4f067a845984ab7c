/*
 * Fetches a remote XML game configuration, falling back to a second URL and then to a copy bundled
 * in Resources, and turns its attributes into ad flags, popup link and icon data, and scene
 * routing. LoadXmlAllinone loads the first configuration and reads a link from its driftlimitless
 * element. It then starts LoadXMLData on that link, and once loaded that calls
 * readDataToVariables. readDataToVariables fills the public fields, calls ReadPopupData, which
 * starts the icon-download coroutines, and then either shows a full-screen menu ad or waits and
 * loads the "logoscen" scene. All readers share the static xmlDoc, which each load replaces, so
 * they query whichever document was loaded last. SaveAdDetails and GetAdDetails write and read the
 * static AdIDs settings to and from an EditorDetails XML file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using UnityEngine;
using BribeviaMonetizationSDK;

/// <summary>
/// Uses StartCoroutine throughout, so it runs as a Unity component and must sit on an active
/// GameObject. MoreGamesURL and ExitPageURL are assigned here but declared in the base class.
/// </summary>
public class OBMENOReadXML : OBMENOMoreGames
{

    /// <summary>
    /// Static, so every instance sees the same document. LoadXMLData, LoadXmlAllinone and
    /// LoadLocalXML each replace it, and showMenuAd and LoadMarketURL query it later, after the
    /// last load.
    /// </summary>
    internal static XmlDocument xmlDoc;
    internal static XmlDocument XmlDocAllinOne;

    /// <summary>
    /// Third underscore-separated part of the "st" attribute, set in readDataToVariables.
    /// </summary>
    [HideInInspector]
    public string AdmobXmlData = string.Empty;
    /// <summary>
    /// Second underscore-separated part of the "st" attribute, set in readDataToVariables.
    /// </summary>
    [HideInInspector]
    public string AppodealData = string.Empty;
    [HideInInspector]
    public bool CanShowAd = true;
    [HideInInspector]
    public string PublisherName = "Example+Publisher";
    [HideInInspector]
    public string CurrentIDInfo;
    [HideInInspector]
    public string CurrentIDPopupInfo;
    [HideInInspector]
    public string CurrentIDLeftPopupInfo;
    [HideInInspector]
    public string CurrentIDRightPopupInfo;
    /// <summary>
    /// Keeps this default when the configuration has no Promo element.
    /// </summary>
    [HideInInspector]
    public string PromoCode = "PROMO2015";
    [HideInInspector]
    public string MenuAdImageURL;
    /// <summary>
    /// Only ever set to true here; nothing in this class sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool IsMenuAdOn;
    [HideInInspector]
    public bool IsChartboostOn;
    [HideInInspector]
    public bool IsNoAdsButton;
    /// <summary>
    /// Set once the menu ad image has downloaded, so a later showMenuAd call returns at once.
    /// </summary>
    private bool isMenuAdShown;
    [HideInInspector]
    public Texture2D MenuAdTexture;
    [HideInInspector]
    public Texture2D MoreGamesPopupTexture;
    [HideInInspector]
    public string MoreGamesPackageName;
    [HideInInspector]
    public bool NeedMoreGames;

    /// <summary>
    /// ReadPopupData replaces all three with new objects each time it runs, and the icon coroutines
    /// then fill in their textures.
    /// </summary>
    public AdDetails MenuPopup;
    public AdDetails LevelFailPopup;
    public AdDetails LevelCompletePopup;

    public string gamexmllink;

    /// <summary>
    /// Second-stage loader. It downloads settingsUrl and, if that fails, requests the same URL once
    /// more before using the bundled copy. Offline, it goes straight to the bundled copy.
    /// </summary>
    public IEnumerator LoadXMLData(string settingsUrl)
    {

        // Suspends the coroutine once before any work, so the caller's StartCoroutine returns
        // before the download begins.
        yield return new WaitForSeconds(0f);
        Debug.Log("yes connected");
        if (IsInternetAvailable())
        {
            WWW www1 = new WWW(settingsUrl);
            yield return www1;
            if (www1.error == null)
            {
                Debug.Log("null");
                xmlDoc = new XmlDocument();
                // With no resolver, loading never fetches external resources such as DTDs named in
                // the downloaded text.
                xmlDoc.XmlResolver = null;
                LoadDownloadedXml(www1.text);  // this is the content read from the file. 
            }
            else
            {
                WWW www = new WWW(settingsUrl);
                yield return www;
                if (www.error == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    LoadDownloadedXml(www.text);  // this is the content read from the file. 
                }
                else
                {
                    LoadLocalXML();
                }

            }
        }
        else
        {
            LoadLocalXML();
        }
        // Runs on every path, including the local fallback. It indexes nodes with [0], so a
        // document lacking any required element makes it throw.
        readDataToVariables();
    }

    /// <summary>
    /// First-stage loader. It tries AdIDs.XML_Url, then AdIDs.Backup_XML_Url, then the bundled
    /// copy, so AdIDs must already hold those settings, for example from GetAdDetails.
    /// </summary>
    public IEnumerator LoadXmlAllinone()
    {

        yield return new WaitForSeconds(0f);
        Debug.Log("yes connected");
        if (IsInternetAvailable())
        {
            WWW www1 = new WWW(AdIDs.XML_Url);
            yield return www1;
            if (www1.error == null)
            {
                Debug.Log("null");
                xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                LoadDownloadedXml(www1.text);  // this is the content read from the file. 
            }
            else
            {
                WWW www = new WWW(AdIDs.Backup_XML_Url);
                yield return www;
                if (www.error == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    LoadDownloadedXml(www.text);  // this is the content read from the file. 
                }
                else
                {
                    LoadLocalXML();
                }

            }
        }
        else
        {
            LoadLocalXML();
        }


        // If the local fallback failed, xmlDoc holds an empty document, and this line throws.
        gamexmllink = xmlDoc.SelectNodes("gameconfigs/driftlimitless")[0].Attributes.GetNamedItem("linkto").Value;

        // With a link, the second-stage configuration comes from it. Otherwise the game goes
        // straight to the logoscen scene without reading any ad settings.
        if (gamexmllink != null)
        {
            Debug.Log(gamexmllink);
            StartCoroutine(LoadXMLData(gamexmllink));
        }
        else
        {
            Application.LoadLevel("logoscen");
        }
    }


    /// <summary>
    /// Copies the loaded configuration into fields and decides the next step. Each lookup takes [0]
    /// of a node list and reads a named attribute, so every element and attribute read without a
    /// Count check must exist. For example, Xml_ID 7 selects "gameconfigs/g7".
    /// </summary>
    private void readDataToVariables()
    {
        CurrentIDInfo = xmlDoc.SelectNodes("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes
            .GetNamedItem("st").Value;

        CurrentIDPopupInfo = xmlDoc.SelectNodes("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes
            .GetNamedItem("popupst").Value;

        CurrentIDLeftPopupInfo = xmlDoc.SelectNodes("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes
            .GetNamedItem("popupstLeft").Value;
        
        CurrentIDRightPopupInfo = xmlDoc.SelectNodes("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes
            .GetNamedItem("popupstRight").Value;

        PublisherName = xmlDoc.SelectNodes("gameconfigs/publisher")[0].Attributes
            .GetNamedItem("name").Value;

        MoreGamesPackageName = xmlDoc.SelectNodes("gameconfigs/MoreGames")[0].Attributes
            .GetNamedItem("url").Value;

        // bool.Parse accepts "true" or "false" in any letter case; any other text throws a
        // FormatException.
        NeedMoreGames = bool.Parse(xmlDoc.SelectNodes("gameconfigs/MoreGames")[0].Attributes
            .GetNamedItem("need").Value);

        // Promo is optional. Without it PromoCode keeps its default.
        if (xmlDoc.SelectNodes("gameconfigs/Promo").Count > 0)
        {
            PromoCode = xmlDoc.SelectNodes("gameconfigs/Promo")[0].Attributes
                .GetNamedItem("code").Value;
        }
        Debug.Log("current id info : " + CurrentIDInfo + " :: " + PromoCode);

        // Worked example: st="1_abc_def_0" splits into ["1","abc","def","0"]. That sets IsMenuAdOn
        // true, AppodealData "abc" and AdmobXmlData "def", and leaves IsNoAdsButton false. Fewer
        // than four parts throws IndexOutOfRangeException.
        string[] data = CurrentIDInfo.Split('_');

        if (data[0] == "1") //Menu Ads
        {
            BribeviaDebug.Log("Menu Ad true");
            IsMenuAdOn = true;
        }
        AppodealData = data[1];
        AdmobXmlData = data[2];
        if (data[3] == "1") //If NoAds ON
        {
            IsNoAdsButton = true;
        }

        // Portrait games read the mg1 element, others mg2; both must carry linkto and exitlinkto.
        if (AdIDs.IsPortraitGame)
        {
            MoreGamesURL = xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("linkto").Value;
            ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("exitlinkto").Value;
        }
        else
        {
            MoreGamesURL = xmlDoc.SelectNodes("gameconfigs/mg2")[0].Attributes.GetNamedItem("linkto").Value;
            ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg2")[0].Attributes.GetNamedItem("exitlinkto").Value;
        }

        // AdDelay is optional. When it is present, it is read with a dot as the decimal separator,
        // whatever the device's locale.
        if (xmlDoc.SelectNodes("gameconfigs/AdDelay").Count > 0)
        {
            AdIDs.AdDelayTime = float.Parse(xmlDoc.SelectNodes("gameconfigs/AdDelay")[0].Attributes
                .GetNamedItem("seconds").Value, CultureInfo.InvariantCulture);
        }
        // Popup data is read and its downloads started before the routing choice below, so the
        // icon downloads run alongside the menu ad or the scene wait.
        ReadPopupData();
        // The menu ad needs both the flag from "st" and a network. Otherwise the scene loads after
        // AdIDs.NextLevelLoadTime seconds.
        if (IsMenuAdOn && IsInternetAvailable())
        {
            StartCoroutine(showMenuAd());
        }
        else
        {

            StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
        }

    }

    /// <summary>
    /// Builds the three popup records from configuration attributes. The level-complete popup reads
    /// the same menupopup element as the menu popup, so the two hold identical URLs; only the
    /// level-fail popup reads levelfailpopup. Each of the twelve attributes per element must exist.
    /// </summary>
    public void ReadPopupData()
    {
        MenuPopup = new AdDetails();
        LevelCompletePopup = new AdDetails();
        LevelFailPopup = new AdDetails();

        MenuPopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("leftlinkto").Value;

        MenuPopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("rightlinkto").Value;

         MenuPopup.LeftIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
           .GetNamedItem("left1linkto").Value;

         MenuPopup.RightIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
             .GetNamedItem("right1linkto").Value;

         MenuPopup.ThirdIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("thirdlinkto").Value;
         MenuPopup.ThirdIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("third1linkto").Value;

        MenuPopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("lefticonlinkto").Value;

        MenuPopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("righticonlinkto").Value;

         MenuPopup.LeftIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
           .GetNamedItem("lefticon1linkto").Value;

         MenuPopup.RightIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
             .GetNamedItem("righticon1linkto").Value;
        MenuPopup.thirdIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("thirdiconlinkto").Value;
        MenuPopup.thirdIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("thirdicon1linkto").Value;
        // StartCoroutine runs the coroutine up to its first yield before returning, so the static
        // URL fields are assigned at once, before the next block runs.
        StartCoroutine(saveMenuTextures());

        LevelCompletePopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("leftlinkto").Value;
        LevelCompletePopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("rightlinkto").Value;
         LevelCompletePopup.LeftIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
          .GetNamedItem("left1linkto").Value;
         LevelCompletePopup.RightIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
           .GetNamedItem("right1linkto").Value;
         LevelCompletePopup.ThirdIconURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
           .GetNamedItem("thirdlinkto").Value;
          LevelCompletePopup.ThirdIcon1URL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
           .GetNamedItem("third1linkto").Value;
        LevelCompletePopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("lefticonlinkto").Value;
        LevelCompletePopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("righticonlinkto").Value;
          LevelCompletePopup.LeftIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
          .GetNamedItem("lefticon1linkto").Value;
          LevelCompletePopup.RightIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
            .GetNamedItem("righticon1linkto").Value;
         LevelCompletePopup.thirdIconTextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
         .GetNamedItem("thirdiconlinkto").Value;
         LevelCompletePopup.thirdIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/menupopup")[0].Attributes
         .GetNamedItem("thirdicon1linkto").Value;
        StartCoroutine(saveLevelCompleteTextures());

        LevelFailPopup.LeftIconURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("leftlinkto").Value;

        LevelFailPopup.RightIconURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("rightlinkto").Value;

         LevelFailPopup.LeftIcon1URL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
           .GetNamedItem("left1linkto").Value;

         LevelFailPopup.RightIcon1URL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
             .GetNamedItem("right1linkto").Value;

         LevelFailPopup.ThirdIconURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("thirdlinkto").Value;

         LevelFailPopup.ThirdIcon1URL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("third1linkto").Value;

         LevelFailPopup.LeftIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("lefticonlinkto").Value;

         LevelFailPopup.RightIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
            .GetNamedItem("righticonlinkto").Value;

          LevelFailPopup.LeftIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
          .GetNamedItem("lefticon1linkto").Value;

          LevelFailPopup.RightIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
             .GetNamedItem("righticon1linkto").Value;
         LevelFailPopup.thirdIconTextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
         .GetNamedItem("thirdiconlinkto").Value;
         LevelFailPopup.thirdIcon1TextureURL = xmlDoc.SelectNodes("gameconfigs/levelfailpopup")[0].Attributes
         .GetNamedItem("thirdicon1linkto").Value;
        StartCoroutine(saveLevelFailTextures());

    }
    /// <summary>
    /// Shared by the three save coroutines, and each overwrites them before its first yield. After
    /// ReadPopupData returns, Texture1url to Texture6url and link1url to link5url therefore hold
    /// level-fail values, while link6url holds the menu popup's third1linkto, since only
    /// saveMenuTextures sets it.
    /// </summary>
    public static string Texture1url;
    public static string link1url;
    public static string Texture2url;
    public static string link2url;
    public static string Texture3url;
    public static string link3url;
    public static string Texture4url;
    public static string link4url;
    public static string Texture5url;
    public static string link5url;
    public static string Texture6url;
    public static string link6url;
    /// <summary>
    /// Publishes the menu popup URLs to the static fields, then downloads its six icon textures one
    /// after another in the order left, right, third, left1, right1, third1. A failed download
    /// leaves that texture as it was and moves on to the next.
    /// </summary>
    public IEnumerator saveMenuTextures()
    {
        Texture1url = MenuPopup.LeftIconTextureURL;
        link1url = MenuPopup.LeftIconURL;
        Texture2url = MenuPopup.RightIconTextureURL;
        link2url = MenuPopup.RightIconURL;
        Texture3url = MenuPopup.LeftIcon1TextureURL;
        link3url = MenuPopup.LeftIcon1URL;
        Texture4url = MenuPopup.RightIcon1TextureURL;
        link4url = MenuPopup.RightIcon1URL;
         Texture5url = MenuPopup.thirdIconTextureURL;
        link5url = MenuPopup.ThirdIconURL;
         Texture6url = MenuPopup.thirdIcon1TextureURL;
        link6url = MenuPopup.ThirdIcon1URL;

        WWW www = new WWW(MenuPopup.LeftIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.LeftIconTexture = www.texture;
        }
        www = new WWW(MenuPopup.RightIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.RightIconTexture = www.texture;
        }
        www = new WWW(MenuPopup.thirdIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.ThirdIconTexture = www.texture;
        }
        www = new WWW(MenuPopup.LeftIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.LeftIcon1Texture = www.texture;
        }
        www = new WWW(MenuPopup.RightIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.RightIcon1Texture = www.texture;
        }
        www = new WWW(MenuPopup.thirdIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            MenuPopup.ThirdIcon1Texture = www.texture;
        }
    }
    /// <summary>
    /// Same sequence as saveMenuTextures for the level-complete popup: static fields first, then
    /// six downloads in turn, each kept only when its request reports no error.
    /// </summary>
    public IEnumerator saveLevelCompleteTextures()
    {
        Texture1url = LevelCompletePopup.LeftIconTextureURL;
        link1url = LevelCompletePopup.LeftIconURL;
        Texture2url = LevelCompletePopup.RightIconTextureURL;
        link2url = LevelCompletePopup.RightIconURL;
        Texture3url = LevelCompletePopup.LeftIcon1TextureURL;
        link3url = LevelCompletePopup.LeftIcon1URL;
        Texture4url = LevelCompletePopup.RightIcon1TextureURL;
        link4url = LevelCompletePopup.RightIcon1URL;
         Texture5url = LevelCompletePopup.thirdIconTextureURL;
        link5url = LevelCompletePopup.ThirdIconURL;
         Texture6url = LevelCompletePopup.thirdIcon1TextureURL;
        WWW www = new WWW(LevelCompletePopup.LeftIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.LeftIconTexture = www.texture;
        }
        www = new WWW(LevelCompletePopup.RightIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.RightIconTexture = www.texture;
        }
        www = new WWW(LevelCompletePopup.thirdIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.ThirdIconTexture = www.texture;
        }
        www = new WWW(LevelCompletePopup.LeftIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.LeftIcon1Texture = www.texture;
        }
        www = new WWW(LevelCompletePopup.RightIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.RightIcon1Texture = www.texture;
        }
        www = new WWW(LevelCompletePopup.thirdIcon1TextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelCompletePopup.ThirdIcon1Texture = www.texture;
        }
    }
    /// <summary>
    /// Publishes the level-fail URLs to the static fields, then downloads only the left and right
    /// icon textures, keeping each one that arrives without error.
    /// </summary>
    public IEnumerator saveLevelFailTextures()
    {
        Texture1url = LevelFailPopup.LeftIconTextureURL;
        link1url  = LevelFailPopup.LeftIconURL;
        Texture2url = LevelFailPopup.RightIconTextureURL;
        link2url = LevelFailPopup.RightIconURL;
         Texture3url = LevelFailPopup.LeftIcon1TextureURL;
         link3url = LevelFailPopup.LeftIcon1URL;
        Texture4url = LevelFailPopup.RightIcon1TextureURL;
        link4url = LevelFailPopup.RightIcon1URL;
         Texture5url = LevelFailPopup.thirdIconTextureURL;
        link5url = LevelFailPopup.ThirdIconURL;
         Texture6url = LevelFailPopup.thirdIcon1TextureURL;
        WWW www = new WWW(LevelFailPopup.LeftIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelFailPopup.LeftIconTexture = www.texture;
        }
        www = new WWW(LevelFailPopup.RightIconTextureURL);
        yield return www;
        if (www.error == null)
        {
            LevelFailPopup.RightIconTexture = www.texture;
        }

    }
    /// <summary>
    /// Waits the given seconds and then loads the scene named "logoscen"; 0 still defers the load
    /// to a later frame.
    /// </summary>
    public IEnumerator LoadNextLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("logoscen");
    }

    /// <summary>
    /// Downloads the menu ad image and, on success, builds the full-screen ad object. On success no
    /// scene load is scheduled here; that waits for LoadMarketURL or CloseMenuAd. On failure the
    /// usual delayed load starts instead.
    /// </summary>
    private IEnumerator showMenuAd()
    {
        if (isMenuAdShown)
        {
            yield break;
        }

        // Portrait games use the mpad element's img1 attribute, others img2.
        if (AdIDs.IsPortraitGame)
        {
            MenuAdImageURL = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes
            .GetNamedItem("img1").Value;
        }
        else
        {
            MenuAdImageURL = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes
            .GetNamedItem("img2").Value;
        }

        WWW www = new WWW(MenuAdImageURL);
        yield return www;

        if (www.error == null)
        {
            MenuAdTexture = www.texture;
            isMenuAdShown = true;
            createObj();
        }
        else
        {
            StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
        }
    }

    /// <summary>
    /// Reads the ad's target from mpad's linkto attribute. The zero-second load is scheduled first,
    /// but its coroutine is suspended, so OpenURL runs in this same call before the scene changes.
    /// </summary>
    public void LoadMarketURL()
    {
        string menuAdLinkURL = xmlDoc.SelectNodes("gameconfigs/mpad")[0].Attributes
            .GetNamedItem("linkto").Value;
        StartCoroutine(LoadNextLevel(0));
        Application.OpenURL(menuAdLinkURL);
    }

    /// <summary>
    /// Leaves the ad on screen for half a second more before the scene load.
    /// </summary>
    public void CloseMenuAd()
    {
        StartCoroutine(LoadNextLevel(0.5f));

    }

    /// <summary>
    /// Builds the full-screen menu ad from the Prefabs/MenuAd resource. The prefab must contain at
    /// least two child renderers, and Camera.main must be orthographic for the size maths to fit.
    /// </summary>
    private void createObj()
    {
        // An existing MenuAdButtonHandler in the scene means the ad is already built, so a second
        // call adds no copy.
        if (FindObjectOfType<MenuAdButtonHandler>())
        {
            return;
        }
        GameObject menuAdObj = Instantiate(Resources.Load("Prefabs/MenuAd")) as GameObject;

        Renderer[] ren = menuAdObj.GetComponentsInChildren<Renderer>();

        float height = Camera.main.orthographicSize * 2.0f;
        // Example: orthographicSize 5 and aspect 16/9 give height 10 and width about 17.78 world
        // units.
        float width = Camera.main.aspect * height;

        // Stretches the first renderer to cover the whole camera view; it then shows the
        // downloaded image.
        ren[0].transform.localScale = new Vector3(width, height, 1);

        ren[0].material.mainTexture = MenuAdTexture;

        // Sets the second renderer's x to half the view width minus its own x scale. With the
        // camera centred on x = 0 this places it just inside the right edge, for example 8.89
        // minus its scale at width 17.78.
        ren[1].transform.position = new Vector3(width / 2f - ren[1].transform.localScale.x, ren[1].transform.position.y, ren[1].transform.position.z);

    }


    /// <summary>
    /// Reads a downloaded page into xmlDoc; a page that is not XML, or has no gameconfigs root,
    /// gives way to the bundled copy.
    /// </summary>
    private void LoadDownloadedXml(string text)
    {
        try
        {
            xmlDoc.LoadXml(text);
            // LoadLocalXML assigns a fresh XmlDocument to xmlDoc, so the downloaded document is
            // discarded rather than merged with the bundled one.
            if (xmlDoc.SelectSingleNode("gameconfigs") == null)
                LoadLocalXML();
        }
        catch (XmlException)
        {
            LoadLocalXML();
        }
    }

    /// <summary>
    /// Reads the bundled copy. Resources.Load takes the name without its extension, so a trailing
    /// ".xml" is removed from the stored setting itself. If the asset is missing, bundledXml is null and
    /// the general catch only logs the error. xmlDoc is then left as an empty document.
    /// </summary>
    private void LoadLocalXML()
    {
        try
        {
            xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
            if (AdIDs.Resources_XML_FileName.EndsWith(".xml"))
            {
                // Example: "gameconfig.xml" becomes "gameconfig". Since the stored setting
                // changes, later calls and SaveAdDetails see the shortened name. EndsWith here is
                // case-sensitive, so ".XML" is kept.
                AdIDs.Resources_XML_FileName = AdIDs.Resources_XML_FileName.Substring(0, (AdIDs.Resources_XML_FileName.Length - 4)); // Remove the extension
            }
            TextAsset bundledXml = (TextAsset)Resources.Load(AdIDs.Resources_XML_FileName); // this is the data
            xmlDoc.LoadXml(bundledXml.text); // this is the content read from the file. 

        }
        catch (XmlException ex)
        {
            BribeviaDebug.LogError("Bribevia XML reading error please check resources xml file name with the name you have given " + ex.Message);
        }
        catch (System.Exception e)
        {
            
           Debug.LogError("Exception " + e.Message);
        }
    }


    /// <summary>
    /// Writes the current AdIDs values into EditorDetails.xml under the project's Resources folder
    /// on disk, then saves it over itself. Each setting replaces the text of every matching adsetup
    /// child anywhere in the file; a missing element is skipped, not created.
    /// </summary>
    public static void SaveAdDetails()
    {
        string filepath = Application.dataPath + "/Resources/" + "EditorDetails" + ".xml";
        XmlDocument editorDetailsDoc = new XmlDocument();
        // Throws if the file does not exist at that path, before anything is written.
        editorDetailsDoc.Load(filepath);
        
        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/AdmobID"))
        {
            node.InnerText = AdIDs.Admob_ID;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/AppodealKey"))
        {
            node.InnerText = AdIDs.AppodealKey;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/XmlUrl"))
        {
            node.InnerText = AdIDs.XML_Url;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/BackUpXmlUrl"))
        {
            node.InnerText = AdIDs.Backup_XML_Url;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/LocalXmlFileName"))
        {
            node.InnerText = AdIDs.Resources_XML_FileName;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/XmlID"))
        {
            node.InnerText = AdIDs.Xml_ID.ToString();
        }
        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/IsPortraitGame"))
        {
            // bool.ToString writes "True" or "False", which the bool.Parse in GetAdDetails reads
            // back.
            node.InnerText = AdIDs.IsPortraitGame.ToString();
        }
        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/NextLevel"))
        {
            node.InnerText = AdIDs.NextLevel;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/LevelLoadTime"))
        {
            // Written with a dot, as the float.Parse in GetAdDetails reads it back.
            node.InnerText = AdIDs.NextLevelLoadTime.ToString(CultureInfo.InvariantCulture);
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/AdDelayTime"))
        {
            // Written with a dot, like LevelLoadTime, whatever the locale.
            node.InnerText = AdIDs.AdDelayTime.ToString(CultureInfo.InvariantCulture);
        }


        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/ClientID"))
        {
            node.InnerText = AdIDs.ClientID;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/LeaderBoardID"))
        {
            node.InnerText = AdIDs.LeaderBoardID;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/MarketLink"))
        {
            node.InnerText = AdIDs.GameUrl;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GameName"))
        {
            node.InnerText = AdIDs.GameName;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GameCaption"))
        {
            node.InnerText = AdIDs.GameCaption;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GameIconURL"))
        {
            node.InnerText = AdIDs.IconURL;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GameDescription"))
        {
            node.InnerText = AdIDs.Description;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GamePackageName"))
        {
            node.InnerText = AdIDs.GamePackageName;
        }

        foreach (XmlNode node in editorDetailsDoc.SelectNodes("//adsetup/GoogleIABKey"))
        {
            node.InnerText = AdIDs.GoogleIABKey;
        }

        // Overwrites the file in place with the updated document.
        editorDetailsDoc.Save(filepath);
    }


    /// <summary>
    /// Fills the static AdIDs settings from the EditorDetails text asset in Resources. The paths
    /// are relative to the document, so adsetup must be the root element, and each listed child
    /// must exist or the [0] index throws. LoadXmlAllinone, LoadLocalXML and readDataToVariables
    /// read these settings, so they see whatever AdIDs held unless this ran first.
    /// </summary>
    public static void GetAdDetails()
    {
        XmlDocument editorDetailsDoc = new XmlDocument();
        string xmlPathPattern = @"EditorDetails";
		// The cast and .text need the asset to exist under that name.
		string XMLstring = ((TextAsset)Resources.Load(xmlPathPattern)).text;
        
		editorDetailsDoc.LoadXml(XMLstring);
        AdIDs.Admob_ID = editorDetailsDoc.SelectNodes("adsetup/AdmobID")[0].InnerText;
        AdIDs.AppodealKey = editorDetailsDoc.SelectNodes("adsetup/AppodealKey")[0].InnerText;
        AdIDs.XML_Url = editorDetailsDoc.SelectNodes("adsetup/XmlUrl")[0].InnerText;
        AdIDs.Backup_XML_Url = editorDetailsDoc.SelectNodes("adsetup/BackUpXmlUrl")[0].InnerText;
        AdIDs.Resources_XML_FileName = editorDetailsDoc.SelectNodes("adsetup/LocalXmlFileName")[0].InnerText;
        // Xml_ID later selects the g<Xml_ID> element, so this text must be a whole number such as
        // "7".
        AdIDs.Xml_ID = int.Parse(editorDetailsDoc.SelectNodes("adsetup/XmlID")[0].InnerText);
        AdIDs.IsPortraitGame = bool.Parse(editorDetailsDoc.SelectNodes("adsetup/IsPortraitGame")[0].InnerText);

        AdIDs.NextLevel = editorDetailsDoc.SelectNodes("adsetup/NextLevel")[0].InnerText;
        // Read with the invariant culture to match the dot that SaveAdDetails writes.
        AdIDs.NextLevelLoadTime = float.Parse(editorDetailsDoc.SelectNodes("adsetup/LevelLoadTime")[0].InnerText, CultureInfo.InvariantCulture);

        AdIDs.ClientID = editorDetailsDoc.SelectNodes("adsetup/ClientID")[0].InnerText;
        AdIDs.LeaderBoardID = editorDetailsDoc.SelectNodes("adsetup/LeaderBoardID")[0].InnerText;
        AdIDs.GameUrl = editorDetailsDoc.SelectNodes("adsetup/MarketLink")[0].InnerText;
        AdIDs.GameName = editorDetailsDoc.SelectNodes("adsetup/GameName")[0].InnerText;
        AdIDs.GameCaption = editorDetailsDoc.SelectNodes("adsetup/GameCaption")[0].InnerText;
        AdIDs.IconURL = editorDetailsDoc.SelectNodes("adsetup/GameIconURL")[0].InnerText;
        AdIDs.Description = editorDetailsDoc.SelectNodes("adsetup/GameDescription")[0].InnerText;

        AdIDs.GamePackageName = editorDetailsDoc.SelectNodes("adsetup/GamePackageName")[0].InnerText;
        AdIDs.GoogleIABKey= editorDetailsDoc.SelectNodes("adsetup/GoogleIABKey")[0].InnerText;
    }

    /// <summary>
    /// Returns true only when the device reports carrier data or a local network. This reflects the
    /// network type alone, so the download error checks in the loaders are still needed.
    /// </summary>
    public static bool IsInternetAvailable()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        else
            return false;
    } 

    /// <summary>
    /// Builds the ad object from whatever MenuAdTexture currently holds. The existing-handler check
    /// in createObj still prevents a second copy.
    /// </summary>
    public void showMenuAddisplay(){

        createObj();

    }

}
