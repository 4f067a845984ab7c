// The host's part: the typed commands (see README.md): wait, call, key, touch, show, prefs, scene.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	const string Usage = "commands: wait S | call OBJECT METHOD [VALUE] | key KEY down|up | touch X Y | show OBJECT | prefs KEY | scene";

	public static void Run(string line, TextWriter output)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return;
		// With no separator chars the line splits on whitespace, into at most four parts, so "call
		// Obj Method two words" keeps "two words" together as the value.
		string[] w = line.Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait":
				if (w.Length != 2) break;
				EngineHost.Run(Number(w[1]));
				return;
			case "call":
				if (w.Length < 3) break;
				// The value may still carry whitespace at its edges, so it is trimmed; without a
				// fourth part the method gets no argument.
				Call(w[1], w[2], w.Length > 3 ? w[3].Trim() : null, output);
				return;
			case "key":
				// A break from any case means a wrong argument count or form, and falls through to
				// printing the usage line.
				if (w.Length != 3 || (w[2] != "down" && w[2] != "up")) break;
				// The key name is matched ignoring case; an unknown name makes Enum.Parse throw.
				EngineHost.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w[2] == "down");
				return;
			case "touch":
				if (w.Length != 3) break;
				EngineHost.Tap(new Vector2(Number(w[1]), Number(w[2])));
				return;
			case "show":
				if (w.Length != 2) break;
				Show(w[1], output);
				return;
			case "prefs":
				if (w.Length != 2) break;
				output.WriteLine(w[1] + ": int=" + PlayerPrefs.GetInt(w[1]) + " float="
					+ PlayerPrefs.GetFloat(w[1]).ToString(CultureInfo.InvariantCulture) + " string=" + PlayerPrefs.GetString(w[1]));
				return;
			case "scene":
				if (w.Length != 1) break;
				output.WriteLine(EngineHost.SceneName);
				return;
		}
		output.WriteLine(Usage);
	}

	static float Number(string s)
	{
		// The invariant culture makes "0.5" parse the same on every machine locale.
		return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	static void Call(string objectName, string method, string value, TextWriter output)
	{
		// GameObject.Find sees only active objects, hence the wording of the message below.
		GameObject target = GameObject.Find(objectName);
		if (target == null)
		{
			output.WriteLine("no active object " + objectName);
			return;
		}
		if (value == null)
		{
			target.SendMessage(method);
			return;
		}
		target.SendMessage(method, Value(target, method, value));
	}

	// An enum or bool when the method takes one; else an int, a float, an object by that name, or the word.
	static object Value(GameObject target, string method, string value)
	{
		// Order matters: a declared enum, bool or string parameter decides first; otherwise "3"
		// becomes an int, "3.5" a float, then a name found by EngineHost.FindAny becomes that
		// object, else the word is passed as is.
		Type p = ParameterType(target, method);
		if (p != null && p.IsEnum)
			return Enum.Parse(p, value, true);
		if (p == typeof(bool))
			return bool.Parse(value);
		if (p == typeof(string))
			return value;
		int i;
		if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		float f;
		if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		GameObject go = EngineHost.FindAny(value);
		if (go != null)
			return go;
		return value;
	}

	// The parameter type of a one-parameter method of that name on one of the object's behaviours.
	static Type ParameterType(GameObject target, string method)
	{
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
		{
			// Walks each behaviour's class and its bases up to MonoBehaviour, taking private
			// methods too; the first one-parameter method with that name decides, and overloads
			// after it are ignored.
			for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length == 1)
						return m.GetParameters()[0].ParameterType;
		}
		return null;
	}

	static void Show(string name, TextWriter output)
	{
		GameObject go = EngineHost.FindAny(name);
		if (go == null)
		{
			output.WriteLine(name + ": not found");
			return;
		}
		output.WriteLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive"));
		// Prints the object's state, then every non-blank text under it, with paths such as
		// "HUD/TimerPanel/Minutes".
		Texts(go, go.name, output);
	}

	static void Texts(GameObject go, string path, TextWriter output)
	{
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			Line(path, label.text, output);
		UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
		if (text != null)
			Line(path, text.text, output);
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null)
			Line(path, mesh.text, output);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			// A child that is inactive itself is skipped with its whole subtree.
			if (child.activeSelf)
				Texts(child, path + "/" + child.name, output);
		}
	}

	static void Line(string path, string text, TextWriter output)
	{
		if (!string.IsNullOrWhiteSpace(text))
			output.WriteLine("  " + path + ": " + text);
	}
}
