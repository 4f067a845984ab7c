using UnityEngine;

/// <summary>
/// Plays the counting sound while the level-complete scores count; Level_Manager.Stop_Count turns
/// this and the sound off again.
/// </summary>
public class Calculation_Effect : MonoBehaviour {

	void OnEnable()
	{
		AudioSource count = GameObject.FindGameObjectWithTag("Count").GetComponent<AudioSource>();
		count.enabled = true;
		count.Play();
	}
}
