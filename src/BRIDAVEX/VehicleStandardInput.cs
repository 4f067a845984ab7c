/*
 * Turns on-screen button presses into vehicle inputs each physics step and scores drifts while the
 * car is driven. The button handlers (AccelDown/AccelUp/release, SteerDown/SteerUp/releaseSteer,
 * Hand_Break_On/Off) only set flags. FixedUpdate ramps AccelRat and SteerRat from those flags,
 * reads ramped values back through myscript.myscript_ref, and uses them for the driver's steer
 * pose, the neck turn and the VehicleController's inputs. While throttle is applied and
 * EdgeOnCarManager.rightway is true, hard steering builds a drift score with a multiplier that
 * grows on each side change. Letting go banks the score through driftchecker.dc, while a collision
 * discards it. OnEnable must run first, because it caches the Manger_Changes UI objects that every
 * later step writes to.
 */
using UnityEngine;

namespace BRIDAVEX
{
    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;

        /// <summary>
        /// When true, low speed turns brake input into reverse throttle automatically. When false,
        /// reverse happens only while a Control key is held.
        /// </summary>
        public bool continuousForwardAndReverse = true;

        public string steerAxis = "Horizontal";
        public string throttleAndBrakeAxis = "Vertical";
        /// <summary>
        /// Read through Input.GetAxis and clamped to 0..1, only when throttleAndBrakeInput is
        /// SeparateAxes; the brake axis is read the same way.
        /// </summary>
        public string throttleAxis = "Fire2";
        public string brakeAxis = "Fire3";
        public string handbrakeAxis = "Jump";
        /// <summary>
        /// Update only latches this key into m_doReset, and FixedUpdate performs the reset inside
        /// the physics step.
        /// </summary>
        public KeyCode resetVehicleKey = KeyCode.Return;

        /// <summary>
        /// Seconds steering has sat at exactly zero under throttle; each scoring step sets it back
        /// to 0, and at 0.7 the drift ends.
        /// </summary>
        private float wait_time;
        public ThrottleAndBrakeInput throttleAndBrakeInput;
        public GameObject Skidmarks_Gob;
        public GameObject TireskidSound;
        public GameObject Car_Smpke;
        /// <summary>
        /// Current neck yaw in degrees, eased each physics step toward steerInput times 30.
        /// </summary>
        private float smoothlook;

        /// <summary>
        /// Drift multiplier: it starts at 1 and grows by 0.1 each time the scored steer side
        /// changes. For example, left, right, left gives 1.3. Banking or losing a drift sets it
        /// back to 1.
        /// </summary>
        private float multi = 1f;
        /// <summary>
        /// Raw drift points: 5 are added for every physics step spent steering past half lock.
        /// </summary>
        private float maindriftScore_;

        /// <summary>
        /// Rounded copy of the raw score that is multiplied by multi when the drift ends. For
        /// example, 40 scoring steps give 200, and with multi 1.2 that becomes 240.
        /// </summary>
        private float Dummy_Store;
        private UnityEngine.UI.Text DriftScoreMain;
        private UnityEngine.UI.Text DriftScoreMain_Multi;
        private UnityEngine.UI.Text DriftScoreMain_Loss;



        private bool m_doReset;

        public enum ThrottleAndBrakeInput
        {
            SingleAxis,
            SeparateAxes
        }

        /// <summary>
        /// Running totals of banked drift and edge-drift points, copied into the two UI texts at
        /// the start of every FixedUpdate.
        /// </summary>
        public int _totaldriftscore;
        public int _totaledgedriftscore;
        /// <summary>
        /// Throttle ramp, moved by 0.1 per physics step toward the held direction and by 0.25 back
        /// to 0 when neither accel flag is set. Readers clamp it to -1..1.
        /// </summary>
        public float AccelRat;
        /// <summary>
        /// Steering ramp, moved by 0.08 per step while a steer flag is held and by 0.2 back to 0 on
        /// release.
        /// </summary>
        public float SteerRat;
        /// <summary>
        /// AnimAccel rises with SteerDown and AnimBrake rises with SteerUp. Each one falls with the
        /// release ramp and is set to 0 when SteerRat settles at 0.
        /// </summary>
        public float AnimAccel;
        public float AnimBrake;

        public UnityEngine.UI.Text totaldriftscore;
        public UnityEngine.UI.Text totaledgedriftscore;

        /// <summary>
        /// Set on any collision. While it is true, no drift scores or banks, and
        /// Stop_MainDrift_Score clears it after 2 seconds of physics time.
        /// </summary>
        public bool Car_Hitted;

        /// <summary>
        /// Caches UI texts and objects from the Manger_Changes component on this object and finds
        /// the object tagged Skid. Missing either component, or having no tagged object, throws
        /// here, and FixedUpdate then works on unset references.
        /// </summary>
        private void OnEnable()
        {
            // Every enable starts with the handbrake released.
            HandBrake_Down = 0f;
            if (target == null)
                target = GetComponent<VehicleController>();

            Skidmarks_Gob = GameObject.FindGameObjectWithTag("Skid").gameObject;
            DriftScoreMain = GetComponent<Manger_Changes>().maindriftscore.GetComponent<UnityEngine.UI.Text>();
            DriftScoreMain_Multi = GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.GetComponent<UnityEngine.UI.Text>();
            DriftScoreMain_Loss = GetComponent<Manger_Changes>().DriftScoreMain_Anim_ui.GetComponent<UnityEngine.UI.Text>();
            Car_Smpke = GetComponent<Manger_Changes>().Car_Smoke_Gob.gameObject;
            // The drift score and multiplier panels stay hidden until a drift scores its first
            // points.
            DriftScoreMain.text = " ";
            GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(false);
            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(false);

            totaldriftscore = GetComponent<Manger_Changes>().TotalScore.GetComponent<UnityEngine.UI.Text>();
            totaledgedriftscore = GetComponent<Manger_Changes>().Edge_Totalscore.GetComponent<UnityEngine.UI.Text>();

            accel = GetComponent<Manger_Changes>().Accel_Ref_ui;
            brake = GetComponent<Manger_Changes>().Brake_Ref_ui;
        }

        // Update is only used for vehicle reset
        private void Update()
        {
            if (target == null)
                return;

            // GetKeyDown is true only during the frame of the press, so the press is latched into
            // a flag for the next FixedUpdate, which may not run in that frame.
            if (UnityEngine.Input.GetKeyDown(resetVehicleKey))
                m_doReset = true;
        }

        /// <summary>
        /// Each pair of flags encodes three states: down, up, or both false for released. Released
        /// drives the matching ramp back toward 0.
        /// </summary>
        private bool Down_Accel;
        private bool Up_Accel;
        private bool Down_Steer;
        private bool Up_Steer;

        private Animator DriveAnim;

        /// <summary>
        /// FixedUpdate reads HandBrake_Down through myscript.myscript_ref and clamps it to 0..1.
        /// </summary>
        public void Hand_Break_On()
        {
            HandBrake_Down = 1f;
        }


        public void Hand_Break_Off()
        {
            HandBrake_Down = 0f;
        }

        private float HandBrake_Down;

        public void AccelDown()
        {
            Down_Accel = true;
            Up_Accel = false;
        }

        public void AccelUp()
        {
            Down_Accel = false;
            Up_Accel = true;
        }

        /// <summary>
        /// Clearing both flags lets the throttle ramp decay to 0 instead of holding its value.
        /// </summary>
        public void release()
        {
            Down_Accel = false;
            Up_Accel = false;
        }

        public void SteerDown()
        {
            Down_Steer = true;
            Up_Steer = false;
        }

        public void SteerUp()
        {
            Down_Steer = false;
            Up_Steer = true;
        }

        public void releaseSteer()
        {
            Down_Steer = false;
            Up_Steer = false;
        }

        /// <summary>
        /// Taken from Manger_Changes in OnEnable. Inside FixedUpdate, a local float named brake
        /// hides this field.
        /// </summary>
        public GameObject accel;
        public GameObject brake;

        public float makestop;
        /// <summary>
        /// Called each FixedUpdate while Car_Hitted is set. It adds Time.deltaTime until makestop
        /// reaches 2, then clears the flag. OnCollisionEnter sets makestop back to 0, so every new
        /// hit restarts the full 2-second lockout.
        /// </summary>
        public void Stop_MainDrift_Score()
        {
            if (makestop < 2f)
            {
                makestop += Time.deltaTime;
            }
            else
            {
                Car_Hitted = false;
            }
        }

        /// <summary>
        /// added marks a drift that has scored points and is not yet banked or lost, so each drift
        /// is settled once. left and right remember the last scored side, so the multiplier grows
        /// only when the side changes.
        /// </summary>
        private bool added;
        private bool left;
        private bool right;

        /// <summary>
        /// Throws away the drift in progress. It shows the lost value (times multi) in the loss
        /// text, cancels the temporary drift in driftchecker, and resets the score, multiplier and
        /// panels. It then does the same for whichever EdgeOnCarManager edge flag is set, zeroing
        /// all four edge score fields. left and right are kept, so a new drift on the last side
        /// starts without the 0.1 multiplier bump.
        /// </summary>
        public void Display_FailedScore()
        {
            this.GetComponent<LineRenderer>().enabled = false;
            if (added == true)
            {
                added = false;

                // For example, 200 stored points at multi 1.3 show as 260 lost.
                Dummy_Store *= multi;
                DriftScoreMain_Loss.text = Mathf.RoundToInt(Dummy_Store).ToString();
                GetComponent<Manger_Changes>().DriftScoreMain_Anim_ui.SetActive(true);
                Dummy_Store = 0f;
                driftchecker.dc.CancelTempDrift();
                maindriftScore_ = 0f;
                multi = 1f;
                DriftScoreMain.text = " ";
                GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(false);
                GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(false);

            }

            if (GetComponent<EdgeOnCarManager>().LeftRight_Edge)
            {
                print("In leftedge");
                GetComponent<EdgeOnCarManager>().Dummy_Left_edge_ui_Loss.GetComponent<UnityEngine.UI.Text>().text = (Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Ldummy_valscore)).ToString();
                GetComponent<EdgeOnCarManager>().Dummy_Left_edge_ui_Loss.SetActive(true);
                GetComponent<EdgeOnCarManager>().LeftRight_Edge = false;
                driftchecker.dc.CancelTempEdgeDrift();
                GetComponent<EdgeOnCarManager>().Dummy_Left_edge_ui.SetActive(false);
                GetComponent<EdgeOnCarManager>().leftdriftscore = 0f;
                GetComponent<EdgeOnCarManager>().Ldummy_valscore = 0f;
                GetComponent<EdgeOnCarManager>().rightdriftscore = 0f;
                GetComponent<EdgeOnCarManager>().Rdummy_valscore = 0f;
                this.GetComponent<LineRenderer>().enabled = false;
            }

            if (GetComponent<EdgeOnCarManager>().Rightleft_edge)
            {
                print("In Rightedge");
                GetComponent<EdgeOnCarManager>().Dummy_Right_edge_ui_Loss.GetComponent<UnityEngine.UI.Text>().text = (Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Rdummy_valscore)).ToString();
                GetComponent<EdgeOnCarManager>().Dummy_Right_edge_ui_Loss.SetActive(true);
                GetComponent<EdgeOnCarManager>().Rightleft_edge = false;
                driftchecker.dc.CancelTempEdgeDrift();
                GetComponent<EdgeOnCarManager>().Dummy_Right_edge_ui.SetActive(false);
                GetComponent<EdgeOnCarManager>().rightdriftscore = 0f;
                GetComponent<EdgeOnCarManager>().Rdummy_valscore = 0f;

                GetComponent<EdgeOnCarManager>().leftdriftscore = 0f;
                GetComponent<EdgeOnCarManager>().Ldummy_valscore = 0f;
                this.GetComponent<LineRenderer>().enabled = false;
            }
        }

        /// <summary>
        /// A crash costs the drift in progress and counts as a hit for the max-hits mission.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            Car_Hitted = true;
            // Setting the timer back to 0 makes the lockout last 2 seconds from the latest hit.
            makestop = 0f;
            Display_FailedScore();
            driftchecker.dc.maxhitcountassign();
        }

        // FixedUpdate is used for all vehicle control to ensure consistent handling
        private void FixedUpdate()
        {
            // The totals are pushed to the UI before any scoring in this step, so a drift banked
            // below appears one physics step later.
            totaldriftscore.text = _totaldriftscore.ToString();
            totaledgedriftscore.text = _totaledgedriftscore.ToString();
            if (Car_Hitted) Stop_MainDrift_Score();

            // For example, holding accel for 5 steps gives 0.5, and releasing then gives 0.25 and
            // then 0.
            if (Down_Accel && !Up_Accel && AccelRat <= 1f)
            {
                AccelRat += 0.1f;
            }
            if (!Down_Accel && Up_Accel && AccelRat > -1f)
            {
                AccelRat -= 0.1f;
            }
            if (!Down_Accel && !Up_Accel)
            {
                // At exactly 0 the else branch adds 0.25 and clamps straight back, so rest stays
                // at 0.
                if (AccelRat > 0f)
                {
                    AccelRat -= 0.25f;
                    if (AccelRat < 0f)
                    {
                        AccelRat = 0f;
                    }
                }
                else
                {
                    AccelRat += 0.25f;
                    if (AccelRat > 0f)
                    {
                        AccelRat = 0f;
                    }
                }
            }




            // Further down, FixedUpdate reads values named AccelRat and SteerRat through
            // myscript.myscript_ref, using AccelRat as steering and SteerRat as throttle or brake
            // in SingleAxis mode.
            if (Down_Steer && !Up_Steer && SteerRat <= 1f)
            {
                SteerRat += 0.08f;
                AnimAccel += 0.08f;
            }
            if (!Down_Steer && Up_Steer && SteerRat > -1f)
            {
                SteerRat -= 0.08f;
                AnimBrake += 0.08f;
            }
            if (!Down_Steer && !Up_Steer)
            {
                if (SteerRat > 0f)
                {
                    SteerRat -= 0.2f;
                    AnimAccel -= 0.2f;
                    if (SteerRat < 0f)
                    {
                        SteerRat = 0f;
                        AnimAccel = 0f;
                    }
                }
                else
                {
                    SteerRat += 0.2f;
                    AnimBrake -= 0.2f;
                    if (SteerRat > 0f)
                    {
                        SteerRat = 0f;
                        AnimBrake = 0f;
                    }
                }
            }




            // The ramps and the UI totals above still update when no vehicle is assigned.
            if (target == null)
                return;

            // Both values come from the component held by myscript.myscript_ref and are clamped to
            // -1..1.
            float steerInput = Mathf.Clamp(myscript.myscript_ref.AccelRat, -1, 1);
            float turn = Mathf.Clamp(myscript.myscript_ref.driveranim, -1, 1);

            // steer Animation of Driver
            DriveAnim = GetComponent<DriverController>().Driver_Main.GetComponent<Animator>();
            // Plays the Steer state at a fixed normalized time, so the pose is set by turn rather
            // than animated. A turn of -1 gives 0.7, 0 gives 0.35, and 1 gives 0.
            DriveAnim.Play("Steer", 0, (-turn * 0.35f) + 0.35f);
            float TargetAngle = steerInput * 30f;
            // In FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step the neck closes
            // 10% of the remaining gap each step.
            smoothlook = Mathf.Lerp(smoothlook, TargetAngle, Time.deltaTime / 0.2f);
            GetComponent<DriverController>().Neck_Bone.transform.localRotation = Quaternion.Euler(0f, smoothlook, 0f);

            float handbrakeInput = Mathf.Clamp01(myscript.myscript_ref.HandBrake_Down);

            float throttleInput = 0f;
            float brakeInput = 0f;

            if (throttleAndBrakeInput == ThrottleAndBrakeInput.SeparateAxes)
            {
                throttleInput = Mathf.Clamp01(UnityEngine.Input.GetAxis(throttleAxis));
                brakeInput = Mathf.Clamp01(UnityEngine.Input.GetAxis(brakeAxis));
            }
            else
            {
                // A positive SteerRat becomes throttle and a negative one becomes brake. For
                // example, -0.4 gives throttle 0 and brake 0.4.
                throttleInput = Mathf.Clamp01(myscript.myscript_ref.SteerRat);
                brakeInput = Mathf.Clamp01(-myscript.myscript_ref.SteerRat);
            }

            float throttle = 0f;
            float brake = 0f;

            if (continuousForwardAndReverse)
            {
                float deadZone = 0.1f;
                float brakingSpeedDeadZone = 0.1f;

                // Above 0.1 forward speed, the inputs pass through unchanged.
                if (target.speed > deadZone)
                {
                    throttle = throttleInput;
                    brake = brakeInput;
                }
                else
                {
                    // At or below 0.1 forward speed, brake input above 0.1 becomes reverse
                    // throttle. For example, speed 0 with brake 0.5 gives throttle -0.5.
                    if (brakeInput > brakingSpeedDeadZone)
                    {
                        throttle = -brakeInput;
                        brake = 0f;
                    }
                    else
                    {
                        if (throttleInput > brakingSpeedDeadZone)
                        {
                            // When reversing faster than 0.1, throttle input brakes the car first.
                            // Inputs of 0.1 or less at low speed leave both outputs at 0.
                            if (target.speed < -deadZone)
                            {
                                throttle = 0f;
                                brake = throttleInput;
                            }
                            else
                            {
                                throttle = throttleInput;
                                brake = 0f;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without continuous mode, holding either Control key makes brake input drive in
                // reverse.
                if (UnityEngine.Input.GetKey(KeyCode.LeftControl) || UnityEngine.Input.GetKey(KeyCode.RightControl))
                {
                    throttle = -brakeInput;
                    brake = 0f;
                }
                else
                {
                    throttle = throttleInput;
                    brake = brakeInput;
                }
            }

            // Drift scoring needs non-zero throttle input and EdgeOnCarManager.rightway. Steer
            // values that are nonzero but inside ±0.5 neither score nor advance wait_time.
            if (throttleInput != 0)
            {
                if ((GetComponent<EdgeOnCarManager>().rightway == true))
                {

                    if (steerInput >= 0.5f && steerInput <= 1f && Car_Hitted == false)
                    {

                        maindriftScore_ += 5;

                        Dummy_Store = Mathf.Round(maindriftScore_);
                        // The first scoring step already gives 5, so the panels appear at once.
                        // driftchecker receives the multiplied running value.
                        if (Dummy_Store > 1f)
                        {
                            DriftScoreMain.text = Dummy_Store.ToString();
                            driftchecker.dc.filltempdrift(Dummy_Store * multi);

                            GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(true);
                            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(true);
                        }
                        added = true;
                        Skidmarks_Gob.GetComponent<TireMarksRenderer>().enabled = true;
                        Car_Smpke.GetComponent<TireParticleEmitter>().enabled = true;

                        wait_time = 0f;

                        // The first drift after a reset bumps the multiplier to 1.1 from either
                        // side, because both side flags start false.
                        if (left == false)
                        {
                            right = false;
                            left = true;
                            multi += 0.1f;
                            DriftScoreMain_Multi.text = "x " + multi;
                            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.GetComponent<Animator>().Play("UI");
                        }
                    }

                    else if (steerInput <= -0.5f && steerInput >= -1f && Car_Hitted == false)
                    {

                        maindriftScore_ += 5;


                        Dummy_Store = Mathf.Round(maindriftScore_);
                        if (Dummy_Store > 1f)
                        {
                            DriftScoreMain.text = Dummy_Store.ToString();
                            driftchecker.dc.filltempdrift(Dummy_Store * multi);

                            GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(true);
                            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(true);
                        }
                        added = true;

                        Skidmarks_Gob.GetComponent<TireMarksRenderer>().enabled = true;
                        Car_Smpke.GetComponent<TireParticleEmitter>().enabled = true;
                        wait_time = 0f;

                        if (right == false)
                        {
                            right = true;
                            multi += 0.1f;
                            DriftScoreMain_Multi.text = "x " + multi;
                            left = false;
                            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.GetComponent<Animator>().Play("UI");
                        }
                    }
                    else if (steerInput == 0 && Car_Hitted == false)
                    {
                        // Steering must stay at exactly 0 for 0.7 seconds before the drift ends
                        // and the skid and smoke components are switched off.
                        if (wait_time < 0.7f)
                        {
                            wait_time += Time.deltaTime;
                        }
                        else
                        {
                            Skidmarks_Gob.GetComponent<TireMarksRenderer>().enabled = false;
                            Car_Smpke.GetComponent<TireParticleEmitter>().enabled = false;

                            if (added == true)
                            {
                                // The final value is the rounded raw score times multi. It is
                                // shown, reported to driftchecker as a success, and added to
                                // _totaldriftscore.
                                Dummy_Store *= multi;
                                Debug.Log("at success" + Dummy_Store);
                                GetComponent<Manger_Changes>().MainScoreAnimDrift.GetComponent<UnityEngine.UI.Text>().text = Mathf.RoundToInt(Dummy_Store).ToString();
                                GetComponent<Manger_Changes>().MainScoreAnimDrift.SetActive(true);

                                driftchecker.dc.SuccessTempDrift();
                                _totaldriftscore += Mathf.RoundToInt(Dummy_Store);
                                maindriftScore_ = 0f;
                                multi = 1f;
                                added = false;
                            }
                      

                            // The panels are hidden and the multiplier text is reset even when no
                            // drift was pending.
                            DriftScoreMain.text = " ";
                            GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(false);
                            GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(false);
                            DriftScoreMain_Multi.text = "x " + 1;
                        }
                    }
                }
            }
            // With no throttle and no steering, a pending drift banks at once, without the 0.7
            // second wait and whatever rightway is. This branch leaves skid marks and smoke
            // enabled.
            if (throttleInput == 0 && steerInput ==0 && Car_Hitted == false)
            {
                if (added == true && Car_Hitted==false)
                {
                    Dummy_Store *= multi;
                    GetComponent<Manger_Changes>().MainScoreAnimDrift.GetComponent<UnityEngine.UI.Text>().text = Mathf.RoundToInt(Dummy_Store).ToString();
                    Debug.Log("at success" + Mathf.RoundToInt(Dummy_Store));
                    GetComponent<Manger_Changes>().MainScoreAnimDrift.SetActive(true);
                    driftchecker.dc.SuccessTempDrift();
                    _totaldriftscore += Mathf.RoundToInt(Dummy_Store);

                    maindriftScore_ = 0f;
                    multi = 1f;
                    added = false;
                    DriftScoreMain.text = " ";
                    GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(false);
                    GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(false);
                 
                    DriftScoreMain_Multi.text = "x " + 1;
                }




                // Each edge flag from EdgeOnCarManager banks its own side's rounded stored value
                // into _totaledgedriftscore. It then reports a success to driftchecker and zeroes
                // both sides' edge scores.
                if (GetComponent<EdgeOnCarManager>().LeftRight_Edge && Car_Hitted==false)
                {
                    GetComponent<EdgeOnCarManager>().LeftRight_Edge = false;

                    _totaledgedriftscore += Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Ldummy_valscore);

                    GetComponent<EdgeOnCarManager>().Left_edge_ui.SetActive(false);
                    GetComponent<EdgeOnCarManager>().Dummy_Left_edge_ui.GetComponent<UnityEngine.UI.Text>().text =   (Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Ldummy_valscore)).ToString();
                    GetComponent<EdgeOnCarManager>().Dummy_Left_edge_ui.SetActive(true);
                    driftchecker.dc.SuccessTempEdgeDrift();
                    GetComponent<EdgeOnCarManager>().leftdriftscore = 0f;
                    GetComponent<EdgeOnCarManager>().Ldummy_valscore = 0f;
                    GetComponent<EdgeOnCarManager>().rightdriftscore = 0f;
                    GetComponent<EdgeOnCarManager>().Rdummy_valscore = 0f;


                }
                if (GetComponent<EdgeOnCarManager>().Rightleft_edge && Car_Hitted == false)
                {
                    GetComponent<EdgeOnCarManager>().Rightleft_edge = false;

                    _totaledgedriftscore += Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Rdummy_valscore);

                    GetComponent<EdgeOnCarManager>().Right_edge_ui.SetActive(false);
                    GetComponent<EdgeOnCarManager>().Dummy_Right_edge_ui.GetComponent<UnityEngine.UI.Text>().text =    (Mathf.RoundToInt(GetComponent<EdgeOnCarManager>().Rdummy_valscore)).ToString();
                    GetComponent<EdgeOnCarManager>().Dummy_Right_edge_ui.SetActive(true);
                    driftchecker.dc.SuccessTempEdgeDrift();
                    GetComponent<EdgeOnCarManager>().rightdriftscore = 0f;
                    GetComponent<EdgeOnCarManager>().Rdummy_valscore = 0f;

                    GetComponent<EdgeOnCarManager>().leftdriftscore = 0f;
                    GetComponent<EdgeOnCarManager>().Ldummy_valscore = 0f;
                }

            }

            // The inputs reach the vehicle every step, even during a hit lockout, so collisions
            // block only the scoring.
            target.steerInput = steerInput;
            target.throttleInput = throttle;
            target.brakeInput = brake;
            target.handbrakeInput = handbrakeInput;

            if (m_doReset)
            {
                // The reset runs after the new inputs are assigned, and the flag is cleared so
                // each key press resets once.
                target.ResetVehicle();
                m_doReset = false;
            }
        }
    }
}
