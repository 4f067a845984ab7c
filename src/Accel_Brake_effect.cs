/*
 * Tilts this UI element while AnimDown is in effect and returns it upright after AnimUp, stepping
 * a fixed angle each frame around local X, or around Y when forleftright is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Accel_Brake_effect : MonoBehaviour {
    private bool GoDown;
	private float tiltAngle;
    public bool forleftright;

	void Update () {
		if (GoDown == true) {
			// Per frame the angle moves by 4 degrees: going down it runs 0, 4 … 40, then 44, where
			// the guard stops it. Going up it falls by 4 and is clamped at 0.
			if (tiltAngle >= 0 && tiltAngle <= 40) {
				tiltAngle = tiltAngle + 4;
			}
		} else {
			if (tiltAngle > 0) {
				tiltAngle = tiltAngle - 4;
				if (tiltAngle < 0) {
					tiltAngle = 0;
				}
			}
		}

        if (!forleftright)
        {
            transform.GetComponent<RectTransform>().localRotation = Quaternion.Euler(tiltAngle, 0, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, tiltAngle, 0);
        }
	}

	public void AnimDown ()
	{
		GoDown = true;
	}

	public void AnimUp ()
	{
		GoDown = false;
	}
}
