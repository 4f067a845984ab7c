// Stand-in for the engine (UnityEngine): GameObject: name, tag, layer, activity, components,
// Find, FindGameObjectWithTag and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformRef;
		internal bool activeSelfFlag = true;
		internal bool dontDestroy;
		internal bool isAsset;

		public string tag = "Untagged";
		/// <summary>
		/// layer is a plain field with no range check; Unity's layer property accepts only 0 to 31
		/// and logs an error otherwise.
		/// </summary>
		public int layer;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool rect)
		{
			objectName = name;
			transformRef = rect ? new RectTransform() : new Transform();
			transformRef.gameObjectRef = this;
			components.Add(transformRef);
			EngineHost.RegisterObject(this);
		}

		public Transform transform { get { return transformRef; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset) return false;
				for (Transform t = transformRef; t != null; t = t.parentRef)
					if (!t.gameObjectRef.activeSelfFlag) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			bool after = activeInHierarchy;
			if (EngineHost.building > 0 || before == after) return;
			if (after) EngineHost.Activate(this);
			else EngineHost.Deactivate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Active objects only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transformRef.children)
			{
				T found = child.gameObjectRef.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		// Active objects only.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list)
		{
			if (!activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transformRef.children)
				child.gameObjectRef.Collect(list);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(transformRef is RectTransform))
					transformRef.ReplaceWith(new RectTransform());
				return transformRef;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			EngineHost.RegisterComponent(c);
			if (EngineHost.building == 0 && activeInHierarchy)
				EngineHost.ActivateComponent(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = path.Substring(0, slash);
				foreach (GameObject go in EngineHost.LiveObjects())
				{
					if (go.transformRef.parentRef != null || go.objectName != first || !go.activeInHierarchy) continue;
					Transform t = go.transformRef.Find(path.Substring(slash + 1));
					if (t != null && t.gameObjectRef.activeInHierarchy) return t.gameObjectRef;
				}
				return null;
			}
			foreach (GameObject go in EngineHost.LiveObjects())
				if (go.objectName == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A tag that matches no object gives null, and so does one that was never defined, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (destroyed) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.destroyed) continue;
				MethodInfo m = EngineHost.FindMessage(mb.GetType(), methodName, value != null);
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { Convert(value, ps[0].ParameterType) };
				EngineHost.Call(mb, m, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is GameObject && typeof(Component).IsAssignableFrom(type))
				return ((GameObject)value).GetComponent(type);
			try
			{
				if (type.IsEnum) return Enum.Parse(type, value.ToString(), true);
				return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
		}
	}
}
