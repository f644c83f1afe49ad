// The start: a short play-through that prints what each screen shows and what is saved.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

    /// <summary>
    /// Steps run in this order on purpose. Load clears only the scene's objects and the awoken and
    /// started sets, so PlayerPrefs, Time.time, Player.mode and any static fields carry over. Later
    /// steps therefore see what earlier ones saved, such as the English choice, colour 1 and the
    /// level results.
    /// </summary>
    public static void Main() {
        Step("First start: the menu");
        // lang_panel is built inactive, and Find skips inactive objects, so Shown is true only if
        // the menu's Awake or Start switched the panel on.
        Player.Load(0);
        Say("language panel shown", Shown("lang_panel"));

        Step("English chosen on the panel");
        // OnClick saves lang 2 and asks for scene 0. Click's FollowLoad then rebuilds the menu, so
        // the labels read next come from a fresh menu.
        Player.Click("lang_en");
        Say("saved lang", PlayerPrefs.GetInt("lang"));
        Say("scene", Application.loadedLevelName);
        Say("labels", Texts("MenuLabel", 7));
        Say("tr button shown", Shown("tr") + ", en button shown " + Shown("en"));

        Step("Game modes");
        Player.Load(3);
        Say("labels", Texts("ModeLabel", 4));

        Step("Garage at 0 stars");
        Player.Load(2);
        Garage();
        // SelectColor paints only when Garage.requiredColors[1] is at most Garage.stars_gained. No
        // level has been played yet, so the body is expected to keep its colour.
        Player.Click("Color2");
        Say("locked colour 2 tapped: body", Body());
        Player.Click("Color1");
        Say("colour 1 tapped: body", Body() + ", saved cr " + PlayerPrefs.GetFloat("cr"));

        Step("Parking level 1");
        // Play sets Player.mode before loading scene 4, and GameScene builds by that mode. Mode 1
        // gets no SkidControl and no LevelControlMode2.
        Player.Play(1, 1);
        // The car is asked for as "Car", not "Car1". Find matches the current name and only active
        // objects.
        GameObject car = GameObject.Find("Car");
        Say("car as set up: body", Body() + ", tires1_0 shown " + Shown("tires1_0") + ", spoiler_0 shown " + Shown("spoiler_0"));
        CarControlNew drive = car.GetComponent<CarControlNew>();
        // An empty frame comes first, so GUI.drawn holds the pedals. At reads the last frame's
        // drawings, and LINQ's Last throws when nothing matches.
        Player.Frame();
        // The same stationary touch is sent for ten frames, 0.02 s each while timeScale is 1.
        Player.Frames(10, Player.At("pGasTexture", TouchPhase.Stationary));
        Say("gas held: motor torque", drive.rearWheel1.motorTorque + ", pedals drawn " + Textures("pGas", "pBrake"));
        // Touches are y up from the bottom. Over three frames the finger goes down at (120, 200),
        // drags to (200, 120) and lifts there.
        Player.Frame(Finger(120f, 200f, TouchPhase.Began));
        Player.Frame(Finger(200f, 120f, TouchPhase.Moved));
        Player.Frame(Finger(200f, 120f, TouchPhase.Ended));
        Say("wheel turned", SteeringWheelControlNew.wheelAngle + ", front steer " + drive.frontWheel1.steerAngle);
        Say("wheel drawn", GUI.drawn.First(d => d.name == "wheelTexture"));
        // There is no physics, so the hit is sent by hand. The new GameObject joins GameObject.all
        // through its constructor.
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("prop_barrier") });
        Player.Frame();
        Say("barrier hit: damage bar", Damages.eg_police_damage_width + " of " + Damages.eg_start_police_damage_width);
        // The car is set beside the park spot at (10, 0, 30) before the trigger and a small
        // velocity are given. Two frames then let Update and OnGUI react.
        car.transform.position = new Vector3(9f, 0.5f, 29f);
        car.SendMessage("OnTriggerEnter", GameObject.Find("finish_trigger").GetComponent<Collider>());
        car.rigidbody.velocity = new Vector3(0f, 0f, 0.5f);
        Player.Frames(2);
        Say("parked: end screen", Drawn("Texture star_bg"));
        Say("saved", Saved("Parking_Game 1"));

        Step("Drift level 2");
        Player.Play(2, 2);
        car = GameObject.Find("Car");
        Say("car placed at", car.transform.position + ", yaw " + car.transform.rotation.eulerAngles.y);
        Say("spawned", GameObject.all.Count(g => g.name == "prop_barrier") + " barriers, " + GameObject.all.Count(g => g.name == "x2") + " x2 pickups");
        // Slip(car, 1) makes SkidControl write 1 into skidVal's x each frame. 300 frames are 6 s
        // of game time at 0.02 s a frame.
        Slip(car, 1f);
        Player.Frames(300);
        Say("rear wheels slipping", Drawn("Button police_damage") + "; " + Drawn("Label gs_c_g_p"));
        car.SendMessage("OnTriggerEnter", GameObject.Find("x2").GetComponent<Collider>());
        Player.Frame();
        Say("x2 picked up", Drawn("Label gs_c_g_p") + "; pickups left " + GameObject.all.Count(g => g.name == "x2"));
        Slip(car, 0f);
        Player.Frame();
        Say("drift ended", Drawn("Button police_damage"));
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("prop_barrier") });
        Player.Frame();
        Say("barrier hit", Drawn("Button police_damage"));
        Slip(car, 1f);
        Player.Frames(300);
        Slip(car, 0f);
        while (!GameControlsNew.end_game_state) Player.Frame();
        // One more frame, so GUI.drawn holds a whole frame drawn after the flag was set.
        Player.Frame();
        Say("time out", Drawn("Button police_damage") + "; " + Drawn("Texture star_bg"));
        Say("saved", Saved("Parking_Game 2"));

        Step("Pause, sound off, resume");
        Player.Play(1, 2);
        Player.Frame();
        // Tap needs the frame drawn just before it, because At looks up btn_sr there. The Ended
        // touch makes that GUI.Button return true on the next frame.
        Player.Tap("btn_sr");
        Say("paused: time scale", Time.timeScale + ", buttons " + Drawn("Button btn_"));
        Player.Tap("btn_sound");
        Say("sound", "volume " + AudioListener.volume + ", Menu.soundState " + Menu.soundState);
        Player.Tap("btn_sr");
        // Player.Frame multiplies frameTime by timeScale, so while it is 0 the clock stands still.
        Say("resumed: time scale", Time.timeScale);

        Step("Garage again");
        Player.Load(2);
        Garage();
        Player.Click("labelRateGift");
        Say("Rate For Gift tapped: opened", Application.openedURL + ", saved rategift " + PlayerPrefs.GetInt("rategift"));
        // The garage is rebuilt so its setup runs again with rategift 1 saved.
        Player.Load(2);
        Say("spoiler locks shown", string.Join(" ", Enumerable.Range(0, 6).Select(i => Shown("SpoilerLock" + i))));
    }

    static Color Body() {
        return GameObject.Find("BBody").renderer.materials[0].GetColor("_Color");
    }

    /// <summary>
    /// Text throws a NullReferenceException when the named label is missing or inactive, since Find
    /// then returns null.
    /// </summary>
    static void Garage() {
        Say("stars", Text("LabelStars"));
        Say("lock labels", Text("Tire2Lbl") + " " + Text("Tire3Lbl") + " " + string.Join(" ", Enumerable.Range(2, 6).Select(i => Text("Spoiler" + i + "Lbl"))));
        Say("spoiler locks shown", string.Join(" ", Enumerable.Range(0, 6).Select(i => Shown("SpoilerLock" + i))));
        Say("buttons", Text("labelStart") + ", " + Text("labelRateGift"));
    }

    /// <summary>
    /// Only rear wheel 1 is set. Rear wheel 2 keeps slip 0, and SkidControl takes the larger
    /// absolute value.
    /// </summary>
    static void Slip(GameObject car, float slip) {
        car.GetComponent<SkidControl>().rearWheel1.groundHit.sidewaysSlip = slip;
    }

    static Touch Finger(float x, float y, TouchPhase phase) {
        return new Touch { position = new Vector2(x, y), phase = phase };
    }

    static bool Shown(string name) {
        return GameObject.Find(name) != null;
    }

    static string Text(string name) {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// For example, Texts("ModeLabel", 4) joins ModeLabel0 to ModeLabel3 with " | ".
    /// </summary>
    static string Texts(string prefix, int count) {
        return string.Join(" | ", Enumerable.Range(0, count).Select(i => Text(prefix + i)));
    }

    static string Textures(params string[] prefixes) {
        return string.Join(", ", GUI.drawn.Where(d => prefixes.Any(p => d.name.StartsWith(p))).Select(d => d.name));
    }

    /// <summary>
    /// This matches on GUIDrawn.ToString, which begins with the kind and then the style or texture
    /// name. "Button btn_" therefore picks each button whose style name starts with btn_.
    /// </summary>
    static string Drawn(string start) {
        return string.Join(", ", GUI.drawn.Where(d => d.ToString().StartsWith(start)));
    }

    /// <summary>
    /// MadLevelProfile keeps each value in PlayerPrefs under "level/property". A value never set
    /// reads as false.
    /// </summary>
    static string Saved(string level) {
        return level + ": " + string.Join(", ", new[] { "star_1", "star_2", "star_3", "completed" }.Select(p => p + " " + MadLevelManager.MadLevelProfile.GetLevelBoolean(level, p)));
    }

    static void Step(string title) {
        Console.WriteLine();
        Console.WriteLine("== " + title + " ==");
    }

    static void Say(string what, object value) {
        Console.WriteLine("  " + what + ": " + value);
    }
}
