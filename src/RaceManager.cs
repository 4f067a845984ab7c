/*
 * Tracks the current and total lap counts for a race and redraws them as "current/total" text
 * every frame. Other code reaches the instance through the static rm, which Awake sets.
 */
using UnityEngine;

using UnityEngine.UI;

public class RaceManager : MonoBehaviour {

	public int TotalNoOfLaps;

	public int CurrentLap;


	public static RaceManager rm;


	public GameObject Totallaps,LevelFailText;

	void Awake()
	{
		rm = this;
		// Each scene load clears the TimeUp pref.
		PlayerPrefs.SetInt("TimeUp",0);
	}

	public bool lapcheck()
	{
		// Returns true only on exact equality, so a lap count past the total returns false.
		if (CurrentLap == TotalNoOfLaps) {
		
			return true;
		
		}
		return false;
	}
	void Update()
	{
		Totallaps.GetComponent<Text>().text = CurrentLap + "/" + TotalNoOfLaps.ToString();
	}
}
