/*
 * Counts race time upward one physics step at a time and splits it into minutes, seconds and a
 * sub-second step count, which it shows in UI text. Each step it also shows the speed of the
 * present car, which it reads through the Store_car_assets component on the same object. Start
 * enables the component only when DriftCheck is 0 and freestyle is 1, so in every other mode
 * FixedUpdate never runs. The count advances only while TimerOn is false.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer_Script1 : MonoBehaviour {

	public float Minutes ;
	public float Sec_ ;
	public float Milli_ ;

	public float dumspeed ;

	public Text Minutes_UI;

	public Text seconds_U ;

	public Text Millisec_U;

	public UILabel Speed_ui ;

	public bool TimerOn;



	
	void Start ()
	{
		// A time scale of 1 is needed for FixedUpdate to run at its normal rate.
		Time.timeScale =1;

		if(PlayerPrefs.GetInt("DriftCheck") == 0 && PlayerPrefs.GetInt("freestyle") == 1)
		{
			enabled = true;
		}
		else
		{
			enabled = false;
		}

	}


	void FixedUpdate ()
	{
		
		if(!TimerOn)
		{
			// Counts one unit per physics step, so a second is as many units as there are steps
			// per second (50 at the default 0.02 s step).
			if(Milli_ < Mathf.RoundToInt(1 / Time.fixedDeltaTime) - 1)
			{
				
				Milli_++;
				
				Millisec_U.text = Milli_.ToString();
				
				
			}
			else
			{
				Milli_ = 0;
				
				
				Sec_ ++;
				
				seconds_U.text = Sec_.ToString();
				
				// Sixty seconds roll into a minute. For example, Sec_ 59 plus one full cycle of
				// steps gives 60, which becomes Minutes + 1 and Sec_ 0.
				if(Sec_ > 59)
				{
					Minutes++;
					Sec_= 0;
					
				}
				
				
				seconds_U.text = Sec_.ToString();
				Millisec_U.text = Milli_.ToString();
				Minutes_UI.text = Minutes.ToString();
				
				
				
				
			}
			
			
			
			// The vehicle speed is multiplied by 5 for display, and scaled values of 2 or less
			// show as "0". For example, a speed of 0.3 gives 1.5, which shows as "0".
			dumspeed = GetComponent<Store_car_assets>().PresentCar.GetComponent<BRIDAVEX.VehicleController>().speed * 5;
			
			if(dumspeed > 2)
			{
				
	
				Speed_ui.text = Mathf.FloorToInt (dumspeed) + "";
				
			}
			else
			{
				Speed_ui.text = "0";
			}		
		}
		
	}




}
