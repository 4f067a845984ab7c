// The host's part: small helpers that the scene and prefab builders share to make plain objects.
using UnityEngine;

static class Build
{
	/// <summary>A named object under parent (or at the root), with an optional tag and activity.</summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		if (tag != null)
			go.tag = tag;
		go.SetActive(active);
		return go;
	}

	/// <summary>The ten neon colours that the menu's and the race's lights cycle through.</summary>
	public static Color[] NeonColors()
	{
		return new Color[] {
			Color.white, new Color(1f, 0.95f, 0.6f), Color.red, Color.green, Color.blue,
			new Color(0f, 1f, 1f), new Color(1f, 0f, 1f), new Color(1f, 0.5f, 0f), new Color(0.5f, 0f, 1f), new Color(1f, 0.4f, 0.7f) };
	}

	public static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>An NGUI label showing text.</summary>
	public static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
	{
		GameObject go = Obj(name, parent, null, active);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	/// <summary>A uGUI text showing text.</summary>
	public static GameObject Text(string name, GameObject parent, string text = "", bool active = true)
	{
		GameObject go = Obj(name, parent, null, active);
		go.AddComponent<UnityEngine.UI.Text>().text = text;
		return go;
	}
}
