/*
 * Pause and resume buttons. They swap the main canvas for the pause screen and set Time.timeScale
 * to 0 or back to 1.
 */
using UnityEngine;

public class pause_ScreenScript : MonoBehaviour
{
	public void PauseBtn()
	{
		canvas_ref.SetActive(false);
		pausescreen.SetActive(true);
		// A time scale of 0 stops scaled-time physics and Invoke timers until ResumeBtn sets it
		// back to 1.
		Time.timeScale = 0f;
	}

	public void ResumeBtn()
	{
		canvas_ref.SetActive(true);
		pausescreen.SetActive(false);
		Time.timeScale = 1f;
	}

	public GameObject canvas_ref;

	public GameObject pausescreen;
}
