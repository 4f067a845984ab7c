using UnityEngine;

public class flarescript : MonoBehaviour
{

    float viewportMax = 1.2f;
    float viewportMin = -0.2f;
    int count;
    float strength = 1;

    // Use this for initialization
    void Start()
    {
        gameObject.layer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 v = gameObject.transform.position - Camera.main.transform.position;
        Vector3 dir = Camera.main.transform.position - gameObject.transform.position;

        float dotp = Vector3.Dot(v, Camera.main.transform.forward);

        Vector3 coord = Camera.main.WorldToViewportPoint(gameObject.transform.position);
        // The flare is hidden behind the camera, or once it is more than 0.2 of the viewport
        // beyond any screen edge.
        if (dotp <= 0 || coord.x > viewportMax || coord.x < viewportMin || coord.y < viewportMin || coord.y > viewportMax)
        {
            gameObject.GetComponent<LensFlare>().brightness = 0;
        }
        else if (Physics.Raycast(gameObject.transform.position, dir.normalized, Mathf.Clamp(dotp, 0.01f, 20)))
        {
            gameObject.GetComponent<LensFlare>().brightness = 0;
        }
        else
        {
            // Brightness falls off as 1 / depth, so a depth of 4 gives 0.25.
            gameObject.GetComponent<LensFlare>().brightness = strength / dotp;
            if (count < 50)
            {
                count = count + 1;
            }
        }
        // After more than 20 visible frames the object moves to layer 1; count stops at 50.
        if (count > 20)
        {
            gameObject.layer = 1;
        }

    }
}
