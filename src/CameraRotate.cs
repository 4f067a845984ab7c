using UnityEngine;

/// <summary>
/// Garage orbit camera: circles targetObject (plus targetOffset) at a fixed pitch, turned left and
/// right by dragging a finger across the screen.
/// </summary>
public class CameraRotate : MonoBehaviour {

	public Transform targetObject;
	public Vector3 targetOffset;

	public float distance = 3f;
	public float minDistance = 3f;
	public float maxDistance = 3f;

	public float XMinLimit = -180;
	public float XMaxLimit = -20;

	/// <summary>
	/// Degrees of yaw per pixel dragged.
	/// </summary>
	public float xSpeed = 0.5f;

	public float x;
	public float y = 15f;

	float lastTouchX;
	bool hasTouch;

	void Update()
	{
		if(Input.touchCount > 0)
		{
			float touchX = Input.GetTouch(0).position.x;

			// The first touch only records where the finger is; later ones turn by the distance
			// moved since the previous one.
			if(hasTouch)
			{
				x += (touchX - lastTouchX) * xSpeed;
			}
			lastTouchX = touchX;
			hasTouch = true;
		}
	}

	void LateUpdate()
	{
		distance = Mathf.Clamp(distance, minDistance, maxDistance);
		x = Mathf.Clamp(x, XMinLimit, XMaxLimit);

		Quaternion rotation = Quaternion.Euler(y, x, 0);

		transform.rotation = rotation;
		transform.position = rotation * new Vector3(0, 0, -distance) + targetObject.position + targetOffset;
	}
}
