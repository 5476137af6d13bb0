using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Example host: does the engine's host part. It builds the scenes from the scripts in src/, starts the
/// stand-in's player loop and reads commands, one a line, from standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Makes float.Parse in Command and the formatted numbers in Show use '.' whatever the
        // machine's locale is, so scripted input and the printed text stay the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Loads the level given as the first argument, or level 1 when there is none; an argument
        // that is not a number makes int.Parse throw before anything is built.
        Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        // ReadLine returns null at the end of input, and that ends the run.
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// The count of 12 covers the menu at 0 and levels 1 to 11. Engine.Start also clears the prefs
    /// and the held keys before it calls Build for the level.
    /// </summary>
    public static void Start(int level) => Engine.Start(12, Build, level);

    /// <summary>
    /// Level 0 is the menu; 1 to 11 are levels, the even ones with a trailer to hitch and park.
    /// </summary>
    public static void Build(int level)
    {
        if (level == 0)
        {
            GameObject menu = Make("Menu", "Untagged", Vector3.zero, null);
            menu.AddComponent<hudmainmenu>().url = "http://games.example/menu";
            menu.AddComponent<hudscriptjs>();
            return;
        }
        // A box centred at y -5 and 10 high spans y -10 to 0, so the ground's top is at y 0.
        Box(Make("Ground", "ground", new Vector3(0, -5, 0), null), new Vector3(1000, 10, 1000));
        GameObject gameObject = Make("game", "game", Vector3.zero, null);
        // At the stub's 0.02 s a frame, 60 is 3000 frames; the countdown test sees 59 after 50
        // frames.
        gameObject.AddComponent<game>().timeLeft = 60;
        gameObject.AddComponent<e>();
        // The object is found by its name: the brake test sets its tapCount through
        // GameObject.Find("Brake Pad").
        Make("Brake Pad", "Untagged", Vector3.zero, null).AddComponent<Joystick>();

        GameObject carObject = Make("Car", "car", new Vector3(0, 1, 0), null);
        // With 100 as the mass, four wheels at a motor torque of 20 and radius 0.5 give the stub
        // physics a force of 4 × 20 / 0.5 = 160 and an acceleration of 1.6 units a second squared.
        carObject.AddComponent<Rigidbody>().mass = 100;
        Box(carObject, new Vector3(2, 1.5f, 4));
        Car car = carObject.AddComponent<Car>();
        car.levelCode = "level" + level;
        car.maxTorque = 1000;
        car.brakeTorque = 100;
        car.maxAngle = 30;
        car.turnSpeed = 90;
        car.frontLeft = AddWheel(carObject, "FrontLeft", -1, 1.5f);
        car.frontRight = AddWheel(carObject, "FrontRight", 1, 1.5f);
        car.backLeft = AddWheel(carObject, "BackLeft", -1, -1.5f);
        car.backRight = AddWheel(carObject, "BackRight", 1, -1.5f);
        // The car's box reaches ±1 on x and ±2 on z, so sensors at ±0.9 and ±1.9 sit just inside
        // its corners.
        AddSensors(carObject, "carsensor", 1.9f);
        // The stub physics makes no contacts, so the cone and the pole touch the car only through
        // a "hit" command.
        Make("Cone", "cone", new Vector3(-8, 0, 5), null);
        Make("Pole", "pole", new Vector3(8, 0, 5), null);

        // The truck parks when held at full throttle for about 130 to 170 frames.
        GameObject bay = Make("Bay", "Untagged", new Vector3(0, 1, 7.25f), null);
        // The bay spans z 3.25 to 11.25, so the truck's sensors at ±1.9 all lie inside it only
        // while the truck's centre is between z 5.15 and 9.35.
        Box(bay, new Vector3(4, 4, 8));
        // Odd levels end here with a truck bay only. Even levels go on to add the hook, the
        // trailer, its cargo and a second bay for the trailer.
        if (level % 2 == 1)
        {
            bay.AddComponent<CarParkingSpot>();
            return;
        }
        bay.AddComponent<Garage>().parkCar = true;
        // The hook is a child of the car, 5.5 behind its centre, so it moves with the truck; the
        // trailer starts 3.5 behind the hook.
        Make("Hook", "hook", new Vector3(0, 1, -5.5f), carObject.transform);
        GameObject trailer = Make("Trailer", "trailer", new Vector3(0, 1, -9), null);
        trailer.AddComponent<Rigidbody>().mass = 100;
        Box(trailer, new Vector3(2, 2, 6));
        trailer.AddComponent<Trailer>();
        trailer.AddComponent<Guide>().connectSpeed = 2;
        // The four corner sensors and the one made at the trailer's centre give the trailer five
        // objects tagged "sensor".
        AddSensors(trailer, "sensor", 2.9f);
        Make("sensor", "sensor", trailer.transform.position, trailer.transform);
        // The cargo is centred at y 2.5 and is 1 high, so its bottom at 2 rests on the trailer's
        // top (1 + 2 / 2).
        GameObject cargo = Make("Cargo", "crate", new Vector3(0, 2.5f, -9), trailer.transform);
        cargo.AddComponent<Rigidbody>();
        Box(cargo, new Vector3(1.5f, 1, 1.5f));
        cargo.AddComponent<Cargo>();

        // The hitched trailer lies in this bay while the truck is in its own.
        GameObject trailerBay = Make("TrailerBay", "Untagged", new Vector3(0, 1, 1.75f), null);
        // The trailer bay spans z -3.25 to 6.75, so all five trailer sensors (centre and ±2.9) fit
        // only while the trailer's centre is between z -0.35 and 3.85.
        Box(trailerBay, new Vector3(4, 4, 10));
        // Levels 2, 6 and 10 use a parkingspot for the trailer, and levels 4 and 8 use a Garage
        // that parks the trailer.
        if (level % 4 == 2)
        {
            trailerBay.AddComponent<parkingspot>();
        }
        else
        {
            trailerBay.AddComponent<Garage>().parkTrailer = true;
        }
    }

    /// <summary>
    /// The position is in world coordinates even when a parent is given, because the stub's
    /// Transform turns it into a local offset from the parent.
    /// </summary>
    private static GameObject Make(string name, string tag, Vector3 position, Transform parent)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    /// <summary>
    /// The size is the box's full extent, centred on the object's position.
    /// </summary>
    private static void Box(GameObject o, Vector3 size) => o.AddComponent<BoxCollider>().size = size;

    /// <summary>
    /// Makes a wheel collider and a separate mesh object at the same point, both children of the
    /// car, and gives the mesh's Wheel the collider. With the car at y 1, both start at y 0.7.
    /// </summary>
    private static WheelCollider AddWheel(GameObject carObject, string name, float x, float z)
    {
        Vector3 position = carObject.transform.position + new Vector3(x, -0.3f, z);
        WheelCollider wheel = Make(name, "Untagged", position, carObject.transform).AddComponent<WheelCollider>();
        wheel.radius = 0.5f;
        wheel.suspensionDistance = 0.3f;
        Make(name + "Mesh", "Untagged", position, carObject.transform).AddComponent<Wheel>().wCollider = wheel;
        return wheel;
    }

    // One sensor at each corner, halfLength ahead of and behind the center.
    private static void AddSensors(GameObject o, string tag, float halfLength)
    {
        // Both the truck and the trailer use the same ±0.9 on x; only the length changes. Each
        // sensor is named after its tag as well.
        foreach (float x in new[] { -0.9f, 0.9f })
        {
            foreach (float z in new[] { -halfLength, halfLength })
            {
                Make(tag, tag, o.transform.position + new Vector3(x, 0, z), o.transform);
            }
        }
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces between words do no harm, and a blank line
        // does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "frames":
                // Every key name is parsed before any frame runs, so one unknown name runs no
                // frames at all. The same keys are held for every frame, so a key's GetKeyDown is
                // true only on the first of those frames.
                KeyCode[] keys = new KeyCode[words.Length - 2];
                for (int i = 0; i < keys.Length; i++)
                {
                    if (!Enum.TryParse(words[i + 2], out keys[i]))
                    {
                        Console.WriteLine("unknown key: " + words[i + 2]);
                        return;
                    }
                }
                // A count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame(keys);
                }
                break;
            case "hit":
                // "hit A B" looks up B first and then sends OnCollisionEnter to every component on
                // A, with B as the object that was touched.
                GameObject other = Find(words[2]);
                if (other)
                {
                    Find(words[1])?.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
                }
                break;
            case "send":
                // Calls the named method, without an argument, on each component of the object
                // that has it.
                Find(words[1])?.SendMessage(words[2]);
                break;
            case "click":
                // A click is a single frame with no keys held. Buttons that contain the point
                // report true in the extra GUI pass that the engine runs for a click.
                Engine.Frame(new KeyCode[0], new[] { float.Parse(words[1]), float.Parse(words[2]) });
                break;
            case "show":
                Show();
                break;
            case "where":
                GameObject found = Find(words[1]);
                if (found)
                {
                    Console.WriteLine(words[1] + " " + found.transform.position);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static GameObject Find(string name)
    {
        // A missing name prints a line and returns null, so the callers' checks stop there and
        // nothing is thrown.
        GameObject o = GameObject.Find(name);
        if (!o)
        {
            Console.WriteLine("no object named " + name);
        }
        return o;
    }

    private static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        GameObject gameObject = GameObject.FindGameObjectWithTag("game");
        if (gameObject)
        {
            game g = gameObject.GetComponent<game>();
            Console.WriteLine($"timeLeft {g.timeLeft:0.00} {g.FormatTime()}");
            Console.WriteLine($"game carParked {g.carParked} trailerParked {g.trailerParked} connected {g.connected}");
        }
        GameObject carObject = GameObject.Find("Car");
        if (carObject)
        {
            Car car = carObject.GetComponent<Car>();
            Console.WriteLine($"car clear {car.clear} crashed {car.crashed} lostObj {car.lostObj} outOfTime {car.outOfTime} carSpeed {car.carSpeed}");
            Console.WriteLine($"car position {carObject.transform.position} forward {carObject.transform.forward}");
            // The order is front left, front right, back left, back right, the same as in Build.
            foreach (WheelCollider wheel in new[] { car.frontLeft, car.frontRight, car.backLeft, car.backRight })
            {
                Console.WriteLine($"wheel {wheel.gameObject.name} motor {wheel.motorTorque:0.##} brake {wheel.brakeTorque:0.##} steer {wheel.steerAngle:0.##}");
            }
        }
        // The prefs are kept sorted by key, so they print in a stable order.
        foreach (var entry in PlayerPrefs.entries)
        {
            Console.WriteLine($"pref {entry.Key} = {entry.Value}");
        }
        // Only the controls of the frame's last GUI pass are listed, and not those of a click's
        // extra pass.
        foreach (Control control in GUI.drawn)
        {
            Console.WriteLine($"gui {control.kind} {control.style} {control.rect}");
        }
    }
}
