/*
 * Destroys its GameObject three seconds after each time it is enabled.
 */
using System;
using UnityEngine;

public class OffSelf : MonoBehaviour
{
	private void OnEnable()
	{
		UnityEngine.Object.Destroy(base.gameObject, 3f);
	}
}
