/*
 * Handles a lap checkpoint trigger on the track. A car whose root is tagged CAR can enter it only
 * while Timer_Script.TimerOn is false. When RaceManager.rm.lapcheck() is true, the car finishes
 * the race. Otherwise the trigger enables NextNode, counts a lap and hides itself. OnEnable shows
 * FinishRace only when lapcheck() is true.
 */
using UnityEngine;

namespace BRIDAVEX
{
    public class Level_Cmpt : MonoBehaviour
    {
        
        public GameObject NextNode;
        public GameObject FinishRace;
        public GameObject Racecmpui;
        bool Once;
        public void OnEnable()
        {
          if(RaceManager.rm.lapcheck() == true)
            {
                FinishRace.SetActive(true);
            }
            else
            {
                FinishRace.SetActive(false);
                
            }
        }
        private void OnTriggerEnter(Collider other)
        {
    
            if (other.transform.root.tag == "CAR" && !Once  && !GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Timer_Script>().TimerOn)
            {

                if (RaceManager.rm.lapcheck() == true)
                {
                    // Once blocks a second finish from this trigger. The lap branch leaves it
                    // unset and disables the object instead.
                    Once = true;
                    print("Lev cmp");
                    Racecmpui.SetActive(true);
                    // Level_Manager starts its delayed score board before the timer stops and
                    // driftchecker computes its figures.
                    other.transform.root.transform.GetComponent<Level_Manager>().Level_Comp();
                    GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Timer_Script>().enabled = false;
                    FinishRace.transform.GetComponent<Animator>().enabled = true;
                    transform.GetComponent<AudioSource>().Play();
                    driftchecker.dc.RemainTimeCalculate();
                    driftchecker.dc.vehicleSpeedAtFinish();
                    driftchecker.dc.maxhitcheck();
                    driftchecker.dc.LevelCompleteScores();
                    GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    RPMMeterScript.rmp.meterdisable();
                  
                }
                else
                {
                    NextNode.SetActive(true);
                    // The lap count stops at TotalNoOfLaps, so lap 3 of 3 stays at 3.
                    if (RaceManager.rm.CurrentLap < RaceManager.rm.TotalNoOfLaps)
                    {
                        RaceManager.rm.CurrentLap += 1;
                    }
                    gameObject.SetActive(false);
                }
                
            }
        }
       


    }


}
