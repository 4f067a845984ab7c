using UnityEngine;

public class SpinPlanet : MonoBehaviour
{

    public float speed = 4f;

    // Update is called once per frame
    void Update()
    {
        // Rotates about local up at speed degrees per second, independent of frame rate.
        transform.Rotate(Vector3.up, speed * Time.deltaTime);
    }
}
