using UnityEngine;

public class noscript : MonoBehaviour
{
	private void Start()
	{
		// Reading material gives this renderer its own copy, so objects sharing the asset keep
		// their color.
		Renderer component = GetComponent<Renderer>();
		component.material.shader = Shader.Find("Standard");
		component.material.SetColor("_Color", Color.green);
	}
}
