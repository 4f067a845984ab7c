/*
 * Turns on the Projector on this object one second after Start.
 */
using UnityEngine;

public class OnNow : MonoBehaviour
{
	private void Start()
	{
		Invoke("Now_", 1f);
	}

	private void Now_()
	{
		GetComponent<Projector>().enabled = true;
	}
}
