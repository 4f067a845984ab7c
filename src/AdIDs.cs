/*
 * Holds the game's ad, promo and store settings as static fields that other code reads directly.
 * GetAllIDs hands the fill-in work to OBMENOReadXML, so any field it doesn't set keeps the default
 * written here. The constants are key names for those settings.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour 
{
    /// <summary>
    /// These two have no initializer, so they stay null until GetAllIDs has filled them;
    /// OBMENOAdsManager.Awake calls it and logs Admob_ID straight after.
    /// </summary>
    public static string Admob_ID, AppodealKey;
    public static string XML_Url = "https://promo.example/CrossPromoNew/sumowrestling.xml";

    public static string Backup_XML_Url = "https://promo.example/CrossPromoNew/sumowrestling.xml";
    
    public static string Resources_XML_FileName = "alnevex";

    /// <summary>
    /// Defaults stay in use if the XML read leaves them unset. Being static, they are shared by
    /// every scene and reset only when the app restarts.
    /// </summary>
    public static int Xml_ID = 2;
    public static bool IsPortraitGame = true;

    public static string NextLevel = "Menu";
    public static float NextLevelLoadTime = 0.5f;
    public static float AdDelayTime = 90;

    public static string ClientID = "YOUR_PLAY_GAMES_CLIENT_ID", LeaderBoardID = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// Share and ShowRatePopup in OBMENOMoreGames send these values to native code. Share joins
    /// GameName and Description with a newline, so the values should be filled before either call.
    /// </summary>
    public static string GameUrl = "",GameName="", GameCaption="", IconURL="", Description="";
    public static string GamePackageName = "com.timuzsolutions.archery3d", GoogleIABKey = "YOUR_GOOGLE_IAB_PUBLIC_KEY";
    
    /// <summary>
    /// These are const key strings, one for each setting above; for example, XML_ID_PREF names
    /// Xml_ID and AD_DELAY_TIME names AdDelayTime. Because they are const, their values are
    /// compiled into any code that uses them.
    /// </summary>
    public const string ADMOB = "AdmobID";
    public const string APPODEAL = "AppodealKey";

    public const string XML_LINK = "XmlUrl";
    public const string BACKUP_XML_LINK = "BackUpXmlUrl";
    public const string RESOURCES_XML = "LocalXmlFileName";
    public const string XML_ID_PREF = "XmlID";

    public const string IS_PORTRAIT = "IsPortraitGame";
    public const string NEXT_LEVEL = "NextLevel";
    public const string NEXT_LEVEL_LOADTIME = "LevelLoadTime";
    public const string AD_DELAY_TIME = "AdDelayTime";
    public const string PLAYGAMESERVICES_ID = "ClientID";
    public const string LEADERBOARD_ID = "LeaderBoardID";

    public const string GAME_URL = "MarketLink";
    public const string GAME_NAME = "GameName";
    public const string GAME_CAPTION = "GameCaption";
    public const string GAME_ICON_URL = "GameIconURL";
    public const string GAME_DESCRIPTION = "GameDescription";
    public const string GAME_PACKAGE_NAME = "GamePackageName";

    public const string INAPPBILLING_KEY = "GoogleIABKey";

    /// <summary>
    /// Fills the static IDs above from the promo XML via OBMENOReadXML.
    /// </summary>
    public static void GetAllIDs()
    {
        OBMENOReadXML.GetAdDetails();
    }

}
