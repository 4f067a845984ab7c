/*
 * Hides a cancel button for two seconds each time this object is enabled.
 */
using UnityEngine;

public class OnCancelSlowly : MonoBehaviour
{
	private void OnEnable()
	{
		// Clears any OnNow still pending from an earlier enable, so the two-second delay starts
		// again.
		CancelInvoke();
		cancel_btn.SetActive(false);
		Invoke("OnNow", 2f);
	}

	private void OnNow()
	{
		cancel_btn.SetActive(true);
	}

	public GameObject cancel_btn;
}
