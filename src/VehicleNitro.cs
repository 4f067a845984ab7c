/*
 * Gives a Rigidbody a key-driven forward boost. Impulse mode adds one instant velocity change per
 * key press, in Update. Acceleration mode pushes every physics step while the key is held. Neither
 * pushes once speed reaches maxVelocity.
 */
using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
    public Mode mode;
    public float value = 10;
    public float maxVelocity = 50;
    public KeyCode key = KeyCode.N;

    Rigidbody m_rigidbody;

    void OnEnable()
    {
        m_rigidbody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (mode == Mode.Impulse && Input.GetKeyDown(key))
        {
            // The cap is checked before the push, so at 45 with value 10 one impulse reaches 55.
            if (m_rigidbody.velocity.magnitude < maxVelocity)
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);
        }
    }

    void FixedUpdate()
    {
        if (mode == Mode.Acceleration && Input.GetKey(key))
        {
            if (m_rigidbody.velocity.magnitude < maxVelocity)
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
        }
    }

    public enum Mode
    {
        Acceleration,
        Impulse
    }
}
