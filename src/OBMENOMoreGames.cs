/*
 * Bridges to a native Android web-view class through AndroidJavaClass for the more-games page, the
 * exit page, sharing, rating, promos and toasts. showWebView and showExitView track which page is
 * open, and IsShowingWebview reports either one. The Escape handler in Update and the by-name
 * native callback unityhideWebView are the two paths that clear those flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OBMENOMoreGames : MonoBehaviour
{
    AndroidJavaObject activityContext = null;

    private static OBMENOMoreGames _instance;
    bool showWebView = false;
    bool showExitView = false;
    [HideInInspector]
    public bool IsMoreGamesShowing, IsExitShowing;
    /// <summary>
    /// This reports true while either the more-games page or the exit page is believed open.
    /// </summary>
    public bool IsShowingWebview
    {
        get
        {
            return showWebView || showExitView;
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    public void AndroidCallNonStatic()
    {

        // This reads the Java class's static mContext object and calls setupViewStatic on it; the
        // using blocks release both Java references afterwards.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))

        {
            using (AndroidJavaObject mainActivity = jc.GetStatic<AndroidJavaObject>("mContext"))
            {

                mainActivity.Call("setupViewStatic");

            }

        }


    }

    public void AndroidCallStatic()
    {
        // The flag is set before the native call, so it stays true even if the page fails to open.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            showWebView = true;
            jc.CallStatic("showWebView", "https://promo.example/24games/html/index.html",
            "com.timuzsolutions.archery3d");

        }

    }


    void OnGUI()
    {
    }

    public void Share()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // The text sent is GameName, then a newline, then Description, all taken from AdIDs.
            jc.CallStatic("nativeshare", AdIDs.GameUrl, AdIDs.GameName + "\n" + AdIDs.Description);
        }
    }

    public void ShowRatePopup()
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showRatePopup", AdIDs.GameName);
        }
    }
    public void ShowPromoPopup(string Description)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            // Along with the text, this passes GameObjName and the method name PromoCallBack.
            jc.CallStatic("showPromo", AdIDs.GameName, GameObjName, "PromoCallBack", Description);
        }
    }

    public void ShowToast(string message)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showToastMessage", message);
        }
    }

    /// <summary>
    /// Called from native code by name when the page closes; clears its flags.
    /// </summary>
    void unityhideWebView(string str)
    {
        print("---unityhidewebview---");
        IsMoreGamesShowing = false;
        IsExitShowing = false;
        showWebView = false;
        showExitView = false;
    }

    void unityhideGplus(string str)
    {
        print("---unity hide gplus---");
        // Invoke looks methods up by name, so these strings must match HideGplus and ShowGplus
        // exactly. HideGplus runs 2 s after the call, and ShowGplus half a second after that.
        Invoke("HideGplus", 2f);
        Invoke("ShowGplus", 2.5f);
    }
    public void ShowGplus()
    {
    }
    public void HideGplus()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Escape follows an order. If the more-games page is open, it closes; otherwise an open
        // exit page closes. With neither open, it opens the exit page when online and quits the
        // app when offline. From a clean state, one press opens the exit page and a second press
        // closes it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("---pluginTest backSPace pressed");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
            {
                if (showWebView)
                {
                    jc.CallStatic("hideWebView");
                    showWebView = false;
                }
                else if (showExitView)
                {
                    jc.CallStatic("hideWebView");
                    showExitView = false;
                }
                else
                {
                    // ExitPageURL is a hidden public field that is never set in this class.
                    if (OBMENOReadXML.IsInternetAvailable())
                    {
                        jc.CallStatic("showWebView", ExitPageURL, AdIDs.GamePackageName);
                        showExitView = true;
                    }
                    else
                    {
                        Application.Quit();
                    }
                }
            }
        }
    }
    AndroidJavaObject toastExample;

    [HideInInspector]
    public string MoreGamesURL, ExitPageURL;

    [HideInInspector]
    public string GameObjName;

    void Delay()
    {
        IsExitShowing = false;
    }
    /// <summary>
    /// Like OBMENOAdsManager.Instance, this is a lazy FindObjectOfType lookup that is cached and is
    /// null if no such object exists.
    /// </summary>
    public static OBMENOMoreGames Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (OBMENOMoreGames)GameObject.FindObjectOfType(typeof(OBMENOMoreGames));
            }

            return _instance;
        }
    }

    public void ShowMoreGames()
    {
        showWebView = true;
        AndroidCallStatic();
    }
}
