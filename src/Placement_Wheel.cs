/*
 * Every frame, copies this object's local position onto _Gob with X mirrored, and copies its world
 * rotation with Y set to zero.
 */
using UnityEngine;

public class Placement_Wheel : MonoBehaviour
{
	private void Update()
	{
		// For example, a local position of (0.8, 0.3, 1.2) puts _Gob at (-0.8, 0.3, 1.2).
		_Gob.transform.localPosition = new Vector3(-gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		_Gob.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, 0f, gameObject.transform.eulerAngles.z);
	}

	public GameObject _Gob;
}
