/*
 * Runs the start countdown and the end-of-race payouts for the player car it is attached to. Start
 * chains one-second Invoke steps that show Ready, then Go, then enable VehicleStandardInput, with
 * a beep at each step. Level_Comp and LevelFailFun hide the HUD and stop the camera. After a
 * delay, they fill the score board from the VehicleStandardInput totals, the Timer_Script time and
 * the driftchecker task flags, and they add the silver and gold earned to PlayerPrefs. The
 * rewarded-video handlers either pay the silver again or resume play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BRIDAVEX
{
    public class Level_Manager : MonoBehaviour
    {
        public GameObject Canvas_;
        public GameObject levecmp;
        public GameObject camera_ref;
        public GameObject Ready_ui;
        public GameObject Go_ui;
        public GameObject  Level_Fail_ui;
        public GameObject LevelCmpltText;
        //////////////////////////////////////////////calculations
        
        public UILabel RaceFineshedscore;
        public UILabel driftscore;
        public UILabel timescore;
        public UILabel edgedriftscore;
        public UILabel cleanracescore;
        public UILabel missionprize;
        public UILabel bonusprize;
        public UILabel RaceFineshedscore1;
        public UILabel driftscore1;
        public UILabel timescore1;
        public UILabel edgedriftscore1;
        public UILabel cleanracescore1;
        
        public UILabel missionprize1;
        public UILabel bonusprize1;
        public UILabel totalscore_ui;
        public UILabel totalprizesilvercoins;
        public UILabel totalprizegoldcoins;
        public UILabel _Goldcoins;
        public UILabel _silvercoins;
        /// <summary>
        /// Holds the silver total from the last result screen. Stop_Count or Next_ reset and
        /// rebuild it, and Watchedvideo2xscore pays it out a second time.
        /// </summary>
        public float Coins_SilverCoins;
        public GameObject Timeup_ui;
        public AudioClip[] Fire_Sounds;
        public int finalscore;
        /// <summary>
        /// Chooses what watchedvideo does: true pays the silver again, and false lets Timer_Script
        /// continue the race.
        /// </summary>
        public bool Score_2x;
        private void Start()
        {
            
            // Readyyy runs at 1 s, Goo at 2 s and Closee at 3 s, so the car takes no input until
            // the countdown ends.
            Invoke("Readyyy", 1);
        }
        void Readyyy()
        {
        
            Ready_ui.SetActive(true);
            Invoke("Goo", 1f);
            GameObject.Find("Beep").GetComponent<AudioSource>().Play();
        }
        void Goo()
        {
            Ready_ui.SetActive(false);
            Go_ui.SetActive(true);
            Invoke("Closee", 1f);
            GameObject.Find("Beep").GetComponent<AudioSource>().Play();
        }
        void Closee()
        {
            Ready_ui.SetActive(false);
            Go_ui.SetActive(false);
            GetComponent<VehicleStandardInput>().enabled = true;
            GameObject.Find("Beep").GetComponent<AudioSource>().Play();
        }
        public void Level_Comp()
        {
            // Unlocks the next level only when the current level is the highest unlocked one and
            // DriftCheck is 1. Replaying an earlier level leaves HighestLevel unchanged.
            if (PlayerPrefs.GetInt("HighestLevel") == PlayerPrefs.GetInt("SelLevel") && PlayerPrefs.GetInt("DriftCheck") == 1)
            {
                PlayerPrefs.SetInt("HighestLevel", PlayerPrefs.GetInt("HighestLevel") + 1);
            }
            levecmp.GetComponent<Calculation_Effect>().enabled = true;
            // Wait runs 1.3 s later and queues Stop_Count 1.5 s after that, so the final numbers
            // appear about 2.8 s after the finish.
            Invoke("Wait",1.3f);


            camera_ref.GetComponent<VehicleCameraController>().enabled = false;

            Canvas_.SetActive(false);
        }
           /// <summary>
           /// Adds the silver already banked by Stop_Count or Next_ to TCoins once more, so a 1079
           /// payout grows to 2158.
           /// </summary>
           public void Watchedvideo2xscore()
        {
            PlayerPrefs.SetInt("TCoins", PlayerPrefs.GetInt("TCoins") + Mathf.FloorToInt(Coins_SilverCoins));
            _silvercoins.text = PlayerPrefs.GetInt("TCoins").ToString();
        }
        public void watchedvideo()
        {
            if (Score_2x == true)
            {

                Watchedvideo2xscore();

            }
            else
            {
                GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Timer_Script>().Continue_afterwatchvideo();
            }
            
        }
        void Wait()
        {
            levecmp.SetActive(true);
            LevelCmpltText.SetActive(true);

            // Freezes the car's physics while the counting effect runs.
            GetComponent<Rigidbody>().isKinematic = true;
            Invoke("Stop_Count", 1.5f);
        }
        void Stop_Count() 
        {
            // Stops the counting effect and its Count sound before the final figures are written.
            levecmp.GetComponent<Calculation_Effect>().enabled = false;
            GameObject.FindGameObjectWithTag("Count").GetComponent<AudioSource>().enabled = false;

            RaceFineshedscore.text = 2000.ToString();
            RaceFineshedscore1.text = "$200";
            finalscore = 2000;
            Coins_SilverCoins = 200;
            driftscore.text = GetComponent<VehicleStandardInput>()._totaldriftscore.ToString();
            // Each category pays a tenth of its points as silver, with the remainder dropped, so
            // 1234 drift points give 123.
            var driftCoins = (float)Mathf.FloorToInt( GetComponent<VehicleStandardInput>()._totaldriftscore / 10);
             driftscore1.text = "$"+driftCoins.ToString();
            Coins_SilverCoins += driftCoins;

            finalscore += GetComponent<VehicleStandardInput>()._totaldriftscore;
            // Each unit of Timer_Script.Sec_ is worth 200 points, so a Sec_ of 12.5 gives 2500
            // points and 250 silver.
            int _score = Mathf.FloorToInt(GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Timer_Script>().Sec_ * 200f);
            finalscore += _score;
            var timeCoins = Mathf.FloorToInt(_score /10);
            timescore.text = _score.ToString() ;
            timescore1.text = "$" + timeCoins.ToString();
            Coins_SilverCoins += timeCoins;

            edgedriftscore.text = GetComponent<VehicleStandardInput>()._totaledgedriftscore.ToString();
         
            finalscore += GetComponent<VehicleStandardInput>()._totaledgedriftscore;
            var edgeDriftCoins = Mathf.FloorToInt(GetComponent<VehicleStandardInput>()._totaledgedriftscore / 10);
            edgedriftscore1.text = "$" + edgeDriftCoins.ToString();
            Coins_SilverCoins += edgeDriftCoins;

           
            bonusprize.text = " ";
            missionprize.text = " ";
            totalscore_ui.text = finalscore.ToString();
            _Goldcoins.text = "2";
            PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold") + 2);
            // Example: drift 1234, Sec_ 12.5, edge drift 560 and both tasks give finalscore
            // 2000+1234+2500+560 = 6294 and silver 200+123+250+56+200+250 = 1079.
            if (driftchecker.dc._Task1)
            {
                
                missionprize1.text = "$200";
                Coins_SilverCoins += 200;
            }
            else
            {
           
                missionprize1.text = "$0";
            }
            if (driftchecker.dc._Task2)
            {
                bonusprize1.text = "$250";
                Coins_SilverCoins += 250;
                print("BonusCame");
            }
            else
            {
                bonusprize1.text = "$0";
                print("BonusNotCame");
            }
            _silvercoins.text = Mathf.FloorToInt(Coins_SilverCoins).ToString();
            // TCoins gets the floored total, and Coins_SilverCoins keeps it for a possible video
            // payout.
            PlayerPrefs.SetInt("TCoins", PlayerPrefs.GetInt("TCoins") + Mathf.FloorToInt(Coins_SilverCoins));
        }
        public void LevelFailFun()
        {
            camera_ref.GetComponent<VehicleCameraController>().enabled = false;

            Canvas_.SetActive(false);
            GameObject.FindGameObjectWithTag("RaceManager").GetComponent<RaceManager>().LevelFailText.SetActive(true);
            // Next_ builds the fail screen 1.5 s later.
            Invoke("Next_", 1.5f);
        }
        public void Next_() 
        {
            levecmp.SetActive(true);
            Timeup_ui.SetActive(false);
            Level_Fail_ui.SetActive(true);
            // Stops the car and its input and freezes its physics. canplay_Aftervideo undoes all
            // three.
            GetComponent<VehicleController>().enabled = false;
            GetComponent<VehicleStandardInput>().enabled = false;
            GetComponent<Rigidbody>().isKinematic = true;

       
            // A failed race earns no finish bonus and no time score. Drift, edge drift and task
            // rewards are still counted and paid into TCoins.
            RaceFineshedscore.text = "0";
            RaceFineshedscore1.text = "$0";
     finalscore = 0;
          Coins_SilverCoins = 0;
          driftscore.text = GetComponent<VehicleStandardInput>()._totaldriftscore.ToString();
            var driftCoins = (float)Mathf.FloorToInt(GetComponent<VehicleStandardInput>()._totaldriftscore / 10);
            driftscore1.text = "$" + driftCoins.ToString();
            Coins_SilverCoins += driftCoins;

            finalscore += GetComponent<VehicleStandardInput>()._totaldriftscore;
            int _score = 0;
            finalscore += _score;
            var timeCoins = 0;
            timescore.text = _score.ToString();
            timescore1.text = "$" + timeCoins.ToString();
            Coins_SilverCoins += timeCoins;

            edgedriftscore.text = GetComponent<VehicleStandardInput>()._totaledgedriftscore.ToString();

            finalscore += GetComponent<VehicleStandardInput>()._totaledgedriftscore;
            var edgeDriftCoins = Mathf.FloorToInt(GetComponent<VehicleStandardInput>()._totaledgedriftscore / 10);
            edgedriftscore1.text = "$" + edgeDriftCoins.ToString();
            Coins_SilverCoins += edgeDriftCoins;

            
            if (driftchecker.dc._Task1)
            {

                missionprize1.text = "$200";
                Coins_SilverCoins += 200;
            }
            else
            {

                missionprize1.text = "$0";
            }
            if (driftchecker.dc._Task2)
            {
                bonusprize1.text = "$250";
                Coins_SilverCoins += 250;
            }
            else
            {
                bonusprize1.text = "$0";
            }


            bonusprize.text = " ";
            missionprize.text = " ";
            totalscore_ui.text = finalscore.ToString();
            _Goldcoins.text = "0";
            // Writes gold back unchanged, so a failed race earns none.
            PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold"));
            _silvercoins.text = Mathf.FloorToInt(Coins_SilverCoins).ToString();
            PlayerPrefs.SetInt("TCoins", PlayerPrefs.GetInt("TCoins") + Mathf.FloorToInt(Coins_SilverCoins));
        }



        public void Loadlevel_()
        {
            SceneManager.LoadScene("MainMenu");
        }
        public void canplay_Aftervideo()
        {
            // Reverses the freeze from Next_ and hides the time-up panel so driving can resume.
            GetComponent<VehicleController>().enabled = true;
            GetComponent<VehicleStandardInput>().enabled = true;
            GetComponent<Rigidbody>().isKinematic = false;

            Timeup_ui.SetActive(false);
        }
        




    }
}
