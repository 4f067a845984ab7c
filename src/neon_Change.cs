using UnityEngine;

public class neon_Change : MonoBehaviour {
	int colorIndex=0;
    
	void OnEnable(){
		Invoke ("ColorChange",0.3f);
		}
	/// <summary>
	/// After a 0.3 s delay, colorIndex steps through 0..9 every 0.2 s, so All_neoncolors needs ten colours.
	/// </summary>
	void ColorChange(){

		if (colorIndex < 9) {
			colorIndex++;
			
		} else {
			colorIndex = 0;
		}
		GetComponent<Projector> ().material.color = GameObject.FindGameObjectWithTag ("Main").GetComponent<ControllerMenu> ().All_neoncolors [colorIndex];
			Invoke ("ColorChange", 0.2f);
	}
	void OnDisable(){
		CancelInvoke ();
	}
 }
