// Stand-in for the engine (UnityEngine): Component, Behaviour (enabled) and MonoBehaviour (Invoke,
// coroutines, print); the lifecycle calls themselves are made by EngineHost.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject { get { return gameObjectRef; } }

		public Transform transform { get { return gameObjectRef.transformRef; } }

		internal override string GetName() { return gameObjectRef.name; }
		internal override void SetName(string value) { gameObjectRef.name = value; }

		public string tag
		{
			get { return gameObjectRef.tag; }
			set { gameObjectRef.tag = value; }
		}

		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObjectRef.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				EngineHost.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Lifecycle state kept by EngineHost (not copied by Instantiate).
		internal bool awoken;
		internal bool enableCalled;
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			EngineHost.AddInvoke(this, methodName, time);
		}

		/// <summary>
		/// This stub has only the no-argument form. Unity also has CancelInvoke(string) for a
		/// single method.
		/// </summary>
		public void CancelInvoke() { EngineHost.CancelInvokes(this, null); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
	}
}
