/*
 * Holds inspector references to the skid-mark, smoke, drift-score, total-score and pedal UI
 * objects, and has no behaviour of its own.
 */
using UnityEngine;

public class Manger_Changes : MonoBehaviour {
    public GameObject Skidmarks_Gob;
    public GameObject Skidmarks_Sound_Gob;
    public GameObject Car_Smoke_Gob;
    public GameObject maindriftscore;
    public GameObject MainScoreAnimDrift;
    public GameObject MainScoreAnimDrift_multiplier;
    public GameObject DriftScoreMain_Anim_ui;
    public GameObject TotalScore;
    public GameObject Edge_Totalscore;
    public GameObject Accel_Ref_ui;
    public GameObject Brake_Ref_ui;
}
