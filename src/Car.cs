/*
 * Drives the player vehicle and records how an attempt ends. FixedUpdate turns brake, throttle and
 * steering input into wheel-collider torque and steer angles while the car is neither cleared nor
 * crashed, and Update zeroes motor torque once any end flag is set. Crashed, LostObject and
 * OutOfTime set a local flag and pass the event to the scene's game component, and game.NextLevel
 * calls back into Clear. Those flags are the shared state that stops driving, and Start must find
 * the game object before any of these callbacks run.
 */
using System;
using UnityEngine;

[Serializable]
public class Car : MonoBehaviour
{
    public WheelCollider frontRight;
    public WheelCollider frontLeft;
    public WheelCollider backRight;
    public WheelCollider backLeft;
    public int breakforce;
    public int ahcrap;
    public float maxAngle;
    public float maxTorque;
    public int brakeTorque;
    [HideInInspector]
    public float wheelAngle;
    public float turnSpeed;
    [HideInInspector]
    public bool lostObj;
    [HideInInspector]
    public bool crashed;
    [HideInInspector]
    public bool outOfTime;
    [HideInInspector]
    public bool clear;
    [HideInInspector]
    public game gameScript;
    public Joystick joySteer;
    public Joystick joyGas;
    public Joystick joyBrake;
    public Joystick joyConnect;
    /// <summary>
    /// Integer speed figure derived in FixedUpdate; braking decisions read it rather than the live
    /// velocity.
    /// </summary>
    public int carSpeed;
    private bool connectPhase;
    public GameObject gameOverWin;
    public GameObject levelClearWin;
    public string levelCode;
    public GUITexture gas;
    public GUITexture breakPad;
    private float timeNow;
    public GameObject BT;

    public virtual void Start()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Resets these stored values each time a car starts; Crashed later sets crash to 1.
        PlayerPrefs.SetFloat("joymove", 0);
        PlayerPrefs.SetFloat("gasmove", 0);
        PlayerPrefs.SetInt("crash", 0);

        // -1 is the value of SleepTimeout.NeverSleep, so the device screen stays on while driving.
        Screen.sleepTimeout = -1;

        // Moves the center of mass slightly below the body origin, which makes the car less likely
        // to tip.
        rigidbody.centerOfMass = new Vector3(0, -0.05f, 0);

        // Needs an object tagged game with a game component; the crash, cargo and timeout
        // callbacks all go through this reference.
        gameScript = GameObject.FindGameObjectWithTag("game").
        GetComponent<game>();

        // Looks up the brake joystick by object name, replacing whatever was assigned in the
        // inspector.
        joyBrake = GameObject.Find("Brake Pad").GetComponent<Joystick>();
    }

    public virtual void FixedUpdate()
    {
        // Once the level is cleared or the car has crashed, no input changes wheel state here.
        if ((clear == false) && (crashed == false))
        {
            // carSpeed is refreshed only while the brake is not tapped, so during braking it keeps
            // the speed from the moment the brake went down.
            if (joyBrake.tapCount == 0)
            {
                // Truncates to an integer: at 0.3 m/s, 0.3 * 5 = 1.5 gives 1; at 0.1 m/s, 0.5
                // gives 0.
                carSpeed = ((int)(rigidbody.velocity.magnitude * 5));
            }

            // Braking comes from the on-screen pad, the down arrow or the S key.
            if ((joyBrake.tapCount > 0) || Input.GetKey(KeyCode.DownArrow) || (Input.GetKey(KeyCode.S) && !crashed) || clear)
            {
                // A truncated speed of 1 or more counts as moving and takes the brake branch; 0
                // falls through to the reverse branch.
                if ((carSpeed > 0.01f) || !(carSpeed >= (-0.01f)))
                {
                    backLeft.brakeTorque = brakeTorque;
                    backRight.brakeTorque = brakeTorque;
                    frontLeft.brakeTorque = brakeTorque;
                    frontRight.brakeTorque = brakeTorque;

                    backLeft.motorTorque = 0;
                    backRight.motorTorque = 0;
                    frontLeft.motorTorque = 0;
                    frontRight.motorTorque = 0;
                    // Also zeroes the body velocity, so braking stops the car at once rather than
                    // through brake torque alone.
                    rigidbody.velocity = Vector3.zero;
                }
                else
                {
                    backRight.brakeTorque = 0;
                    backLeft.brakeTorque = 0;
                    frontRight.brakeTorque = 0;
                    frontLeft.brakeTorque = 0;
                    // Reverse drive is applied to the back right wheel only, as negative torque
                    // scaled by the step.
                    backRight.motorTorque = -maxTorque * Time.deltaTime;
                }
            }
            else
            {
                backRight.brakeTorque = 0;
                backLeft.brakeTorque = 0;
                frontRight.brakeTorque = 0;
                frontLeft.brakeTorque = 0;
                // A nonzero vertical axis in either direction applies forward torque; any ending
                // flag blocks it.
                if ((Input.GetAxis("Vertical") != 0) && !crashed && !lostObj && !outOfTime && !clear)
                {
                    // In FixedUpdate Time.deltaTime is the fixed step, so with maxTorque 5000 and
                    // a 0.02 s step each wheel gets 100.
                    backRight.motorTorque = maxTorque * Time.deltaTime;
                    backLeft.motorTorque = maxTorque * Time.deltaTime;
                    frontRight.motorTorque = maxTorque * Time.deltaTime;
                    frontLeft.motorTorque = maxTorque * Time.deltaTime;
                }
                else
                {
                    // With no throttle the velocity is cleared, so the car halts as soon as input
                    // is released.
                    rigidbody.velocity = Vector3.zero;
                    backRight.motorTorque = 0;
                    backLeft.motorTorque = 0;
                    frontLeft.motorTorque = 0;
                    frontRight.motorTorque = 0;
                }
            }

            // Turns the whole body about its vertical axis at 60 degrees per second, on top of the
            // wheel steer angle set below.
            if (Input.GetAxis("Horizontal") != 0)
            {
                if (!(Input.GetAxis("Horizontal") <= 0))
                {
                    transform.Rotate(0, 60 * Time.deltaTime, 0);
                }
                else
                {
                    transform.Rotate(0, (-60) * Time.deltaTime, 0);
                }
            }

            float horizontal;
            if (Input.GetAxis("Horizontal") != 0)
            {
                horizontal = Input.GetAxis("Horizontal");
                if (!(horizontal >= 0))
                {
                    // The ramp can pass the limit by one step before clamping: with maxAngle 30
                    // and a step of 2, 29 becomes 31, and the next step sets it back to 30.
                    if (!(wheelAngle <= -maxAngle))
                    {
                        wheelAngle -= (turnSpeed * Time.deltaTime);
                    }
                    else
                    {
                        wheelAngle = (-maxAngle);
                    }
                }
                if (!(horizontal <= 0))
                {
                    if (!(wheelAngle >= maxAngle))
                    {
                        wheelAngle += (turnSpeed * Time.deltaTime);
                    }
                    else
                    {
                        wheelAngle = maxAngle;
                    }
                }
                frontRight.steerAngle = wheelAngle;
                frontLeft.steerAngle = wheelAngle;
            }
            else
            {
                // Releasing the stick snaps the wheels straight instead of ramping back.
                wheelAngle = 0;
                frontRight.steerAngle = 0;
                frontLeft.steerAngle = 0;
            }
        }
    }

    public virtual void Update()
    {
        Debug.Log(clear);
        // Repeated every frame so no torque stays applied after an ending.
        if (((clear || crashed) || lostObj))
        {
            carSpeed = 0;
            backRight.motorTorque = 0;
            backLeft.motorTorque = 0;
            frontRight.motorTorque = 0;
            frontLeft.motorTorque = 0;
        }

        // Holding Escape returns to scene 0.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        string otherTag = col.gameObject.tag;
        // Only these tags count as obstacles; ahcrap is set to 1 after each such hit even when
        // Crashed returns early.
        if ((otherTag == "cone") || (otherTag == "baricade") || (otherTag == "crate") || (otherTag == "fence") || (otherTag == "pole") || (otherTag == "wall") || (otherTag == "block") || (otherTag == "pipe"))
        {
            Crashed();
            ahcrap = 1;
        }
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Crashed()
    {
        // The guard makes the ad, the stored crash flag and the game notification happen once per
        // attempt.
        if (crashed)
        {
            return;
        }
        AdmobAd.Instance().ShowInterstitialAd();
        int bi = UnityEngine.Random.Range(0, 2);
        Debug.Log(bi);

        crashed = true;
        PlayerPrefs.SetInt("crash", 1);
        rigidbody.velocity = Vector3.zero;

        // game.Crashed stops the level countdown.
        gameScript.Crashed();
    }

    public virtual void LostObject()
    {
        // Not guarded, so each cargo collision notifies the game again; game.CargoLost just sets
        // the same flags again.
        lostObj = true;
        gameScript.CargoLost();
    }

    public virtual void OutOfTime()
    {
        int bi = UnityEngine.Random.Range(0, 1);
        Debug.Log(bi);
        // The local flag blocks forward drive; the game script stops its countdown.
        outOfTime = true;
        gameScript.OutOfTime();
    }

    public virtual void Clear()
    {
        // Stores 1 under this level's code to mark it completed; clear then stops FixedUpdate's
        // driving and makes Update zero motor torque.
        PlayerPrefs.SetInt(levelCode, 1);

        clear = true;
    }

    public virtual void Main()
    {

    }
}
