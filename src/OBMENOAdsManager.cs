/*
 * Runs as a persistent singleton on top of OBMENOReadXML. Awake loads the static IDs in AdIDs, and
 * Start begins the XML coroutine. Popup ads are built from a Resources prefab using the AdDetails
 * picked for a game state, then shown or hidden later by toggling the renderers and box colliders
 * under the first OBMENOPopupAd found.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OBMENOAdsManager : OBMENOReadXML
{
	private static OBMENOAdsManager _instance;

	/// <summary>
	/// Looks the instance up lazily with FindObjectOfType and caches it. The result is null if no
	/// object in the loaded scenes carries this component.
	/// </summary>
	public static OBMENOAdsManager Instance {
		get {
			if(_instance == null)
			{
				_instance = (OBMENOAdsManager) GameObject.FindObjectOfType(typeof(OBMENOAdsManager));
			}
			
			return _instance;
		}
	}
    public static bool IsAdmobReadyToDisplay;
    DateTime adShownTime;

    /// <summary>
    /// DontDestroyOnLoad keeps this object, and so the cached Instance, alive across scene loads.
    /// The IDs are read here, in Awake, so they exist before Start launches LoadXmlAllinone.
    /// </summary>
    void Awake()
	{
		DontDestroyOnLoad (this);
		GameObjName = name;
        AdIDs.GetAllIDs();

        Debug.Log("Admob id : " + AdIDs.Admob_ID + " :: GameObj name :: " + GameObjName);
    }

    // Use this for initialization
    void Start()
    {
        BribeviaDebug.Log ("Authenticating play game services ");
		StartCoroutine(LoadXmlAllinone ());
    }
    
    public void ShowAd(GameState currentState)
    {
        // The four listed states leave the Gplus overlay alone; any other state calls HideGplus.
        if (currentState == GameState.LEVEL_COMPLETE || currentState == GameState.LEVEL_FAIL ||
           currentState == GameState.MENU || currentState == GameState.LEVEL_SELECTION)
        {
            if (OBMENOReadXML.IsInternetAvailable())
            {
            }
        }
        else
        {
            HideGplus();
        }
        
        // The NoAds pref must equal the exact string "true" to stop here. A missing pref reads as
        // "false".
        if(PlayerPrefs.GetString("NoAds","false") == "true")
        {
            return;
        }
        DateTime curTime = DateTime.Now;
        double totalTimeInterval = curTime.Subtract(adShownTime).TotalSeconds;
    }

    #region Popup Ad

    public void ShowPopupAd(GameState currentState)
    {
        // Contains is a substring test on the state's number. If the info string were "12", both
        // state 1 and state 2 would pass. States without a case below pass this check but create
        // nothing.
        if(!CurrentIDPopupInfo.Contains(((int)currentState).ToString()))
        {
            return;
        }
        switch(currentState)
        {
           case GameState.MENU:
               // Each case picks the AdDetails for its state, and the left and right lists decide
               // whether those two first-row icons stay active.
               InstantiatePopupAd(MenuPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), 
                   CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
               break;

           case GameState.LEVEL_COMPLETE:
               InstantiatePopupAd(LevelCompletePopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), 
                   CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
               break;

           case GameState.LEVEL_FAIL:
               InstantiatePopupAd(LevelFailPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), 
                   CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
               break;
        }
    }

    public void InstantiatePopupAd(AdDetails adDetails, bool isLeftOn, bool isRightOn)
    {
        // The prefab must carry an OBMENOPopupAd component. Each call creates a new instance;
        // nothing here removes an earlier one.
        GameObject InstPopObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/PopupAd"));
        OBMENOPopupAd obmenoPopupAd = InstPopObj.GetComponent<OBMENOPopupAd>();

        // Textures are copied only when present, so a missing texture leaves the prefab's own
        // texture in place. With null adDetails, every texture and URL keeps its prefab default.
        if(adDetails != null && adDetails.LeftIconTexture != null)
        {
            obmenoPopupAd.LeftIconTexture = adDetails.LeftIconTexture;
        }
        if(adDetails != null && adDetails.RightIconTexture != null)
        {
            obmenoPopupAd.RightIconTexture = adDetails.RightIconTexture;
        }
        if(adDetails != null && adDetails.ThirdIconTexture != null)
        {
            obmenoPopupAd.MoreGamesIconTexture = adDetails.ThirdIconTexture;
        }
        if(adDetails !=null && adDetails.LeftIcon1Texture != null)
        {
            obmenoPopupAd.LeftIcon1Texture = adDetails.LeftIcon1Texture;
        }
        if (adDetails != null && adDetails.RightIcon1Texture != null)
        {
            obmenoPopupAd.RightIcon1Texture = adDetails.RightIcon1Texture;
        }
        if (adDetails != null && adDetails.ThirdIcon1Texture != null)
        {
            obmenoPopupAd.MoreGamesIcon1Texture = adDetails.ThirdIcon1Texture;
        }

        // URLs are copied whenever adDetails exists, even null ones, and OBMENOPopupAd opens
        // whatever it holds.
        if(adDetails != null)
        {
            obmenoPopupAd.LeftURL = adDetails.LeftIconURL;
        }
        if(adDetails != null)
        {
            obmenoPopupAd.RightURL = adDetails.RightIconURL;
        }
        if(adDetails != null)
        {
            obmenoPopupAd.thirdURL = adDetails.ThirdIconURL;
        }
        if (adDetails != null)
        {
            obmenoPopupAd.Right1URL = adDetails.RightIcon1URL;
        }
        if (adDetails != null)
        {
            obmenoPopupAd.Left1URL = adDetails.LeftIcon1URL;
        }
        if (adDetails != null)
        {
            obmenoPopupAd.third1URL = adDetails.ThirdIcon1URL;
        }
        
        // Only the first-row left and right icons can be switched off. The second-row icons and
        // both MoreGames icons always stay active.
        if(!isLeftOn)
        {
            obmenoPopupAd.LeftIcon.SetActive(false);
        }
        if (!isRightOn)
        {
            obmenoPopupAd.RightIcon.SetActive(false);
        }
        obmenoPopupAd.PublisherName = MoreGamesPackageName;
        // SetPositions is called now because the textures were assigned after Instantiate. The
        // instance's Start calls it again later and applies the same textures.
        obmenoPopupAd.SetPositions();
    }

    public void ShowPopupAd()
    {
        // Only the first OBMENOPopupAd that FindObjectOfType returns is affected.
        OBMENOPopupAd obmenoPopupAd = GameObject.FindObjectOfType(typeof(OBMENOPopupAd)) as OBMENOPopupAd;

        if(obmenoPopupAd)
        {
            // GetComponentsInChildren skips inactive objects by default. Icons deactivated in
            // InstantiatePopupAd therefore stay hidden, and their colliders stay off.
            Renderer[] arrRenderer = obmenoPopupAd.GetComponentsInChildren<Renderer>();

            foreach(Renderer tempRend in arrRenderer)
            {
                tempRend.enabled = true;
            }

            BoxCollider[] arrBox = obmenoPopupAd.GetComponentsInChildren<BoxCollider>();

            foreach(BoxCollider tempBox in arrBox)
            {
                tempBox.enabled = true;
            }
        }
    }

    /// <summary>
    /// Hides the popup without destroying it, so ShowPopupAd can bring the same instance back.
    /// </summary>
    public void HidePopupAd()
    {
        OBMENOPopupAd obmenoPopupAd = GameObject.FindObjectOfType(typeof(OBMENOPopupAd)) as OBMENOPopupAd;

        if(obmenoPopupAd)
        {
            Renderer[] arrRenderer = obmenoPopupAd.GetComponentsInChildren<Renderer>();

            foreach(Renderer tempRend in arrRenderer)
            {
                // The root object's own renderer is left enabled, so only the child icons vanish.
                if(tempRend.gameObject != obmenoPopupAd.gameObject)
                {
                    tempRend.enabled = false;
                }
            }

            // Turning off every box collider stops OBMENOPopupAd.Update from raycasting onto the
            // hidden icons.
            BoxCollider[] arrBox = obmenoPopupAd.GetComponentsInChildren<BoxCollider>();

            foreach(BoxCollider tempBox in arrBox)
            {
                tempBox.enabled = false;
            }
        }
    }

    #endregion
}
