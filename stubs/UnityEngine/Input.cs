// Stand-in for the engine (UnityEngine): Input (keys, axes, one touch and the mouse, as the host
// sets them through EngineHost.SetKey and EngineHost.Tap), Touch and KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Backspace, Tab, Return, Escape, Space, Delete,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Mouse0, Mouse1, Mouse2
	}

	/// <summary>
	/// Only position is defined; Unity's Touch also has phase, fingerId, deltaPosition and more.
	/// </summary>
	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>>();
		static bool tapPending, tapNow;
		static Vector2 tapPoint;
		static Vector3 mouse;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

		/// <summary>
		/// Axes jump straight to -1, 0 or 1 and an unknown name gives 0; Unity smooths keyboard
		/// axes and throws for an axis not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return Either(KeyCode.RightArrow, KeyCode.D) - Either(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Either(KeyCode.UpArrow, KeyCode.W) - Either(KeyCode.DownArrow, KeyCode.S);
				case "Jump": return held.Contains(KeyCode.Space) ? 1f : 0f;
				default: return 0f;
			}
		}

		static float Either(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1f : 0f; }

		public static int touchCount { get { return tapNow ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (!tapNow || index != 0) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.position = tapPoint;
			return t;
		}

		/// <summary>
		/// Only button 0 can report true, and only on a frame with a tap; other buttons always give
		/// false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && tapNow; }

		public static Vector3 mousePosition { get { return mouse; } }

		internal static void SetKey(KeyCode key, bool down) { pending.Add(new KeyValuePair<KeyCode, bool>(key, down)); }

		internal static void Tap(Vector2 point)
		{
			tapPending = true;
			tapPoint = point;
		}

		// Applies what the host set since the last frame; true when a tap lands this frame.
		internal static bool BeginFrame()
		{
			foreach (KeyValuePair<KeyCode, bool> p in pending)
			{
				if (p.Value && held.Add(p.Key)) pressed.Add(p.Key);
				else if (!p.Value && held.Remove(p.Key)) released.Add(p.Key);
			}
			pending.Clear();
			tapNow = tapPending;
			tapPending = false;
			if (tapNow) mouse = new Vector3(tapPoint.x, tapPoint.y, 0f);
			return tapNow;
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
			tapNow = false;
		}

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
			pending.Clear();
			tapPending = tapNow = false;
			mouse = Vector3.zero;
		}
	}
}
