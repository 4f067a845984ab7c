/*
 * Turns on-screen pedal, steering and hand-brake buttons into smoothed values on each physics
 * step. The button handlers only set flag pairs, and FixedUpdate ramps AccelRat, driveranim and
 * SteerRat toward ±1 while a direction is held and back to 0 once both flags clear. AnimAccel,
 * AnimBrake and HandBreakRatio then set the pose of three Animator clips. Awake stores this
 * instance in myscript_ref, so the last instance to awaken is the one other code reaches.
 */
using UnityEngine;
public class myscript : MonoBehaviour {

    bool Down_Accel;
    bool Up_Accel;
    bool Down_Steer;
    bool Up_Steer;

    public float HandBrake_Down;
    public float AccelRat;
    public float SteerRat;
    public float AnimAccel;
    public float AnimBrake;
    public float HandBreakRatio;
    public float driveranim;
    public static myscript myscript_ref;


    public GameObject Gob_Accel;
    public GameObject Gob_Brake;
    public GameObject Gob_Hand;
    

    private void Awake()
    {
        myscript_ref = this;
    }

    void FixedUpdate () {

        // Accelling Controls
        if (Down_Accel == true && Up_Accel != true)
        {
            // The bound is checked before the step, so the value can end one step past 1. For
            // example, 0.9 passes the check and becomes 1.1.
            if (AccelRat <= 1f)
            {
                AccelRat += 0.2f;
            }

            if (driveranim <= 1f)
            {
                driveranim += 0.075f;
            }
        }

        if (Down_Accel != true && Up_Accel == true)
        {
            if (AccelRat >= -1f)
            {
                AccelRat -= 0.2f;
            }

            if (driveranim > -1f)
            {
                driveranim -= 0.075f;
            }
        }

        // With neither flag set, each value steps back toward 0 and is clamped there. For example,
        // AccelRat goes 0.5, 0.3, 0.1, 0, and at exactly 0 the else branch adds 0.2 and clamps
        // straight back to 0.
        if (Down_Accel != true && Up_Accel != true)
        {
            //Idle Throttle value fixed 1st condition
            if (AccelRat > 0)
            {
                AccelRat -= 0.2f;
                if (AccelRat < 0)
                {
                    AccelRat = 0;
                }
            }
            else
            {
                AccelRat += 0.2f;
                if (AccelRat > 0)
                {
                    AccelRat = 0;
                }
            }

            if (driveranim > 0)
            {
                driveranim -= 0.075f;
                if (driveranim < 0)
                {
                    driveranim = 0;
                }
            }
            else
            {
                driveranim += 0.075f;
                if (driveranim > 0)
                {
                    driveranim = 0;
                }
            }
        }


        // Steering Controls
        if (Down_Steer == true && Up_Steer != true)
        {
            // While held, AnimAccel rises with SteerRat by 0.08 per step, so this pedal pose
            // follows the steer flags.
            if (SteerRat <= 1f)
            {
                SteerRat += 0.08f;
                AnimAccel += 0.08f;

            }
        }

        if (Down_Steer != true && Up_Steer == true)
        {
            if (SteerRat > -1f)
            {
                SteerRat -= 0.08f;
                AnimBrake += 0.08f;
            }
        }
        if (Down_Steer != true && Up_Steer != true)
        {
            // Release steps of 0.2 are larger than the 0.08 hold steps, so the value returns
            // faster than it builds: 0.8 reaches 0 in four steps. AnimAccel is zeroed together
            // with SteerRat at the clamp.
            if (SteerRat > 0)
            {
                SteerRat -= 0.2f;
                AnimAccel -= 0.2f;

                if (SteerRat < 0)
                {
                    SteerRat = 0;
                    AnimAccel = 0;
                }
            }
            else
            {
                SteerRat += 0.2f;
                AnimBrake -= 0.2f;
                if (SteerRat > 0)
                {
                    SteerRat = 0;
                    AnimBrake = 0;
                }
            }
        }



        //Hand Brake Animation
        if (_HandBreakVal)
        {
            // While held, the ratio goes 0, 0.35, 0.7, 1.05 and then stops. On release it drops by
            // 0.4 per step and is clamped at 0.
            if (HandBreakRatio < 1)
            {
                HandBreakRatio += 0.35f;
            }
        }
        else
        {
            HandBreakRatio -= 0.4f;
            if (HandBreakRatio < 0)
            {
                HandBreakRatio = 0f;
            }
        }



        // Play with a normalized time places each clip at that point in its length, from 0 at the
        // start to 1 at the end, so the pedal pose follows the ratio on every step.
        Gob_Accel.GetComponent<Animator>().Play("Press", 0, AnimAccel);
        Gob_Brake.GetComponent<Animator>().Play("Brake", 0, AnimBrake);
        Gob_Hand.GetComponent<Animator>().Play("Hand", 0, HandBreakRatio);

    }


////////////////////////////////////////////////Functions HandBreak ////////////////////////////////////////////////////////////

    public void Hand_Break_On()
    {
        HandBrake_Down = 1;
    }
    public void Hand_Break_Off()
    {
        HandBrake_Down = 0;
    }



    //////////////////////////////////Functions Pedals & Steering //////////////////////////////////////////////////////////

    public void AccelDown() {
        Down_Accel = true;
        Up_Accel = false;
    }

    public void AccelUp() {

        Down_Accel = false;
        Up_Accel = true;
    }

    /// <summary>
    /// Clearing both flags selects the idle branch in FixedUpdate, which returns AccelRat and
    /// driveranim to 0.
    /// </summary>
    public void release()
    {

        Down_Accel = false;
        Up_Accel = false;
    }


    public void SteerDown() {

        Down_Steer = true;
        Up_Steer = false;
    }

    public void SteerUp() {
        Down_Steer = false;
        Up_Steer = true;
    }

    /// <summary>
    /// Clearing both steer flags lets FixedUpdate bring SteerRat back to 0 in 0.2 steps.
    /// </summary>
    public void releaseSteer()
    {
        Down_Steer = false;
        Up_Steer = false;
    }

    public void HandBreakUp()
    {
        _HandBreakVal = false;
    }

    /// <summary>
    /// Sets the flag that FixedUpdate uses to raise HandBreakRatio.
    /// </summary>
    public void HandBreakdown()
    {
        _HandBreakVal = true;
    }

   public bool _HandBreakVal;
    float accel_;

}
