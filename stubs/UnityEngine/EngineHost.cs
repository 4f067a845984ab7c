// Stand-in for the engine (UnityEngine): EngineHost, the part of the engine's player that the host
// program drives: scenes and prefabs built in code, the frame loop (fixed steps, input, Start,
// Update, Invoke, coroutines, LateUpdate, end of frame), object lifecycle and destruction.
// Mouse: a tap on a collider presses it (OnMouseDown); the next tap drags it there for 0.5 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Every frame moves the clock by exactly this amount times Time.timeScale, however much
		/// real time passes. Unity's player instead follows the real clock. For example, Run(1f) at
		/// time scale 1 gives 60 frames and exactly one second of game time.
		/// </summary>
		const double FrameTime = 1.0 / 60.0;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> assets = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();

		// >0 while callbacks are held back (a scene or prefab build, or an Instantiate copying).
		internal static int building;
		static List<GameObject> buildList;
		static bool buildingPrefab;
		static string pendingScene;
		static string sceneName;
		static double fixedAccum;
		static int invokeSeq;
		static TextWriter output = Console.Out;
		static GameObject pressed;
		static double dragUntil = -1;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public int seq;
			public bool cancelled;
		}

		public static TextWriter Out
		{
			get { return output; }
			set { output = value; }
		}

		public static bool QuitRequested { get; internal set; }

		public static string SceneName { get { return sceneName; } }

		// ---- scenes and prefabs ----

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[NormalizePath(path)] = build; }

		internal static string NormalizePath(string path) { return path.Replace('\\', '/'); }

		public static void LoadScene(string name)
		{
			Action build;
			if (name == null || !scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transformRef.parentRef == null && !go.dontDestroy)
					DestroyGameObject(go);
			Compact();
			sceneName = name;
			Time.levelLoadTime = Time.timeValue;
			RunBuild(delegate { build(); return null; }, false);
		}

		internal static void RequestLoad(string name) { pendingScene = name; }

		internal static GameObject LoadPrefab(string path)
		{
			path = NormalizePath(path);
			GameObject cached;
			if (prefabCache.TryGetValue(path, out cached) && !cached.destroyed) return cached;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			GameObject root = RunBuild(build, true);
			if (root != null) prefabCache[path] = root;
			return root;
		}

		static GameObject RunBuild(Func<GameObject> build, bool prefab)
		{
			List<GameObject> savedList = buildList;
			bool savedPrefab = buildingPrefab;
			List<GameObject> list = new List<GameObject>();
			buildList = list;
			buildingPrefab = prefab;
			building++;
			GameObject root = null;
			try { root = build(); }
			catch (Exception e) { LogException(e); }
			finally
			{
				building--;
				buildList = savedList;
				buildingPrefab = savedPrefab;
			}
			if (prefab || building > 0) return root;
			foreach (GameObject go in list)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (go.activeInHierarchy) ActivateComponent(c);
			}
			return root;
		}

		// ---- registration ----

		internal static void RegisterObject(GameObject go)
		{
			if (buildList != null) buildList.Add(go);
			if (buildingPrefab)
			{
				go.isAsset = true;
				assets.Add(go);
			}
			else objects.Add(go);
		}

		internal static void RegisterComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) behaviours.Add(mb);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < objects.Count; i++)
				if (!objects[i].destroyed) yield return objects[i];
		}

		public static IEnumerable<GameObject> AllObjects() { return new List<GameObject>(LiveObjects()); }

		public static GameObject FindAny(string name)
		{
			GameObject inactive = null;
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.objectName != name) continue;
				if (go.activeInHierarchy) return go;
				if (inactive == null) inactive = go;
			}
			return inactive;
		}

		// ---- lifecycle ----

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				ActivateComponent(c);
			}
			foreach (Transform child in go.transformRef.children.ToArray())
				if (child.gameObjectRef.activeSelfFlag) Activate(child.gameObjectRef);
		}

		internal static void ActivateComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallLifecycle(mb, "Awake");
			}
			if (!mb.destroyed && mb.enabledFlag && !mb.enableCalled && mb.gameObjectRef.activeInHierarchy)
			{
				mb.enableCalled = true;
				CallLifecycle(mb, "OnEnable");
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null) continue;
				StopCoroutines(mb);
				if (mb.enableCalled)
				{
					mb.enableCalled = false;
					CallLifecycle(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transformRef.children.ToArray())
				Deactivate(child.gameObjectRef);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if ((object)mb == null || building > 0 || mb.destroyed || !mb.awoken) return;
			if (mb.enabledFlag && !mb.enableCalled && mb.gameObjectRef.activeInHierarchy)
			{
				mb.enableCalled = true;
				CallLifecycle(mb, "OnEnable");
			}
			else if (!mb.enabledFlag && mb.enableCalled)
			{
				mb.enableCalled = false;
				CallLifecycle(mb, "OnDisable");
			}
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, double due)
		{
			pendingDestroys.Add(new KeyValuePair<Object, double>(obj, due));
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if ((object)c == null) { obj.destroyed = true; return; }
			if (c is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				StopCoroutines(mb);
				CancelInvokes(mb, null);
				if (mb.enableCalled)
				{
					mb.enableCalled = false;
					CallLifecycle(mb, "OnDisable");
				}
				if (mb.awoken && !mb.destroyed) CallLifecycle(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObjectRef.components.Remove(c);
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			CallOnDestroy(go);
			MarkDestroyed(go);
			Transform t = go.transformRef;
			if (t.parentRef != null && !t.parentRef.destroyed) t.parentRef.children.Remove(t);
		}

		static void CallOnDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && mb.awoken && !mb.destroyed) CallLifecycle(mb, "OnDestroy");
			}
			foreach (Transform child in go.transformRef.children.ToArray())
				CallOnDestroy(child.gameObjectRef);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null)
				{
					StopCoroutines(mb);
					CancelInvokes(mb, null);
				}
			}
			foreach (Transform child in go.transformRef.children)
				MarkDestroyed(child.gameObjectRef);
		}

		static void Compact()
		{
			objects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(mb => mb.destroyed);
			coroutines.RemoveAll(co => co.done);
			invokes.RemoveAll(e => e.cancelled);
		}

		// ---- calls ----

		static readonly Dictionary<(Type, string, bool), MethodInfo> messageCache = new Dictionary<(Type, string, bool), MethodInfo>();

		// A parameterless instance method (public or not) declared on the type or a base below MonoBehaviour.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m = FindMessage(type, name, false);
			return m != null && m.GetParameters().Length == 0 ? m : null;
		}

		// The method (no parameter or one, public or not, on the type or a base below MonoBehaviour)
		// that a message reaches; with an overload, the one taking as many values as were sent.
		internal static MethodInfo FindMessage(Type type, string name, bool withValue)
		{
			(Type, string, bool) key = (type, name, withValue);
			MethodInfo found;
			if (messageCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters
						&& (found == null || m.GetParameters().Length == (withValue ? 1 : 0))) found = m;
				if (found != null) break;
			}
			messageCache[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return null;
		}

		static void CallLifecycle(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			object result = Call(mb, m, null);
			// Any lifecycle message that returns an IEnumerator is started as a coroutine here,
			// Awake included. Unity does not run Awake as a coroutine.
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(mb, routine);
		}

		internal static void LogException(Exception e)
		{
			string where = "";
			if (e.TargetSite != null && e.TargetSite.DeclaringType != null)
			{
				Type t = e.TargetSite.DeclaringType;
				string method = e.TargetSite.Name;
				// A coroutine's body is a compiler-made class <Name>d__N inside the script's class.
				if (t.Name.StartsWith("<") && t.DeclaringType != null)
				{
					method = t.Name.Substring(1, t.Name.IndexOf('>') - 1);
					t = t.DeclaringType;
				}
				where = " (at " + t.Name + "." + method + ")";
			}
			// Each exception is printed as one line with its type, message and the script method,
			// and no stack trace. Unity's console shows the full stack trace.
			Out.WriteLine("Error: " + e.GetType().Name + ": " + e.Message + where);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time)
		{
			InvokeEntry e = new InvokeEntry();
			e.target = mb;
			e.method = method;
			e.due = Time.timeValue + time;
			e.seq = invokeSeq++;
			invokes.Add(e);
		}

		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			foreach (InvokeEntry e in invokes)
				if (ReferenceEquals(e.target, mb) && (method == null || e.method == method))
					e.cancelled = true;
		}

		static void RunInvokes()
		{
			List<InvokeEntry> due = new List<InvokeEntry>();
			foreach (InvokeEntry e in invokes)
				if (!e.cancelled && e.due <= Time.timeValue + 1e-9) due.Add(e);
			if (due.Count == 0) return;
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in due)
			{
				if (e.cancelled) continue;
				e.cancelled = true;
				if (e.target.destroyed) continue;
				MethodInfo m = FindMethod(e.target.GetType(), e.method);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Call(e.target, m, null);
			}
			invokes.RemoveAll(x => x.cancelled);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.destroyed || !mb.gameObjectRef.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = mb;
			co.routine = routine;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner, mb)) co.done = true;
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds its time, a WWW
		// until its download is done.
		static void Step(Coroutine co)
		{
			bool moved;
			try { moved = co.routine.MoveNext(); }
			catch (Exception e)
			{
				LogException(e);
				co.done = true;
				return;
			}
			if (co.done) return;
			if (!moved)
			{
				co.done = true;
				return;
			}
			object y = co.routine.Current;
			co.resumeFrame = Time.frameCount + 1;
			co.resumeAt = 0;
			// A yielded Coroutine, like any value other than WaitForSeconds or WWW, resumes on the
			// next frame here. Unity instead waits until the yielded coroutine has finished.
			if (y is WaitForSeconds)
				co.resumeAt = Time.timeValue + ((WaitForSeconds)y).seconds;
			else if (y is WWW)
				((WWW)y).WaitDone();
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || Time.frameCount < co.resumeFrame || Time.timeValue + 1e-9 < co.resumeAt) continue;
				Step(co);
			}
		}

		// ---- the frame ----

		static void ForEachRunning(string name, bool needStarted)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.enableCalled || (needStarted && !mb.started)) continue;
				MethodInfo m = FindMethod(mb.GetType(), name);
				if (m != null) Call(mb, m, null);
			}
		}

		static void StartPass()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.enableCalled || mb.started) continue;
				mb.started = true;
				CallLifecycle(mb, "Start");
			}
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.frameDelta = (float)(FrameTime * Time.timeScale);
			Time.timeValue += FrameTime * Time.timeScale;
			StartPass();
			fixedAccum += FrameTime * Time.timeScale;
			while (Time.fixedDeltaTime > 0f && fixedAccum >= Time.fixedDeltaTime - 1e-7)
			{
				fixedAccum -= Time.fixedDeltaTime;
				Time.inFixed = true;
				try
				{
					ForEachRunning("FixedUpdate", true);
					Physics.Step(Time.fixedDeltaTime);
				}
				catch (Exception e) { LogException(e); }
				finally { Time.inFixed = false; }
			}
			MouseHit(Input.BeginFrame());
			StartPass();
			ForEachRunning("Update", true);
			RunInvokes();
			RunCoroutines();
			ForEachRunning("LateUpdate", true);
			Input.EndFrame();
			EndOfFrame();
		}

		static void MouseHit(bool tapped)
		{
			try
			{
				if (tapped && pressed != null && dragUntil < 0) dragUntil = Time.timeValue + 0.5;
				else if (tapped)
				{
					pressed = null;
					dragUntil = -1;
					Camera cam = Camera.main;
					RaycastHit hit;
					if (cam == null || !Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) return;
					pressed = hit.collider.gameObject;
					pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
				}
				if (dragUntil < 0) return;
				if (pressed == null || !pressed.activeInHierarchy || Time.timeValue >= dragUntil - 1e-9)
				{
					pressed = null;
					dragUntil = -1;
				}
				else pressed.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			}
			catch (Exception e) { LogException(e); }
		}

		static void EndOfFrame()
		{
			if (pendingDestroys.Count > 0)
			{
				List<KeyValuePair<Object, double>> due = pendingDestroys.FindAll(p => p.Value <= Time.timeValue + 1e-9);
				pendingDestroys.RemoveAll(p => p.Value <= Time.timeValue + 1e-9);
				foreach (KeyValuePair<Object, double> p in due)
					if (!p.Key.destroyed) DestroyNow(p.Key);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
			Compact();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-6);
			for (int i = 0; i < frames; i++) Frame();
		}

		// ---- input ----

		public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }

		public static void Tap(Vector2 screenPoint) { Input.Tap(screenPoint); }

		// ---- reset ----

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transformRef.parentRef == null) DestroyGameObject(go);
			foreach (GameObject go in objects) go.destroyed = true;
			foreach (GameObject go in assets) MarkDestroyed(go);
			objects.Clear();
			assets.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			scenes.Clear();
			prefabBuilders.Clear();
			prefabCache.Clear();
			building = 0;
			buildList = null;
			buildingPrefab = false;
			pendingScene = null;
			sceneName = null;
			fixedAccum = 0;
			pressed = null;
			dragUntil = -1;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.ResetMemory();
		}
	}
}
