using UnityEngine;

/// <summary>
/// The HUD's rpm meter; rmp holds the last instance to run Awake so the finish can hide it.
/// </summary>
public class RPMMeterScript : MonoBehaviour {

	public static RPMMeterScript rmp;

	void Awake()
	{
		rmp = this;
	}

	public void meterdisable()
	{
		gameObject.SetActive(false);
	}
}
