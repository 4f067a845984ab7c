/*
 * Fits this camera's viewport to the screen area between two marker transforms, as seen through
 * sourceCamera. It runs in the editor too. Each LateUpdate converts the markers to normalized
 * screen coordinates and scales the orthographic size to the rect's height. It turns the camera
 * off while topLeft is inactive.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	private void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null)
		{
			// If no source camera was assigned, the one tagged MainCamera is used.
			sourceCamera = Camera.main;
		}
	}

	private void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only topLeft's active state decides whether the viewport camera renders.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 topLeftPoint = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 bottomRightPoint = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// Screen points become 0..1 fractions. With a 1000x500 screen, topLeft at
				// (100,400) and bottomRight at (600,100), the rect is x 0.1, y 0.2, width 0.5,
				// height 0.6.
				Rect rect = new Rect(topLeftPoint.x / Screen.width, bottomRightPoint.y / Screen.height, (bottomRightPoint.x - topLeftPoint.x) / Screen.width, (topLeftPoint.y - bottomRightPoint.y) / Screen.height);
				// Scaling by the rect height keeps the on-screen size the same, e.g. fullSize 1
				// and height 0.6 give 0.6.
				float orthoSize = fullSize * rect.height;
				if (rect != mCam.rect)
				{
					mCam.rect = rect;
				}
				if (mCam.orthographicSize != orthoSize)
				{
					mCam.orthographicSize = orthoSize;
				}
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}

	public Transform topLeft;

	public Transform bottomRight;

	public Camera sourceCamera;

	public float fullSize = 1f;

	private Camera mCam;
}
