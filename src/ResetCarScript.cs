/*
 * Resets the vehicle at the transform root after about two seconds of unbroken contact between
 * this trigger and a collider tagged ground. That delay is tracked in i.
 */
using BRIDAVEX;
using UnityEngine;

public class ResetCarScript : MonoBehaviour {
    public float i;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	/// <summary>
	/// OnTriggerStay runs on physics steps, where Time.deltaTime returns the fixed step. Each
	/// overlapping ground collider adds one step, so two of them reach 2 seconds twice as fast.
	/// </summary>
	void OnTriggerStay(Collider col)
    {
        Debug.Log(transform.root.name);
        Debug.Log("Car Reset");
        if (col.tag == "ground")
            i = i + Time.deltaTime;
        // Only ground contact advances the timer; it restarts every two seconds.
        if(i > 2)
        {
            i = 0;
            if (col.tag == "ground")
            {
                Debug.Log(transform.root.name);
                resetmybike();
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Leaving the ground zeroes the timer, so only continuous contact can trigger a reset.
        if (col.tag == "ground")
        {
            i=0;
        }
    }

    /// <summary>
    /// The root must carry a VehicleController component; if it doesn't, GetComponent returns null
    /// and the call throws.
    /// </summary>
    public void resetmybike()
    {
        transform.root.GetComponent<VehicleController>().ResetVehicle();
    }
}
