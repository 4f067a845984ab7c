/*
 * Holds a list of GameObjects assigned in the inspector; it has no behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class Glow_Stores : MonoBehaviour {

	public List<GameObject> glowrefs;
}
