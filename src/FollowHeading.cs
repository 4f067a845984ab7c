/*
 * Each physics step adds to the vehicle's steerInput a steer toward a fixed heading.
 */
using UnityEngine;

public class FollowHeading : MonoBehaviour
{
    [Range(-180, 180)]
    public float heading;
    BRIDAVEX.VehicleController m_vehicle;

    void OnEnable()
    {
        m_vehicle = GetComponent<BRIDAVEX.VehicleController>();
    }

    void FixedUpdate()
    {
        float angle = Mathf.DeltaAngle(transform.eulerAngles.y, heading);
        // For example, 15 degrees off with maxSteerAngle 30 gives 0.5, and 45 degrees off clamps
        // to 1.
        float input = Mathf.Clamp(angle / m_vehicle.maxSteerAngle, -1, 1);
        m_vehicle.steerInput += input;
    }
}
