// Stand-in for the engine (UnityEngine): Transform (hierarchy and TRS, world = parent world of
// local) and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue = Vector3.zero;
		internal Quaternion localRotationValue = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;

		public Transform parent { get { return parentRef; } }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentRef != null) t = t.parentRef;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || (object)p == parentRef) return;
			GameObject go = gameObjectRef;
			bool before = go.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = null;
			if ((object)p != null) AttachTo(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = parentRef != null ? parentRef.lossyScale : Vector3.one;
				localScaleValue = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool after = go.activeInHierarchy;
			if (EngineHost.building > 0 || before == after) return;
			if (after) EngineHost.Activate(go);
			else EngineHost.Deactivate(go);
		}

		internal void AttachTo(Transform p)
		{
			parentRef = p;
			p.children.Add(this);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.gameObjectRef.objectName == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 position
		{
			get { return parentRef != null ? parentRef.TransformPoint(localPositionValue) : localPositionValue; }
			set { localPositionValue = parentRef != null ? parentRef.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentRef != null ? parentRef.rotation * localRotationValue : localRotationValue; }
			set { localRotationValue = parentRef != null ? Quaternion.Inverse(parentRef.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parentRef != null ? Vector3.Scale(parentRef.lossyScale, localScaleValue) : localScaleValue; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(Vector3 axis, float angle)
		{
			localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis);
		}

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, p);
			return parentRef != null ? parentRef.TransformPoint(local) : local;
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parentRef != null ? parentRef.InverseTransformPoint(p) : p;
			Vector3 v = Quaternion.Inverse(localRotationValue) * (local - localPositionValue);
			return new Vector3(Div(v.x, localScaleValue.x), Div(v.y, localScaleValue.y), Div(v.z, localScaleValue.z));
		}

		// Puts t in this transform's place (AddComponent<RectTransform>()).
		internal void ReplaceWith(Transform t)
		{
			GameObject go = gameObjectRef;
			t.gameObjectRef = go;
			t.localPositionValue = localPositionValue;
			t.localRotationValue = localRotationValue;
			t.localScaleValue = localScaleValue;
			t.parentRef = parentRef;
			if (parentRef != null) parentRef.children[parentRef.children.IndexOf(this)] = t;
			foreach (Transform c in children)
			{
				c.parentRef = t;
				t.children.Add(c);
			}
			children.Clear();
			parentRef = null;
			go.components[go.components.IndexOf(this)] = t;
			go.transformRef = t;
		}
	}

	public class RectTransform : Transform
	{
	}
}
