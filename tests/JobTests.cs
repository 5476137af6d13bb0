/*
 * Checks the scripts' behaviour by loading the example's levels through Program.Start, then
 * issuing its text commands and reading back the scene objects, the prefs, the drawn GUI and the
 * printed output. Run loads a level and then plays commands, and Play alone goes on in the scene
 * that is already loaded. The engine, input, GUI and prefs are static, so the tests share that
 * state, and the assembly attribute makes them run one at a time. Objects are looked up again
 * after each step, because any load replaces the whole scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the scripts do, then the rules those rest on, all run through the example's scenes.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Looked up on each use, because a load, or a Run in a test, builds a new car and a reference
    /// kept from before would point at the old one.
    /// </summary>
    private static Car car => GameObject.Find("Car").GetComponent<Car>();
    private static game Game => GameObject.Find("game").GetComponent<game>();
    private static WheelCollider[] Wheels => new[] { car.frontLeft, car.frontRight, car.backLeft, car.backRight };
    private static string[] Drawn => GUI.drawn.Select(c => c.style).ToArray();

    /// <summary>
    /// Start clears the scene, the prefs and the held keys, so each Run begins fresh.
    /// </summary>
    private static string Run(int level, params string[] commands)
    {
        Program.Start(level);
        return Play(commands);
    }

    /// <summary>
    /// Captures only standard output, which holds the command errors, OpenURL and the ad lines;
    /// Debug.Log goes to standard error and is not seen. Standard output is restored in finally
    /// even when a command throws.
    /// </summary>
    private static string Play(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Program.Command(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void Throttle_drives_all_four_wheels_and_the_truck_stops_without_it()
    {
        // After 20 frames at full throttle each wheel drives with 20, and a single frame without a
        // key brings the truck to a standstill with no torque.
        Run(1, "frames 20 UpArrow");
        Assert.All(Wheels, w => Assert.Equal(20, w.motorTorque, 3));
        Assert.True(car.transform.position.z > 0);
        Play("frames 1");
        Assert.Equal(0, car.rigidbody.velocity.magnitude);
        Assert.All(Wheels, w => Assert.Equal(0, w.motorTorque));
    }

    [Fact]
    public void Steering_yaws_the_body_clamps_the_angle_and_snaps_back()
    {
        Run(1, "frames 10 LeftArrow");
        // Steering left gives a negative angle, and the truck's yaw follows the front wheels.
        Assert.Equal(-18, car.frontLeft.steerAngle, 3);
        // 60 degrees a second for 0.2 s.
        Assert.Equal(-MathF.Sin(12 * MathF.PI / 180), car.transform.forward.x, 3);
        // 30 frames to the right reach the 30-degree maxAngle, and the angle stays there.
        Play("frames 30 RightArrow");
        Assert.Equal(30, car.frontRight.steerAngle, 3);
        Play("frames 1");
        Assert.Equal(0, car.frontLeft.steerAngle);
    }

    [Fact]
    public void Brake_stops_a_moving_truck_and_reverses_one_at_rest()
    {
        // The first DownArrow frame brakes a moving truck to a stop. A second one, now at rest,
        // drives the back wheels in reverse with -20 while the front wheels stay at 0.
        Run(1, "frames 20 UpArrow", "frames 1 DownArrow");
        Assert.All(Wheels, w => Assert.Equal(100, w.brakeTorque));
        Assert.Equal(0, car.rigidbody.velocity.magnitude);
        Play("frames 1 DownArrow");
        Assert.Equal(-20, car.backRight.motorTorque, 3);
        Assert.Equal(0, car.frontLeft.motorTorque);

        Run(1, "frames 20 UpArrow");
        // A tap on the on-screen brake has the same effect as the brake key.
        GameObject.Find("Brake Pad").GetComponent<Joystick>().tapCount = 1;
        Play("frames 1");
        Assert.Equal(100, car.backLeft.brakeTorque);
    }

    [Fact]
    public void Touching_a_cone_crashes_and_the_lose_screen_restarts()
    {
        // The frame after the hit registers the crash. The time read then must still hold ten
        // frames later, so the countdown stops once the truck has crashed.
        Run(1, "frames 20 UpArrow", "hit Car Cone", "frames 1 UpArrow");
        float timeLeft = Game.timeLeft;
        Play("frames 10 UpArrow");
        Assert.True(car.crashed);
        Assert.Equal(1, PlayerPrefs.GetInt("crash"));
        Assert.Equal(timeLeft, Game.timeLeft);
        Assert.All(Wheels, w => Assert.Equal(0, w.motorTorque));
        Assert.Equal(new[] { "mainbglose", "restar", "moregames", "android" }, Drawn);
        // The point (400, 150) falls on the restart button.
        Play("click 400 150");
        Assert.False(car.crashed);
    }

    [Theory]
    [InlineData("Car", "wall", true)]
    [InlineData("Car", "ground", false)]
    [InlineData("Trailer", "garadge", true)]
    [InlineData("Trailer", "wall", false)]
    public void Only_the_listed_tags_crash_the_truck_or_the_trailer(string who, string tag, bool crashes)
    {
        Run(2, "frames 1");
        // The pole's tag is changed so that one object can stand in for each kind of obstacle; the
        // tag names are the ones the scripts compare.
        GameObject.Find("Pole").tag = tag;
        Play($"hit {who} Pole");
        Assert.Equal(crashes, car.crashed);
    }

    [Theory]
    [InlineData("Ground", true)]
    [InlineData("Trailer", false)]
    public void Cargo_is_lost_touching_anything_but_the_trailer(string other, bool lost)
    {
        // The time is read one frame after the hit, so a lost cargo must have frozen the countdown
        // by the next frame.
        Run(2, "frames 1", $"hit Cargo {other}", "frames 1");
        float timeLeft = Game.timeLeft;
        Play("frames 1");
        Assert.Equal(lost, car.lostObj);
        Assert.Equal(lost, timeLeft == Game.timeLeft);
        Assert.Equal(lost, Drawn.Contains("mainbglose"));
    }

    [Fact]
    public void Countdown_runs_out_and_ends_the_attempt()
    {
        // 50 frames of 0.02 s are 1 second, so 60 becomes 59.
        Run(1, "frames 50");
        Assert.Equal(59, Game.timeLeft, 3);
        Assert.Equal("00:59", Game.FormatTime());
        Assert.False(car.outOfTime);
        Assert.Empty(Drawn);
        // With 0.01 s left, three frames take the time past zero. The later value of 5 staying
        // unchanged shows that the countdown is stopped once time runs out.
        Game.timeLeft = 0.01f;
        Play("frames 3 UpArrow");
        Assert.True(car.outOfTime);
        Assert.Equal("00:00", Game.FormatTime());
        Assert.All(Wheels, w => Assert.Equal(0, w.motorTorque));
        Assert.Contains("restar", Drawn);
        Game.timeLeft = 5;
        Play("frames 1");
        Assert.Equal(5, Game.timeLeft);
    }

    [Theory]
    [InlineData(125.7f, "02:05")]
    [InlineData(610f, "10:10")]
    public void Time_is_shown_as_padded_minutes_and_seconds(float timeLeft, string shown)
    {
        Run(1);
        Game.timeLeft = timeLeft;
        Play("frames 1");
        // 125.7 s shows as 2 minutes 5 seconds, and 610 s keeps both minute digits.
        Assert.Equal(shown, Game.FormatTime());
    }

    [Fact]
    public void Truck_held_then_let_go_in_its_bay_clears_the_level()
    {
        // Holding the throttle for 150 frames brings the truck into the bay, and the five frames
        // without keys let it stop there.
        string output = Run(1, "frames 150 UpArrow", "frames 5");
        Assert.True(Game.carParked);
        // Staying parked shows the interstitial once, not every frame.
        Assert.Single(output.Split('\n'), line => line.Trim() == "ShowInterstitialAd");
        Assert.True(car.clear);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void Truck_bay_needs_the_truck_stopped_and_four_sensors_in(int level)
    {
        // Still moving at the end of the throttle frames, the truck does not count as parked.
        // Moving one sensor 20 out of the bay keeps it unparked on the next frame as well.
        Run(level, "frames 150 UpArrow");
        Assert.False(Game.carParked);
        GameObject.FindGameObjectsWithTag("carsensor")[0].transform.position += new Vector3(0, 0, 20);
        Play("frames 1");
        Assert.False(Game.carParked);
    }

    [Fact]
    public void Trailer_level_clears_only_with_truck_and_trailer_parked()
    {
        // On a trailer level the truck alone does not clear. The second Run hitches the trailer,
        // waits 30 frames for it to reach the hook and then drives both into their bays.
        Run(2, "frames 150 UpArrow", "frames 5");
        Assert.True(Game.carParked);
        Assert.False(car.clear);
        Run(2, "send Trailer MakeConnection", "frames 30", "frames 150 UpArrow", "frames 2");
        Assert.True(Game.trailerParked);
        Assert.True(car.clear);
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Assert.Contains("tpark", Drawn);
    }

    /// <summary>
    /// Half a km/h is 0.5 / 3.6 ≈ 0.139 units a second, so 0.13 passes and 0.15 fails.
    /// </summary>
    [Theory]
    [InlineData(2, 0.13f, false, true)]
    [InlineData(2, 0.15f, false, false)]
    [InlineData(2, 0f, true, false)]
    [InlineData(4, 0.13f, false, true)]
    [InlineData(4, 0.15f, false, false)]
    [InlineData(4, 0f, true, false)]
    public void Trailer_bay_needs_five_sensors_in_and_under_half_a_kmh(int level, float speed, bool sensorOut, bool parked)
    {
        Run(level, "frames 1");
        GameObject trailer = GameObject.Find("Trailer");
        // With its centre at the bay's centre z 1.75, all five child sensors of the trailer lie
        // inside the span -3.25 to 6.75.
        trailer.transform.position = new Vector3(0, 1, 1.75f);
        trailer.rigidbody.velocity = new Vector3(0, 0, speed);
        if (sensorOut)
        {
            // Index 0 is the first sensor made, one of the corner sensors, and moving it takes it
            // out of the bay.
            GameObject.FindGameObjectsWithTag("sensor")[0].transform.position += new Vector3(0, 0, 20);
        }
        Play("frames 1");
        Assert.Equal(parked, Game.trailerParked);
    }

    [Fact]
    public void Hitched_trailer_moves_to_the_hook_follows_the_truck_and_unhitches()
    {
        Run(2, "send Trailer MakeConnection", "frames 10");
        Transform trailer = GameObject.Find("Trailer").transform;
        Transform hook = GameObject.Find("Hook").transform;
        // connectSpeed 2 for 0.2 s: 40% of the way from z -9 to the hook at -5.5.
        Assert.Equal(-7.6f, trailer.position.z, 3);
        Play("frames 20");
        // After 30 frames in all, the trailer has reached the hook and is parented to it.
        Assert.Same(hook, trailer.parent);
        Assert.True(Game.connected);
        Play("frames 50 UpArrow");
        // As a child of the hook, the trailer stays at the hook's z while the truck drives.
        Assert.Equal(hook.position.z, trailer.position.z, 3);
        // Unhitching clears the parent, and the truck then pulls away from the trailer.
        Play("send Trailer DisconnectTrailer", "frames 50 UpArrow");
        Assert.Null(trailer.parent);
        Assert.False(Game.connected);
        Assert.NotEqual(hook.position.z, trailer.position.z, 3);
    }

    [Fact]
    public void Wheel_meshes_sit_a_radius_above_the_ground_and_spin_with_the_wheels()
    {
        Run(1, "frames 1");
        Transform mesh = GameObject.Find("FrontLeftMesh").transform;
        Assert.Equal(0.5f, mesh.position.y, 3);
        Play("frames 20 UpArrow");
        // Frame n's rpm of 0.611 n turns it 6 rpm 0.02 degrees from the next frame: 13.9 degrees by frame 20.
        Assert.Equal(-MathF.Sin(13.94f * MathF.PI / 180), mesh.forward.y, 3);
        // Lifted to y 5, the wheel point is 5 - 0.3 = 4.7, and the expected 4.4 is that point less
        // the suspension distance of 0.3.
        car.transform.position = new Vector3(0, 5, 0);
        Play("frames 1");
        Assert.Equal(4.4f, mesh.position.y, 3);
    }

    [Fact]
    public void Keys_restart_the_level_go_to_the_menu_and_toggle_help()
    {
        // R reloads the same level, so a new car stands back at z 0.
        Run(3, "frames 20 UpArrow", "frames 1 R");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(0, car.transform.position.z);
        // help is private, so it is read through reflection.
        System.Reflection.FieldInfo help = typeof(game).GetField("help", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Play("frames 1 F1");
        Assert.Equal(false, help.GetValue(Game));
        Play("frames 1");
        Assert.Equal(true, help.GetValue(Game));
        Play("frames 1 Escape");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(GameObject.Find("Car"));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(11, 0)]
    public void New_level_is_the_next_one_and_after_the_last_the_menu(int level, int next)
    {
        // Level 11 is the last of levels 0 to 11, so the next load wraps round to the menu.
        Run(level, "send game LoadNewLevel", "frames 1");
        Assert.Equal(next, Application.loadedLevel);
        Assert.Contains("loading", Drawn);
    }

    [Fact]
    public void Clear_screen_opens_the_links_and_loads_the_next_level()
    {
        // The points (400, 300) and (400, 400) are the two link buttons of the clear screen; each
        // click opens its link in its own frame.
        string output = Run(1, "frames 150 UpArrow", "frames 2", "click 400 300", "click 400 400");
        Assert.Equal(new[] { "mainbg", "nextlevel", "moregames", "android" }, Drawn);
        Assert.Contains("OpenURL http://games.example/", output);
        Assert.Contains("OpenURL https://play.google.com/", output);
        // The point (400, 150) is the next-level button, and a loading label is drawn first in the
        // new level.
        Play("click 400 150");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("loading", Drawn[0]);
    }

    [Fact]
    public void Clear_screen_of_the_last_level_reloads_it()
    {
        Run(11, "frames 150 UpArrow", "frames 2", "click 400 150");
        Assert.Equal(11, Application.loadedLevel);
        Assert.False(car.clear);
    }

    [Fact]
    public void Trailer_label_sits_further_left_once_hitched()
    {
        Run(2, "frames 1");
        // The label's x is the stub's screen width of 960 times 2/3 before the trailer is hitched,
        // and 28 less after.
        Assert.Equal(640, GUI.drawn.Single(c => c.style == "tnpark").rect.x);
        Play("send Trailer MakeConnection", "frames 30");
        Assert.Equal(612, GUI.drawn.Single(c => c.style == "tnpark").rect.x);
    }

    [Fact]
    public void Main_menu_weblinks_opens_the_url()
    {
        // The click is the first frame, so the menu's button is already answered in the frame that
        // wakes the scripts.
        Assert.Contains("OpenURL http://games.example/menu", Run(0, "click 400 560"));
    }

    [Fact]
    public void Hud_script_draws_its_label_and_button()
    {
        Run(0, "frames 1");
        // weblinks is the menu's; hudscriptjs draws the other two.
        Assert.Equal(new[] { "weblinks", "mainbg", "button" }, Drawn);
        // The rectangle starts at the centre of the stub's 960 by 640 screen.
        Assert.Equal(new Rect(480, 320, 400, 200), GUI.drawn.Single(c => c.style == "mainbg").rect);
    }
}
