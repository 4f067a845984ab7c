using UnityEngine;

public class neon_Change : MonoBehaviour {
	int k=0;
    
	void OnEnable(){
		Invoke ("ColorChange",0.3f);
		}
	/// <summary>
	/// After a 0.3 s delay, k steps through 0..9 every 0.2 s, so All_neoncolors needs ten colours.
	/// </summary>
	void ColorChange(){

		if (k < 9) {
			k++;
			
		} else {
			k = 0;
		}
		GetComponent<Projector> ().material.color = GameObject.FindGameObjectWithTag ("Main").GetComponent<ControllerMenu> ().All_neoncolors [k];
			Invoke ("ColorChange", 0.2f);
	}
	void OnDisable(){
		CancelInvoke ();
	}
 }
