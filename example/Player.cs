// Plays Unity's part for the scenes that Scenes builds: loads a scene and runs Awake and Start,
// then each frame Update and OnGUI with the clock advanced by deltaTime × timeScale; passes in
// touches, keys and NGUI's clicks, and follows Application.LoadLevel to the next scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Player {

    /// <summary>The game scene's mode, kept when it reloads (Replay, Next).</summary>
    public static int mode = 1;

    public static float frameTime = 0.02f;

    private static HashSet<GameObject> awoken = new HashSet<GameObject>();
    private static HashSet<GameObject> started = new HashSet<GameObject>();

    /// <summary>Loads scene number index; a scene that Scenes does not build is loaded empty.</summary>
    public static void Load(int index) {
        GameObject.all.Clear();
        awoken.Clear();
        started.Clear();
        Application.levelToLoad = null;
        Application.loadedLevelName = Scenes.names[index];
        Scenes.Build(index);
        Wake();
    }

    /// <summary>Starts a level of a mode, as the level select would.</summary>
    public static void Play(int gameMode, int level) {
        mode = gameMode;
        GameControlsNew.current_level = level;
        Load(4);
    }

    public static void Frame(params Touch[] touches) {
        Input.touches = touches;
        Time.deltaTime = frameTime * Time.timeScale;
        Time.time += Time.deltaTime;
        Wake();
        Send("Update", null);
        GUI.drawn.Clear();
        Send("OnGUI", null);
        Input.touches = new Touch[0];
        Input.keys.Clear();
        FollowLoad();
    }

    public static void Frames(int count, params Touch[] touches) {
        for (int i = 0; i < count; i++) Frame(touches);
    }

    public static void Press(KeyCode key) {
        Input.keys.Add(key);
        Frame();
    }

    /// <summary>A tap on an NGUI button: its object is sent OnClick.</summary>
    public static void Click(string name) {
        GameObject.Find(name).SendMessage("OnClick");
        FollowLoad();
    }

    /// <summary>A touch on the middle of what OnGUI drew last frame under a name that starts so.</summary>
    public static Touch At(string drawn, TouchPhase phase) {
        Vector2 center = GUI.drawn.Last(d => d.name.StartsWith(drawn)).rect.center;
        return new Touch { position = new Vector2(center.x, Screen.height - center.y), phase = phase };
    }

    /// <summary>A touch that ends on a GUI button drawn last frame, and the frame that sees it.</summary>
    public static void Tap(string drawn) {
        Frame(At(drawn, TouchPhase.Ended));
    }

    /// <summary>Awake, then Start, once for each object as it is first seen active.</summary>
    private static void Wake() {
        while (Send("Awake", awoken) > 0) { }
        while (Send("Start", started) > 0) { }
    }

    private static int Send(string message, HashSet<GameObject> once) {
        int sent = 0;
        foreach (GameObject go in GameObject.all.ToArray()) {
            if (go.activeSelf && (once == null || once.Add(go))) {
                go.SendMessage(message);
                sent++;
            }
        }
        return sent;
    }

    private static void FollowLoad() {
        object level = Application.levelToLoad;
        if (level is string) level = Array.IndexOf(Scenes.names, level);
        if (level != null) Load((int)level);
    }
}
