/*
 * Replaces this renderer's shader with Standard and makes it green; .material gives this renderer
 * its own material instance.
 */
using UnityEngine;

public class noscript : MonoBehaviour
{
	private void Start()
	{
		Renderer objectRenderer = GetComponent<Renderer>();
		objectRenderer.material.shader = Shader.Find("Standard");
		objectRenderer.material.SetColor("_Color", Color.green);
	}
}
