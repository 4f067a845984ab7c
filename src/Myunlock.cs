/*
 * Shows a level button as unlocked once the saved HighestLevel reaches num. On enable, it centres
 * and selects itself when HighestLevel lies within num to num+4. MyUnlock__ asks the InApp object
 * for a purchase while the level is locked.
 */
using UnityEngine;

public class Myunlock : MonoBehaviour {
	public int num;
	public Color Dull;
	public Color Active;
    
	void OnEnable(){
        // For example, with num 5 this matches HighestLevel values 5 to 9.
        if (PlayerPrefs.GetInt("HighestLevel") >= num && PlayerPrefs.GetInt("HighestLevel") <= num+4) {
		GetComponent<UICenterOnClick> ().OnClick ();
		GameObject.FindGameObjectWithTag ("Main").GetComponent<ControllerMenu> ().Maps_selected (gameObject);
		}
	}
	void Update () {
        if (PlayerPrefs.GetInt("HighestLevel") >= num)
        {
            // Child index 1 is expected to carry the lock sprite, which is hidden once the level
            // is reached.
            gameObject.transform.GetChild(1).GetComponent<UISprite>().enabled = false;
            GetComponent<UIButton>().enabled = true;
            GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            gameObject.transform.GetChild(1).GetComponent<UISprite>().enabled = true;
        }
	}
	
public void MyUnlock__(){
    if (num <= PlayerPrefs.GetInt("HighestLevel"))
    {
        Debug.Log("unlock");
    }
    else
    {
        Debug.Log("lock");
        GameObject.Find("InApp").GetComponent<billingproductexample>().Purchaseunlockallcareerlevels();
    }
}
}
