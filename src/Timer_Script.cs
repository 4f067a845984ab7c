using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Race countdown from the level's time that driftchecker gives it; it runs everywhere except
/// freestyle (DriftCheck 0 and freestyle 1), where Timer_Script1 counts up instead. At zero the
/// level fails.
/// </summary>
public class Timer_Script : MonoBehaviour {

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
		if(PlayerPrefs.GetInt("DriftCheck") == 0 && PlayerPrefs.GetInt("freestyle") == 1)
		{
			enabled = false;
		}
		else
		{
			enabled = true;
		}

	}


	void FixedUpdate ()
	{
		
		if(!TimerOn)
		{
			// Counts one unit down per physics step, like Timer_Script1 counts up.
			if(Milli_ > 0)
			{
				
				Milli_--;
				
				Millisec_U.text = Milli_.ToString();
				
			}
			else if(Minutes <= 0 && Sec_ <= 0)
			{
				TimeUp();
				return;
			}
			else
			{
				Milli_ = Mathf.RoundToInt(1 / Time.fixedDeltaTime) - 1;
				
				if(Sec_ > 0)
				{
					Sec_ --;
				}
				else
				{
					Minutes--;
					Sec_ = 59;
				}
				
				seconds_U.text = Sec_.ToString();
				Millisec_U.text = Milli_.ToString();
				Minutes_UI.text = Minutes.ToString();
				
			}
			
			
			
			// Speed is scaled by 5 for display; values of 2 or less are shown as 0.
			dumspeed = GetComponent<Store_car_assets>().PresentCar.GetComponent<BRIDAVEX.VehicleController>().speed * 5;
			
			if(dumspeed > 2)
			{
				
	
				Speed_ui.text = Mathf.FloorToInt (dumspeed) + "";
				
			}
			else
			{
				Speed_ui.text = "0";
			}

			driftchecker.dc.checkreachspeed(dumspeed);
		}
		
	}

	/// <summary>
	/// Stops the count, marks the time up (RaceManager clears it on the next race) and fails the
	/// level through the car's Level_Manager.
	/// </summary>
	void TimeUp()
	{
		TimerOn = true;
		PlayerPrefs.SetInt("TimeUp",1);

		BRIDAVEX.Level_Manager lm = GameObject.FindGameObjectWithTag("CAR").GetComponent<BRIDAVEX.Level_Manager>();
		lm.Timeup_ui.SetActive(true);
		lm.LevelFailFun();
	}

	/// <summary>
	/// Called by Level_Manager.watchedvideo: the level's time again, the car drivable, and the
	/// HUD, camera and panels back as they were before LevelFailFun and Next_.
	/// </summary>
	public void Continue_afterwatchvideo()
	{
		TimerOn = false;
		PlayerPrefs.SetInt("TimeUp",0);

		Minutes = driftchecker.dc.timermins;
		Sec_ = driftchecker.dc.timersec;
		Milli_ = 0;

		BRIDAVEX.Level_Manager lm = GameObject.FindGameObjectWithTag("CAR").GetComponent<BRIDAVEX.Level_Manager>();
		lm.canplay_Aftervideo();

		lm.Canvas_.SetActive(true);
		lm.camera_ref.GetComponent<BRIDAVEX.VehicleCameraController>().enabled = true;
		GetComponent<RaceManager>().LevelFailText.SetActive(false);
		lm.Level_Fail_ui.SetActive(false);
		lm.levecmp.SetActive(false);
	}


}
