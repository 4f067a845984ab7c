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
			sourceCamera = Camera.main;
		}
	}

	private void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 vector = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 vector2 = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// Screen y grows upward, so bottomRight gives the lower edge; corners at (100,500)
				// and (300,100) on 800x600 give x 0.125, y 0.167, width 0.25, height 0.667.
				Rect rect = new Rect(vector.x / Screen.width, vector2.y / Screen.height, (vector2.x - vector.x) / Screen.width, (vector.y - vector2.y) / Screen.height);
				// Orthographic size shrinks with the viewport height so world scale stays
				// constant.
				float num = fullSize * rect.height;
				if (rect != mCam.rect)
				{
					mCam.rect = rect;
				}
				if (mCam.orthographicSize != num)
				{
					mCam.orthographicSize = num;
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
