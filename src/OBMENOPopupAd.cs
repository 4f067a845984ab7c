/*
 * Shows up to six icon quads, three per row, that open store or promo URLs when tapped. The
 * textures and URLs are handed in before SetPositions applies the textures, and Update turns
 * first-touch raycasts through PopupCamera into calls to Application.OpenURL.
 */
using UnityEngine;

public class OBMENOPopupAd : MonoBehaviour
{
    [HideInInspector]
    public float offSet = 0.25f;

    public Camera PopupCamera;

    /// <summary>
    /// Every hit test in Update compares against these exact objects, so each must hold the
    /// collider the ray strikes.
    /// </summary>
    public GameObject LeftIcon,RightIcon,MoreGames,LeftICon1, RightICon1, MoreGames1;

    [HideInInspector]
    public string LeftURL, RightURL,thirdURL,Left1URL,Right1URL,third1URL;
    
    [HideInInspector]
    public string PublisherName;

    public Texture2D LeftIconTexture, RightIconTexture, MoreGamesIconTexture,LeftIcon1Texture,RightIcon1Texture,MoreGamesIcon1Texture;

    private string moreGamesURL = "market://details?id={0}";

    Ray ray;
    RaycastHit hit;
    Vector3 touchPosition;

	float height, width;
	
	void Start () 
	{
		SetPositions();
	}
	void Update () 
	{
		// Physics.Raycast reports only the nearest collider, so an object in front of an icon
		// blocks it. A hit on anything else does nothing. As in MenuAdButtonHandler, firing needs
		// the mouse-down that Unity simulates on the first touch frame.
		if(Input.touchCount > 0)
		{
			touchPosition = Input.GetTouch(0).position;
			
			ray = PopupCamera.ScreenPointToRay(touchPosition);
			
			if(Physics.Raycast (ray, out hit))
			{
				if( Input.GetMouseButtonDown(0))
				{
					if(hit.collider.gameObject == LeftIcon)
					{
                        Application.OpenURL(LeftURL);
                        Debug.Log("URL : " + LeftURL);

                    }
                    else if (hit.collider.gameObject == RightIcon)
					{
                        Application.OpenURL(RightURL);
                        Debug.Log("URL : " + RightURL);
                    }
                    else if (hit.collider.gameObject == MoreGames)
					{
                        Debug.Log("URL : " + thirdURL);
                        Application.OpenURL(thirdURL);
                    }
                    else if (hit.collider.gameObject == RightICon1)
                    {
                        Debug.Log("URL : " + Right1URL);
                        Application.OpenURL(Right1URL);
                    }
                    else if (hit.collider.gameObject == MoreGames1)
                    {
                        Debug.Log("URL : " + third1URL);
                        Application.OpenURL(third1URL);
                    }
                    else if (hit.collider.gameObject == LeftICon1)
                    {
                        Debug.Log("URL : " + Left1URL);
                        Application.OpenURL(Left1URL);
                    }
                }
			}
		}
	}
	public void SetPositions()
	{
		
		// An orthographic camera's orthographicSize is half the view height. With size 5 and
		// aspect 0.5625, height is 10 and width 5.625.
		height = PopupCamera.orthographicSize * 2;
		width = PopupCamera.aspect * height;

        // Reading Renderer.material gives each icon its own material copy, so setting its texture
        // leaves the shared material untouched. A null texture keeps what the prefab already
        // shows.
        if (LeftIconTexture != null)
        {
            LeftIcon.GetComponent<Renderer>().material.mainTexture = LeftIconTexture;
        }
        if (RightIconTexture != null)
        {
            RightIcon.GetComponent<Renderer>().material.mainTexture = RightIconTexture;
        }
        if (MoreGamesIconTexture != null)
        {
            MoreGames.GetComponent<Renderer>().material.mainTexture = MoreGamesIconTexture;
        }

        if (LeftIcon1Texture != null)
        {
            LeftICon1.GetComponent<Renderer>().material.mainTexture = LeftIcon1Texture;
        }
        if (RightIcon1Texture != null)
        {
            RightICon1.GetComponent<Renderer>().material.mainTexture = RightIcon1Texture;
        }
        if (MoreGamesIcon1Texture != null)
        {
            Debug.Log("MoreGamesIcon1Texture" + MoreGamesIcon1Texture);
            MoreGames1.GetComponent<Renderer>().material.mainTexture = MoreGamesIcon1Texture;
        }
	}
}
