using UnityEngine;

/// <summary>
/// Race assets shared by the HUD scripts: the car in play and the ten neon colours.
/// </summary>
public class Store_car_assets : MonoBehaviour {

	public GameObject PresentCar;

	public Color[] Allneonlightcolors;

	void Awake()
	{
		// The car GamePlay_scriptManager turns on: the one saved under "SelCar". Read from its
		// list, so it doesn't matter which of the two objects wakes first.
		BRIDAVEX.GamePlay_scriptManager gm = FindObjectOfType<BRIDAVEX.GamePlay_scriptManager>();
		PresentCar = gm.All_cars[PlayerPrefs.GetInt("SelCar")];
	}
}
