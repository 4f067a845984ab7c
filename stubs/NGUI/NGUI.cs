// Stand-in for NGUI: the widgets, button, slider, centring and tween components that the scripts
// use, as plain state on components. Nothing is drawn.
using System;
using UnityEngine;

/// <summary>Marks types that an obfuscator should leave alone; has no effect here.</summary>
public class DoNotObfuscateNGUI : Attribute
{
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public Color color = Color.white;
}

public class UIButton : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	public float value = 1f;
}

/// <summary>Enabling it starts nothing visible: there is no scale animation.</summary>
public class TweenScale : MonoBehaviour
{
}

public class UICenterOnClick : MonoBehaviour
{
	/// <summary>Moves the parent so that this item sits at the parent's origin.</summary>
	public void OnClick()
	{
		Transform parent = transform.parent;
		if (parent == null)
			return;
		parent.localPosition = Vector3.zero - transform.localPosition;
	}
}

/// <summary>Base of GUI items that can be turned (Dial).</summary>
public class RotatableGuiItem : MonoBehaviour
{
}
