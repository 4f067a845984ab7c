/*
 * Tracks per-level drift goals and bonus goals in a racing scene and shows progress in two fill
 * bars. Each DriftMaker element holds one level's settings. Awake scales them, and
 * SelectedLevelAssign then copies the element picked by the SelLevel pref into driftchecker's
 * fields and pushes the level's timer and lap values onto the race manager object. Drift progress
 * is reported through the public fill, cancel and success methods: fill sets the in-progress
 * amount, cancel drops it, and success banks it and may set _Task1 or _Task2. Most branches act
 * only when the DriftCheck pref is 1; otherwise drift is simply summed into the Total fields.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One level's goal settings, serializable so an array of them can be edited in the inspector. Code
/// changes only ContinousmaxDrift, continoustempmaxDrift and timersec, all in driftchecker.Awake.
/// </summary>
[System.Serializable]
public class DriftMaker
{
    public float continousmaxEdgeDrift;
    public float continoustempmaxEdgeDrift;
    public float ContinousmaxDrift;
    public float continoustempmaxDrift;
    float continousEdgeDrift;
    float continousDrift;
    float continoustempDrift;
    float continoustempEdgeDrift;
    public float FineshSpeedCheck;
    public float DriftSeconds;
    public float remaintime;
    public float hitcount;
    public int hitallowed;
    public int currentlap;
    public int Totallap;
    public int timermins;
    public int timersec;
    public int reachmaxspeed;
    public bool continousDriftcheck;
    public bool minfinishspeedcheck;
    public bool continousEdgeDriftcheck;
    public bool timer;
    public bool RealTimeSecondsCheck;
    public bool remainseconds;
    public bool SpeedAtFinish;
    public bool maxhitallowed;
    public bool continousedgetimer;
    public bool ReachmaxspeedCheck;
}

public class driftchecker : MonoBehaviour {
	
	public float continousmaxEdgeDrift;
	
	public float ContinousmaxDrift;
	public float continoustempmaxDrift;
	public float continoustempmaxEdgeDrift;
	public float continousEdgeDrift;
	public float continousDrift;
	public float continoustempDrift;
	public float continoustempEdgeDrift;
	public float DriftSeconds;
	public float FineshSpeedCheck;
	public float remaintime;
	/// <summary>
	/// Indexed by the SelLevel pref. Awake reads elements 0 to 99, so the array needs at least 100
	/// entries.
	/// </summary>
	public DriftMaker []dmaker;
	/// <summary>
	/// freestyleenable objects are shown only when freestyle is 1 and DriftCheck is not;
	/// freestyledisable objects get the opposite state.
	/// </summary>
	public GameObject []freestyleenable;
	public GameObject []freestyledisable;
	
	public GameObject continousDriftUI;
	public Image Tempfilledbar;
	public Image Driftfillbar;


	public bool continousDriftcheck;
	public bool minfinishspeedcheck;
	public bool continousEdgeDriftcheck;
	public bool timer;
	public bool continousedgetimer;
	public bool RealTimeSecondsCheck;
	public bool ReachmaxspeedCheck;

	/// <summary>
	/// TempTime counts the seconds of the current drift for the RealTimeSecondsCheck goal.
	/// drifttimedone is set to DriftSeconds once that goal is met, so its bar reads full.
	/// </summary>
	public float TempTime;
	public float drifttimedone;
	public float hitcount;
	public float hitallowed;
	public bool remainseconds;
	public bool SpeedAtFinish;
	public bool maxhitallowed;
	
	public int currentlap,Totallap,timermins,timersec,reachmaxspeed;

	/// <summary>
	/// These running totals are used only outside drift mode: the temp fields hold the drift in
	/// progress, and the others hold the banked sum.
	/// </summary>
	public float   Totaldrift;
	public float   Totaltempdrift;
	public float   TotalEdgedrift;
	public float   TotalEdgetempdrift;
	public float Totalremaintime;
	public float Totalremaintimetemp;
	public GameObject missiontext,bonustext;


	/// <summary>
	/// Set in Awake to the latest instance.
	/// </summary>
	public static driftchecker dc;


	/// <summary>
	/// When set, Awake adds five seconds to each level's timer seconds.
	/// </summary>
	public bool This_Is_shipScene;
	public GameObject Loading_;
	public bool NextMissionOk;

	/// <summary>
	/// _Task1 drives the main goal and its bar animation, and _Task2 is the bonus goal. Once set,
	/// neither is cleared here.
	/// </summary>
	public bool _Task1,_Task2;

	/// <summary>
	/// Must carry both Timer_Script and RaceManager, because SelectedLevelAssign and
	/// RemainTimeCalculate read and write them.
	/// </summary>
	public GameObject RaceManger_ref;


	void Awake()
	{
		dc = this;

		// Drift targets are scaled by 5, so a ContinousmaxDrift of 20 becomes 100. Each run of
		// Awake scales them again.
		for(int i = 0 ; i < 100; i++)
		{
			dmaker[i].ContinousmaxDrift = dmaker[i].ContinousmaxDrift * 5;
			dmaker[i].continoustempmaxDrift = dmaker[i].continoustempmaxDrift *5 ;
		}

		if(This_Is_shipScene){
			for(int i = 0; i < 100; i++)
			{
				// Only timers under 50 seconds get five more, so the result stays at most 54. For
				// example, 48 becomes 53, while 52 stays 52.
				if(dmaker[i].timersec < 50)
				{
					dmaker[i].timersec = dmaker[i].timersec + 5;
				}
			}
		}

		// Runs after scaling, so the level fields receive the scaled targets.
		SelectedLevelAssign ();
	}


	void Start()
	{
		// The NextMission pref cycles 0, 1, 2 across scene starts: 2 resets to 0, and any other
		// value goes up by one. NextMission() sends the player to the menu when it reads 2.
		if (PlayerPrefs.GetInt ("NextMission") >= 2) {
			PlayerPrefs.SetInt ("NextMission", 0);
		}else{
			PlayerPrefs.SetInt("NextMission",PlayerPrefs.GetInt("NextMission")+1);
		}

		PlayerPrefs.SetInt("GamePlay",1);


		// Drift mode shows the drift bars and schedules DisplayRaceText 2.1 seconds later. It then
		// returns early, so the lines below that hide continousDriftUI, missiontext and bonustext
		// don't run.
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			for(int i = 0 ; i < freestyleenable.Length; i++)
			{
				freestyleenable[i].SetActive(false);
			}
			
			for(int i = 0 ; i < freestyledisable.Length; i++)
			{
				freestyledisable[i].SetActive(true);
			}

			continousDriftUI.SetActive(true);

			Invoke("DisplayRaceText",2.1f);
			return;
		}
		else if(PlayerPrefs.GetInt("freestyle")== 1)
		{
			for(int i = 0 ; i < freestyleenable.Length; i++)
			{
				freestyleenable[i].SetActive(true);
			}

			for(int i = 0 ; i < freestyledisable.Length; i++)
			{
				freestyledisable[i].SetActive(false);
			}
		}
		else
		{
			for(int i = 0 ; i < freestyleenable.Length; i++)
			{
				freestyleenable[i].SetActive(false);
			}
			
			for(int i = 0 ; i < freestyledisable.Length; i++)
			{
				freestyledisable[i].SetActive(true);
			}

		}
	

		// In freestyle and plain modes the drift bars and both goal texts stay hidden.
		continousDriftUI.SetActive(false);
		missiontext.SetActive(false);
		bonustext.SetActive(false);
	}

	public void DisplayRaceText()
	{
		// Both texts come from TasksAll arrays indexed by SelLevel. Only bonustext is activated
		// here.
		missiontext.GetComponent<Text>().text = GetComponent<TasksAll>().Task1_text[PlayerPrefs.GetInt("SelLevel")] + "";
		bonustext.GetComponent<UILabel>().text = GetComponent<TasksAll>().Task2_text[PlayerPrefs.GetInt("SelLevel")] + "";
		bonustext.SetActive(true);
	}


	public void DoubleCoins_levelScore()
	{
		// The object tagged CAR gets Score_2x set before the object named ads shows a rewarded
		// video. Continue_with_watchavideo shows the same video but clears the flag.
		GameObject.FindGameObjectWithTag("CAR").GetComponent<BRIDAVEX.Level_Manager>().Score_2x = true;
		GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowRewardBasedVideo();

	}
	public void Continue_with_watchavideo()
	{
		GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowRewardBasedVideo();
		GameObject.FindGameObjectWithTag("CAR").GetComponent<BRIDAVEX.Level_Manager>().Score_2x = false;
	}

	public void Home()
	{
		Loading_.SetActive(true);
		Application.LoadLevel("MainMenu");
	}
	public void Restart_()
	{
		Loading_.SetActive(true);
		// Reloads the scene that TasksAll.SceneName lists for the current SelLevel.
		Application.LoadLevel(GetComponent<TasksAll>().SceneName[PlayerPrefs.GetInt("SelLevel")]);
	}

	/// <summary>
	/// NextMissionOk true replays the current scene instead of advancing SelLevel; in both cases a
	/// counter of 2 ends at the main menu, and so does the last level.
	/// </summary>
	public void NextMission()
	{
		if (!NextMissionOk) {
			// For example, with SelLevel 3 and five scene names, 4 < 5, so the game loads
			// SceneName[4].
			if (PlayerPrefs.GetInt ("NextMission") !=2 && PlayerPrefs.GetInt ("SelLevel") + 1 < GetComponent<TasksAll> ().SceneName.Length) {
			
				Loading_.SetActive (true);
				// SelLevel is saved before the load, so Awake in the next scene reads the new
				// level.
				PlayerPrefs.SetInt ("SelLevel", PlayerPrefs.GetInt ("SelLevel") + 1);
				Application.LoadLevel (GetComponent<TasksAll> ().SceneName [PlayerPrefs.GetInt ("SelLevel")]);
			
			} else {
			
				Loading_.SetActive (true);
				
				Application.LoadLevel ("MainMenu");
			
			}
		} else {
			if (PlayerPrefs.GetInt ("NextMission") !=2) {
				Restart_();
			} else {
				
				Loading_.SetActive (true);
				
				Application.LoadLevel ("MainMenu");
				
			}
		}
	}


	void Update()
	{
		// The bars refresh only until the main goal is done; after _Task1 is set they keep their
		// last values.
		if(!_Task1){
			if (PlayerPrefs.GetInt ("DriftCheck") == 1) {
				
				// The temp bar shows banked plus in-progress drift against continoustempmaxDrift,
				// and the main bar shows banked drift against ContinousmaxDrift. For example, 30
				// banked and 10 in progress against maxima of 200 and 100 give 0.2 and 0.3.
				if (continousDriftcheck) {
					
					Tempfilledbar.fillAmount = (continousDrift + continoustempDrift) / continoustempmaxDrift;
					Driftfillbar.fillAmount = continousDrift / ContinousmaxDrift;
				}
				
				// Edge drift drives the bars only when the continuous drift goal is off, so that
				// goal takes precedence.
				if (continousEdgeDriftcheck && !continousDriftcheck) {
					
					Tempfilledbar.fillAmount = (continousEdgeDrift + continoustempEdgeDrift) / continoustempmaxEdgeDrift;
					
					Debug.Log (continousEdgeDrift + "mx" + continousmaxEdgeDrift + "fillamount" + continousEdgeDrift / continousmaxEdgeDrift);
					
					Driftfillbar.fillAmount = continousEdgeDrift / continousmaxEdgeDrift;
				
				}
				
				// The timed goal drives the bars only when neither drift goal is on, and only
				// while TempTime is under DriftSeconds.
				if (RealTimeSecondsCheck && !continousEdgeDriftcheck && !continousDriftcheck && (TempTime < DriftSeconds)) {
					
					Debug.Log (Mathf.Round (TempTime) + "");
					Tempfilledbar.fillAmount = (TempTime) / DriftSeconds;
					
					Debug.Log (timer + "mx" + timer + "fillamount" + continousEdgeDrift / continousmaxEdgeDrift);
					
					Driftfillbar.fillAmount = drifttimedone/ DriftSeconds;
				
				}
			}

		}
	}
	
	//========================================temp continousdrift calculation======================================
	public void filltempdrift(float value)
	{
		// TempTime grows by the frame time on each call, so it measures seconds only if it is
		// called once per frame during a drift.
		if(PlayerPrefs.GetInt("DriftCheck") == 1 && RealTimeSecondsCheck)
		{
			TempTime += Time.deltaTime;
		}
		
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousDriftcheck)
			{	
				// The value replaces the stored amount instead of adding to it. The check uses the
				// amount before the write, so one value past the cap still lands. For example,
				// with a cap of 50, calls of 48 then 60 store 60, and later calls leave it at 60.
				if(continoustempDrift < continoustempmaxDrift)
				{
					continoustempDrift = value;
				}	
			}
		}
		else
		{
			Totaltempdrift = value;
		}
	}
	
	
	void GoUp()
	{
	}
	
	public void CancelTempDrift()
	{
		// The timed-drift clock resets in every mode. In drift mode the in-progress amount is
		// cleared only until _Task1 is set.
		TempTime =0;
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousDriftcheck)
			{
				if( !timer )
				{
					if(!_Task1){
					continoustempDrift = 0;
					}
				}
				else
				{
					if(!_Task1){
					continoustempDrift = 0;
					}
				}
			}
		}
		else
		{
			Totaltempdrift = 0;
		}
	}
	
	public void SuccessTempDrift()
	{
		// The timed goal needs one unbroken drift of at least DriftSeconds, and a shorter drift
		// resets TempTime. For example, with DriftSeconds 3, a 2.5 s drift starts the count again
		// from 0. Once drifttimedone equals DriftSeconds, this check is skipped.
		if(PlayerPrefs.GetInt("DriftCheck") == 1 && RealTimeSecondsCheck && drifttimedone != DriftSeconds){
			if (TempTime >= DriftSeconds) {
				
				Debug.Log (" animation script write");
				Debug.Log ("in time drift");
				
				_Task1 = true;
				drifttimedone = DriftSeconds;
				Tempfilledbar.fillAmount = (TempTime) / DriftSeconds;
				Driftfillbar.fillAmount = drifttimedone / DriftSeconds;
			
				// The Animator started on completion is child index 2 of continousDriftUI, so the
				// order of that UI hierarchy matters.
				continousDriftUI.transform.GetChild(2).transform.GetComponent<Animator>().enabled = true;
			} else {
			
				TempTime = 0;
			}
		
		
		
		}

		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousDriftcheck)
			{	
				if( !timer )
				{
					// Without timer, drift banks across attempts. The temp amount is zeroed before
					// the test, so only banked drift counts. For example, with a max of 100,
					// drifts of 60 then 50 bank 110 and complete the goal.
					continousDrift = continousDrift + continoustempDrift;
					Debug.Log(continousDrift + "continousDrift" + ContinousmaxDrift);
					continoustempDrift = 0;
					
					if(continousDrift + continoustempDrift >= ContinousmaxDrift)
					{
						Debug.Log(" Drift task completed");
						
						Debug.Log (" animation script write");
						
						_Task1 = true;
						
						Tempfilledbar.fillAmount = (continousDrift + continoustempDrift) / continoustempmaxDrift;
						Driftfillbar.fillAmount = continousDrift / ContinousmaxDrift;
						
						
						continousDriftUI.transform.GetChild(2).transform.GetComponent<Animator>().enabled = true;
					}
				}
				else
				{
					// With timer, continousDrift is written only on success and stays 0 until
					// then, so the first success needs one drift to reach the max alone. For
					// example, with a max of 100, a drift of 80 is dropped and a drift of 120
					// completes.
					if(continousDrift + continoustempDrift >= ContinousmaxDrift)
					{
						continousDrift = continoustempDrift;
						continoustempDrift = 0;
						Debug.Log(" Drift task 1 completed");
						Debug.Log (" animation script write");
						_Task1 = true;
					
						
						
						continousDriftUI.transform.GetChild(2).transform.GetComponent<Animator>().enabled = true;
					}
					else
					{
						
						continoustempDrift = 0;
						Debug.Log(continousDrift + "continousDrift" + ContinousmaxDrift);
						Debug.Log(" continousDrift is not greayter than ContinousmaxDrift ");
					}
				}
			}
			
		}
		else
		{
			// Outside drift mode, every finished drift is added to the total.
			Totaldrift = Totaldrift + Totaltempdrift;
			Totaltempdrift = 0;
		}
		
	}
	//==========================================================end temp continousdrift calculation===================
	
	
	//========================================temp Edge continousdrift calculation======================================
	
	public void filltempEdgedrift(float value)
	{
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousEdgeDriftcheck)
			{
				// Unlike filltempdrift, an amount already at the cap is pinned to the cap. A value
				// above the cap still lands if the stored amount was below it.
				if(continoustempEdgeDrift < continoustempmaxEdgeDrift)
				{
					continoustempEdgeDrift = value;
					
				}	
				else
				{
					continoustempEdgeDrift = continoustempmaxEdgeDrift;
				}
				
			}
		}
		else
		{
			TotalEdgetempdrift = value;
		}
	}
	
	public void CancelTempEdgeDrift()
	{
		// In drift mode both edge-timer branches clear the in-progress edge amount; outside it,
		// the non-drift edge temp total is cleared.
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousEdgeDriftcheck)
			{	
				if(!continousedgetimer)
				{
					continoustempEdgeDrift = 0;
					
				}
				else
				{
					continoustempEdgeDrift = 0;
					
				}
			}
			
		}
		else
		{
			TotalEdgetempdrift = 0;
		}
	}

	
	
	public void SuccessTempEdgeDrift()
	{
		
		
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(continousEdgeDriftcheck)
			{	
				// Without the edge timer, edge drift completes the main goal; with it, only the
				// bonus goal can complete, by one edge drift that reaches the target on its own.
				if(!continousedgetimer)
				{
					continousEdgeDrift = continousEdgeDrift + continoustempEdgeDrift;
					continoustempEdgeDrift = 0;
					
					// For example, with a max of 80, edge drifts of 50 then 40 bank 90 and
					// complete the main goal.
					if(continousEdgeDrift >= continousmaxEdgeDrift)
					{
						Debug.Log(" Edge task 1 completed");
						
						Debug.Log (" animation script write");
						
						_Task1 = true;
						Tempfilledbar.fillAmount = (continousEdgeDrift + continoustempEdgeDrift)/continoustempmaxEdgeDrift ;
						
						Debug.Log (continousEdgeDrift+"mx"+continousmaxEdgeDrift+"fillamount"+ continousEdgeDrift/continousmaxEdgeDrift);
						Driftfillbar.fillAmount = continousEdgeDrift/ continousmaxEdgeDrift;
						
						continousDriftUI.transform.GetChild(2).transform.GetComponent<Animator>().enabled = true;
					}
				}
				else
				{
					// continousEdgeDrift is written here only on success, so with a max of 80, an
					// edge drift of 70 is dropped and one of 85 completes.
					if(continousEdgeDrift + continoustempEdgeDrift >= continousmaxEdgeDrift)
					{
						continousEdgeDrift = continoustempEdgeDrift;
						continoustempEdgeDrift = 0;
						Debug.Log(" Edge task 2 completed");
						_Task2 = true;
					}
					else
					{
					
						continoustempEdgeDrift = 0;
					}
				}
			}
		}
		else
		{
			TotalEdgedrift = TotalEdgedrift + TotalEdgetempdrift;
			TotalEdgetempdrift = 0;
		}
	}
	


	public void checkreachspeed(float currentspeed)
	{
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(ReachmaxspeedCheck)
			{
				// The comparison is strict: with reachmaxspeed 120, a speed of 120 doesn't count
				// and 121 does.
				if(currentspeed > reachmaxspeed)
				{
					Debug.Log ("Taskcompleted");
					_Task2 = true;
				}
			}
		}
	}
	
	
	
	public void SelectedLevelAssign()
	{
		// SelLevel must be a valid dmaker index, and every field below comes from that same
		// element.
		continousmaxEdgeDrift = dmaker[PlayerPrefs.GetInt("SelLevel")].continousmaxEdgeDrift;
		ContinousmaxDrift = dmaker[PlayerPrefs.GetInt("SelLevel")].ContinousmaxDrift;
		continoustempmaxDrift = dmaker[PlayerPrefs.GetInt("SelLevel")].continoustempmaxDrift;
		continoustempmaxEdgeDrift = dmaker[PlayerPrefs.GetInt("SelLevel")].continoustempmaxEdgeDrift;
		continousDriftcheck = dmaker[PlayerPrefs.GetInt("SelLevel")].continousDriftcheck;
		minfinishspeedcheck = dmaker[PlayerPrefs.GetInt("SelLevel")].minfinishspeedcheck;
		continousEdgeDriftcheck = dmaker[PlayerPrefs.GetInt("SelLevel")].continousEdgeDriftcheck;
		timer = dmaker[PlayerPrefs.GetInt("SelLevel")].timer;
		RealTimeSecondsCheck = dmaker[PlayerPrefs.GetInt("SelLevel")].RealTimeSecondsCheck;
		remainseconds = dmaker[PlayerPrefs.GetInt("SelLevel")].remainseconds;
		FineshSpeedCheck = dmaker[PlayerPrefs.GetInt("SelLevel")].FineshSpeedCheck;
		DriftSeconds = dmaker[PlayerPrefs.GetInt("SelLevel")].DriftSeconds;
		SpeedAtFinish = dmaker[PlayerPrefs.GetInt("SelLevel")].SpeedAtFinish;
		remaintime = dmaker[PlayerPrefs.GetInt("SelLevel")].remaintime;
		maxhitallowed = dmaker[PlayerPrefs.GetInt("SelLevel")].maxhitallowed;
		hitcount = dmaker[PlayerPrefs.GetInt("SelLevel")].hitcount;
		currentlap = dmaker[PlayerPrefs.GetInt("SelLevel")].currentlap;
		Totallap = dmaker[PlayerPrefs.GetInt("SelLevel")].Totallap;
		timermins = dmaker[PlayerPrefs.GetInt("SelLevel")].timermins;
		timersec = dmaker[PlayerPrefs.GetInt("SelLevel")].timersec;
		continousedgetimer = dmaker[PlayerPrefs.GetInt("SelLevel")].continousedgetimer;
		hitallowed = dmaker[PlayerPrefs.GetInt("SelLevel")].hitallowed;
		ReachmaxspeedCheck = dmaker[PlayerPrefs.GetInt("SelLevel")].ReachmaxspeedCheck;
		reachmaxspeed = dmaker[PlayerPrefs.GetInt("SelLevel")].reachmaxspeed;
		
		
		
		// The level's start time and laps are written onto RaceManger_ref's Timer_Script and
		// RaceManager.
		RaceManger_ref.GetComponent<Timer_Script>().Minutes = timermins;
		RaceManger_ref.GetComponent<Timer_Script>().Sec_ = timersec;
		
		RaceManger_ref.GetComponent<RaceManager>().TotalNoOfLaps = Totallap;
		RaceManger_ref.GetComponent<RaceManager>().CurrentLap = currentlap;

		Debug.Log ("Check_"+ PlayerPrefs.GetInt("SelLevel"));
	}
	
	
	public void RemainTimeCalculate()
	{

		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			// The bonus passes when Minutes is above 0 or Sec_ is at least remaintime. For
			// example, 0 minutes and 12 seconds against a remaintime of 10 passes.
			if(remainseconds){
				if(RaceManger_ref.GetComponent<Timer_Script>().Minutes > 0)
				{	
					Debug.Log("Task 2 Completed");
					_Task2 = true;
				}
				else
				{
					if(RaceManger_ref.GetComponent<Timer_Script>().Sec_  >=remaintime)
					{
						Debug.Log("Task 2 Completed");
						_Task2 = true;
					}
					else
					{
						Debug.Log("Task 2 Failed");
					}
				}
				
				
			}
		}
		else
		{
			// Outside drift mode the time is converted to seconds, so 2 minutes 15 seconds gives
			// 135. The bonus then needs a whole minute or at least 8 seconds.
			if(RaceManger_ref.GetComponent<Timer_Script>().Minutes > 0)
			{
				float sec  = RaceManger_ref.GetComponent<Timer_Script>().Minutes * 60 ;
				
				Totalremaintime = sec + RaceManger_ref.GetComponent<Timer_Script>().Sec_;
			}
			else
			{
				Totalremaintime = RaceManger_ref.GetComponent<Timer_Script>().Sec_;
			}
			
			
			
			
			if(RaceManger_ref.GetComponent<Timer_Script>().Minutes > 0)
			{
				
				Debug.Log("I got bonus");
				_Task2 = true;
				
			}
			else
			{
				if(RaceManger_ref.GetComponent<Timer_Script>().Sec_  >= 8)
				{
					Debug.Log("I got bonus");
					_Task2 = true;
				}
				else
				{
					Debug.Log("I didn't get bonus");
				}
			}
		}
	}
	
	
	public void vehicleSpeedAtFinish()
	{
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(SpeedAtFinish)
			{
				
				// Compares dumspeed from the Timer_Script on the object tagged RaceManager with
				// FineshSpeedCheck; an exact match passes.
				if(GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Timer_Script>().dumspeed >= FineshSpeedCheck)
				{
					Debug.Log ("Task Completed");
					_Task2 = true;
				}
				else
				{
					Debug.Log ("Task Failed");
				}
			}
		}
	}
	
	
	public void maxhitcountassign()
	{
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			if(maxhitallowed){
				// A hit counts only in drift mode with maxhitallowed on, and counting starts from
				// the level's hitcount value.
				hitcount ++;
			}
		}
	}
	public void maxhitcheck()
	{
		if(PlayerPrefs.GetInt("DriftCheck") == 1)
		{
			// Passing needs a count at or under the allowance: with hitallowed 3, three hits pass
			// and four fail. This check doesn't test maxhitallowed.
			if(hitcount <= hitallowed)
			{
				Debug.Log("Task completed");
				_Task2 = true;
			}
			else
			{
				Debug.Log ("Task Failed");
			}
		}

	}

	public void LevelCompleteScores()
	{
		// The non-drift totals are only written to the log; nothing is stored.
		Debug.Log ("Totaldrift" + Totaldrift);
		Debug.Log ("TotalEdgedrift" + TotalEdgedrift);
		Debug.Log ("Totalremaintime" + Totalremaintime);
	}


	public void All_UnlockPlayerprefs()
	{
		// Sets prefs for 23 cars, five each of the helmet, glove and jersey keys, ten neon, light
		// and wheel keys per car, and 16 Quick keys, then sets HighestLevel to 100.
		for(int i = 0; i < 23; i++)
		{
			PlayerPrefs.SetInt("Car"+i,1);
		}
		
		for(int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetInt("Helmet"+i,5);
			PlayerPrefs.SetInt("Glouse"+i,5);
			PlayerPrefs.SetInt("Jercy"+i,5);
		}
		
		for(int i = 0; i < 23; i++)
		{
			for(int j = 0 ; j < 10; j++)
			{
				PlayerPrefs.SetInt("Car"+i+"Neon"+j,5);
				PlayerPrefs.SetInt("Car"+i+"Light"+j,5);
				PlayerPrefs.SetInt("Car"+i+"Wheel"+j,5);
				
			}
			
		}
		
		for(int i = 0; i <16; i++)
		{
			PlayerPrefs.SetInt("Quick"+i,1);
		}
		
		PlayerPrefs.SetInt("HighestLevel",100);

	}
}
