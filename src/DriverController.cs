using UnityEngine;

/// <summary>
/// Only holds the driver's references; VehicleStandardInput animates them.
/// </summary>
public class DriverController : MonoBehaviour {
	public GameObject Driver_Main;
	public GameObject Neck_Bone;
}
