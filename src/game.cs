/*
 * Runs the level: counts down the time limit, watches the parked flags written by the parking
 * scripts and ends the attempt through Car. Car calls OutOfTime, CargoLost or Crashed here to stop
 * the countdown, and NextLevel calls back into Car.Clear. Start decides once whether the trailer
 * must also be parked, by checking for any trailer-tagged object. OnGUI draws the trailer parking
 * label and a loading window that is shown before scene loads.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class game : MonoBehaviour
{
    private bool restartLevel;
    private bool nextLevel;
    private bool setTimer;
    private float timer;
    public float timerDelay;
    private bool runTimer;
    public float timeLeft;
    private int min;
    private int sec;
    public GUISkin skin;
    private bool outOfTime;
    private bool crashed;
    private bool cargoLost;
    private GameObject trailerObject;
    private GameObject carObject;
    [HideInInspector]
    public bool carParked;
    [HideInInspector]
    public bool trailerParked;
    private Car carScript;
    private bool isTrailer;
    [HideInInspector]
    public bool connected;
    private bool help;
    public Texture2D connectedTex;
    public Texture2D disConnectedTex;
    public bool showwindow;

    /// <summary>
    /// The countdown runs from creation until an ending stops it.
    /// </summary>
    public game() => runTimer = true;

    public virtual void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
        // A car-tagged object with a Car component must exist when this wakes.
        carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
    }

    public virtual void Start()
    {
        if (GameObject.FindGameObjectWithTag("trailer"))
        {
            isTrailer = true;
        }
    }

    public virtual void Update()
    {
        // Escape returns to scene 0 on the key press, with the loading window shown.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            showwindow = true;
            Application.LoadLevel(0);
        }

        // The split uses the value before this frame's decrement: 125.7 seconds gives 2 and 5.
        min = (int)(timeLeft / 60);
        sec = (int)(timeLeft % 60);
        if (runTimer)
        {
            if (!(timeLeft <= 0))
            {
                timeLeft -= Time.deltaTime;
            }
            else
            {
                // Clamps at zero and ends the attempt out of time.
                timeLeft = 0;
                // Car.OutOfTime calls the game's OutOfTime, which clears runTimer, so this branch
                // normally runs once.
                carScript.OutOfTime();
            }
        }
        // After an ending, timer cycles from 0 up to timerDelay and back to 0.
        if (setTimer)
        {
            if (!(timer >= timerDelay))
            {
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
            }
        }
        // A trailer level needs both the car and the trailer parked; NextLevel's guard stops a
        // flag that stays true from acting twice.
        if (isTrailer)
        {
            if (carParked == true && trailerParked == true)
            {
                NextLevel();
            }
        }
        else
        {
            if (carParked == true)
            {
                NextLevel();
            }
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            RestartLevel();
        }
        // Each release of F1 flips help.
        if (Input.GetKeyUp(KeyCode.F1))
        {
            if (help == true)
            {
                help = false;
            }
            else
            {
                help = true;
            }
        }
    }

    public virtual void OutOfTime()
    {
        outOfTime = true;
        setTimer = true;
        runTimer = false;
    }

    public virtual void CargoLost()
    {
        cargoLost = true;
        setTimer = true;
        runTimer = false;
    }

    public virtual void Crashed()
    {
        crashed = true;
        setTimer = true;
        runTimer = false;
    }

    public virtual void NextLevel()
    {
        // Both parked flags stay true after a clear, so without this guard Update would run the
        // rest every frame.
        if (nextLevel)
        {
            return;
        }
        AdmobAd.Instance().ShowInterstitialAd();
        nextLevel = true;
        setTimer = true;
        runTimer = false;
        // Marks the level complete and halts the car.
        carScript.Clear();
    }

    public virtual void RestartLevel()
    {
        showwindow = true;
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void LoadNewLevel()
    {
        int lvlCount;
        int currLvl;
        lvlCount = Application.levelCount;
        currLvl = Application.loadedLevel;
        lvlCount--;

        // lvlCount now holds the last scene index: with 5 scenes, scene 3 loads 4 and scene 4
        // wraps to scene 0.
        if (currLvl < lvlCount)
        {
            showwindow = true;
            Application.LoadLevel(currLvl + 1);
        }
        else
        {
            showwindow = true;
            Application.LoadLevel(0);
        }
    }

    public virtual void OnGUI()
    {
        Rect r = new Rect(0, 0, Screen.width, Screen.height);
        GUI.skin = skin;

        if (isTrailer)
        {
            // The label's x position depends on the connection state; the tpark or tnpark skin
            // style shows whether the trailer is parked.
            if (connected)
            {
                if (!trailerParked)
                {
                    GUI.Label(new Rect(612f, 30f, 144.66667f, 20f), string.Empty, "tnpark");
                }
                else
                {
                    GUI.Label(new Rect(612f, 30f, 144.66667f, 20f), string.Empty, "tpark");
                }
            }
            else
            {
                if (!trailerParked)
                {
                    GUI.Label(new Rect(640f, 30f, 144.66667f, 20f), string.Empty, "tnpark");
                }
                else
                {
                    GUI.Label(new Rect(640f, 30f, 144.66667f, 20f), string.Empty, "tpark");
                }
            }
        }
        // showwindow is set just before each scene load, so the full-screen loading window covers
        // the switch.
        if (showwindow == true)
        {
            r = GUI.Window(0, r, DoMyWindow, string.Empty, "loading");
        }
    }

    public virtual string FormatTime()
    {
        string sfTime = null;
        // Pads both parts to two digits: 2 minutes 5 seconds gives 02:05, and 12 minutes 30
        // seconds gives 12:30; min and sec come from the last Update.
        if (min < 10)
        {
            sfTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", min.ToString()), ":");
        }
        else
        {
            sfTime = RuntimeServices.op_Addition(min.ToString(), ":");
        }
        if (sec < 10)
        {
            sfTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition(sfTime, "0"), sec.ToString());
        }
        else
        {
            sfTime = RuntimeServices.op_Addition(sfTime, sec.ToString());
        }
        return sfTime;
    }

    public virtual void DoMyWindow(int windowID)
    {
    }

    public virtual void Main()
    {

    }
}
