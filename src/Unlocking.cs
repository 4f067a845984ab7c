using UnityEngine;

/// <summary>
/// Start and Update are empty, so this has no effect.
/// </summary>
public class Unlocking : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        
    }
}
