/*
 * Shows a rate screen 1.5 seconds after Start, but only on the first run.
 */
using UnityEngine;

public class Rate_popup : MonoBehaviour
{
	private void Start()
	{
		// A missing key reads as 0, so the popup is scheduled only before the flag below has been
		// saved.
		if (PlayerPrefs.GetInt("Rate") == 0)
		{
			Invoke("Now_", 1.5f);
		}
		PlayerPrefs.SetInt("Rate", 1);
	}

	private void Now_()
	{
		Rate_Screen.SetActive(true);
	}

	public void Close_Btn()
	{
		Rate_Screen.SetActive(false);
	}

	public GameObject Rate_Screen;
}
