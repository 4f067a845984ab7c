/*
 * Drives a quick-play location button. An int saved under "Quick" plus this object's Myindex value
 * marks the location as unlocked. While it is 1, Update keeps only the third offall object active.
 * QuickPlay_Redirect then either starts the scene or calls the InApp purchase method.
 */
using UnityEngine;

public class QuickPlayUnlock_ : MonoBehaviour
{
	private void Update()
	{
		// Runs every frame, so a saved unlock shows up without a rebuild; offall needs at least
		// three entries once it is unlocked.
		if (PlayerPrefs.GetInt("Quick" + base.GetComponent<Myindex>().myval) == 1)
		{
			for (int i = 0; i < offall.Length; i++)
			{
				offall[i].SetActive(false);
			}
			offall[2].SetActive(true);
		}
	}

	public void QuickPlay_Redirect()
	{
		if (PlayerPrefs.GetInt("Quick" + base.GetComponent<Myindex>().myval) == 1)
		{
			// Hides the menu panels and shows the loading screen on the ControllerMenu tagged
			// "Main" before the scene loads.
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().mainmenuscreen.SetActive(false);
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().carmodifyscree.SetActive(false);
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().loadingscreen.SetActive(true);
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Levelselection_.SetActive(false);
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().careerLevel_.SetActive(false);
			// Saves the current car so the loaded scene can read it.
			PlayerPrefs.SetInt("SelCar", GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().presentcarid);
			GameObject.FindGameObjectWithTag("Button").GetComponent<AudioSource>().Play();
			if (freestyleHa)
			{
				PlayerPrefs.SetInt("freestyle", 1);
			}
			else
			{
				PlayerPrefs.SetInt("freestyle", 0);
			}
			// Maps the scene name to a SelLevel index; a name not listed here leaves the saved
			// SelLevel as it was.
			if (this.Scene_Name == "India")
			{
				PlayerPrefs.SetInt("SelLevel", 0);
			}
			else if (this.Scene_Name == "Rome")
			{
				PlayerPrefs.SetInt("SelLevel", 1);
			}
			else if (this.Scene_Name == "Ship")
			{
				PlayerPrefs.SetInt("SelLevel", 7);
			}
			else if (this.Scene_Name == "France")
			{
				PlayerPrefs.SetInt("SelLevel", 6);
			}
			else if (this.Scene_Name == "Japan")
			{
				PlayerPrefs.SetInt("SelLevel", 4);
			}
			else if (this.Scene_Name == "Usa")
			{
				PlayerPrefs.SetInt("SelLevel", 2);
			}
			else if (this.Scene_Name == "Dubai")
			{
				PlayerPrefs.SetInt("SelLevel", 5);
			}
			else if (this.Scene_Name == "London")
			{
				PlayerPrefs.SetInt("SelLevel", 3);
			}
			// Loads the scene by the same name, so Scene_Name must match a scene in the build.
			Application.LoadLevel(this.Scene_Name);
		}
        else
        {
			// When the location is still locked, the button sends the player to purchase instead.
			GameObject.Find("InApp").GetComponent<billingproductexample>().Purchaseunlockalllocations();
        }
	}

	public GameObject[] offall;

	public string Scene_Name;

	public bool freestyleHa;
}
