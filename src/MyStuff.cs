/*
 * On enable, restarts the neon object, may move two tire objects to a selected wheel layout, and
 * then asks the ControllerMenu on the "Main"-tagged object to apply modifications. Flick cycles
 * the headlight flare colours and the projector colour through that menu's neon colour list,
 * rescheduling itself until it is cancelled.
 */
using UnityEngine;

public class MyStuff : MonoBehaviour
{
	public GameObject Myneon;
	public GameObject Tire1;
	public GameObject Tire2;
	public GameObject Main_HeadLight;
	public GameObject[] HeadLights;
	public MyData[] mydata;

int colorIndex=0;



	void OnEnable(){


		// Deactivating and then reactivating makes the neon object's own OnDisable and OnEnable
		// run again whenever it was already active.
		Myneon.SetActive (false);
		Myneon.SetActive (true);

		// GetInt returns 0 for a missing key, so the tires are moved unless "Car" plus
		// presentcarid has been stored as exactly 1.
		if (PlayerPrefs.GetInt ("Car"+GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().presentcarid)!=1) {
			// Selected_Wheel_index picks a mydata entry, and that entry's MyTransform must hold at
			// least two transforms: index 0 for Tire1 and index 1 for Tire2.
			Tire1.transform.position = mydata[GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Selected_Wheel_index].MyTransform[0].position;
			Tire1.transform.rotation = mydata[GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Selected_Wheel_index].MyTransform[0].rotation;
			Tire2.transform.position = mydata[GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Selected_Wheel_index].MyTransform[1].position;
			Tire2.transform.rotation = mydata[GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Selected_Wheel_index].MyTransform[1].rotation;
		}

		GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().Modification_apply();

	}
	
	/// <summary>
	/// colorIndex cycles 0 to 9, first use 1, so All_neoncolors needs ten entries. The call repeats every
	/// 0.3 s until cancelled.
	/// </summary>
	public void Flick ()
	{
		if (colorIndex < 9) {
			colorIndex++;		
		} else {
			colorIndex =0;
		}

		for (int i = 0; i < HeadLights.Length; i++) {

				HeadLights[i].GetComponent<LensFlare>().color = GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().All_neoncolors[colorIndex];
		}

			Main_HeadLight.GetComponent<Projector> ().material.color = GameObject.FindGameObjectWithTag ("Main").GetComponent<ControllerMenu> ().All_neoncolors [colorIndex];
	Invoke("Flick",0.3f);
	}



	/// <summary>
	/// Stops the pending Flick call, which ends the colour cycle while the object is inactive.
	/// </summary>
	void OnDisable(){
		CancelInvoke ();
	}

	public void cancel_inv(){
		CancelInvoke ();
	}
}
/// <summary>
/// One wheel placement: a set of target transforms that OnEnable copies onto the tires.
/// </summary>
[System.Serializable]
public class MyData
{
	public Transform[] MyTransform;
}
