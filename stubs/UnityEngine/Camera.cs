// Stand-in for the engine (UnityEngine): Camera — projection between world, viewport and screen
// (perspective or orthographic), looking along its transform's +Z.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		const float NearClipPlane = 0.3f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The active object tagged MainCamera, its Camera.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		// Half the view's width and height at distance z along the view axis.
		void HalfSize(float z, out float hw, out float hh)
		{
			hh = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			hw = hh * aspect;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hw, hh;
			HalfSize(local.z, out hw, out hh);
			return new Vector3((local.x / hw + 1f) * 0.5f, (local.y / hh + 1f) * 0.5f, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		Vector3 ViewportToScreenPoint(Vector3 v)
		{
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}

		Vector3 ScreenToViewportPoint(Vector3 s)
		{
			return new Vector3((s.x / Screen.width - rect.x) / rect.width, (s.y / Screen.height - rect.y) / rect.height, s.z);
		}

		Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hw, hh;
			HalfSize(v.z, out hw, out hh);
			Vector3 local = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
			return transform.position + transform.rotation * local;
		}

		// position.z is the distance from the camera along its view axis.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		// From the near plane, through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			v.z = NearClipPlane;
			Vector3 start = ViewportToWorldPoint(v);
			Vector3 dir = orthographic ? transform.forward : start - transform.position;
			return new Ray(start, dir);
		}
	}
}
