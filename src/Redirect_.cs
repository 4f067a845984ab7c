/*
 * Loads the MainMenu scene six seconds after Start.
 */
using UnityEngine;

public class Redirect_ : MonoBehaviour
{
	private void Start()
	{
		Invoke("Redirec", 6f);
	}

	private void Redirec()
	{
		Application.LoadLevel("MainMenu");
	}
}
