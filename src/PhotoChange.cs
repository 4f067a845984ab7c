/*
 * Sets the sprite on this object's UISprite to SpriteName_ each time the object is enabled.
 */
using UnityEngine;

public class PhotoChange : MonoBehaviour
{
	public void OnEnable()
	{
		GetComponent<UISprite>().spriteName = SpriteName_;
	}

	public string SpriteName_;
}
