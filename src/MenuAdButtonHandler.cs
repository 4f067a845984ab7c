/*
 * Handles taps on the in-scene menu ad. It raycasts from the first touch through the camera and
 * either opens the store page or closes the ad through OBMENOAdsManager. Taps are ignored while
 * that manager reports a web view showing.
 */
using UnityEngine;

public class MenuAdButtonHandler : MonoBehaviour 
{
	public Camera MainCamera;

	Ray ray;
	RaycastHit hit;
	Vector3 touchPosition;

	public GameObject MenuAd,CloseButton;

	void Start()
	{
		if(!MainCamera)
		{ 
			MainCamera = Camera.main; 
		}
	}

	void Update () 
	{
		if(OBMENOAdsManager.Instance.IsShowingWebview)
			return ;

		if(Input.touchCount > 0)
		{
			touchPosition = Input.GetTouch(0).position;

			ray = MainCamera.ScreenPointToRay(touchPosition);
	
			if(Physics.Raycast (ray, out hit))
			{
				// The touch position is used for the ray, but firing needs the mouse-down of the
				// same frame, which Unity's touch-to-mouse simulation supplies. The "displayed"
				// pref is set on any hit, even one that strikes neither button.
				if( Input.GetMouseButtonDown(0))
				{
					PlayerPrefs.SetInt("displayed",1);

					if(hit.collider.gameObject == MenuAd)
					{
						BribeviaDebug.Log("MenuAd Clicked");
						OBMENOAdsManager.Instance.LoadMarketURL ();
					}
					else if(hit.collider.gameObject == CloseButton)
					{
						BribeviaDebug.Log("Closed Menu Ad");
						this.gameObject.SetActive(false);
						OBMENOAdsManager.Instance.CloseMenuAd();
					}
				}
			}
		}
	}
}
