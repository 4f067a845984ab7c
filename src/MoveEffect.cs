using UnityEngine;

public class MoveEffect : MonoBehaviour {

    public Vector3 targrt_;
	// Update is called once per frame
	void Update () {
        // With a step of 105 units per frame, any target within 105 units is reached in one frame.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, targrt_, 105 );
	}
}
