using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install: nothing saved, the clock running, sound on.</summary>
public abstract class GameTest {

    protected GameTest() {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Menu.selected_lang = 0;
        Menu.soundState = true;
        AudioListener.volume = 1f;
        Application.openedURL = null;
        Application.quitAsked = false;
        AirScript.shown = 0;
    }

    protected static bool Shown(string name) {
        return GameObject.Find(name) != null;
    }

    protected static string Text(string name) {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    protected static GameObject Car() {
        return GameObject.Find("Car");
    }

    protected static Touch Finger(float x, float y, TouchPhase phase) {
        return new Touch { position = new Vector2(x, y), phase = phase };
    }

    /// <summary>Saves all three stars of the first count / 3 levels.</summary>
    protected static void Earn(int count) {
        for (int i = 0; i < count; i++) MadLevelProfile.SetLevelBoolean("Parking_Game " + (i / 3 + 1), "star_" + (i % 3 + 1), true);
    }

    protected static int StarsSaved(string level) {
        return new[] { "star_1", "star_2", "star_3" }.Count(p => MadLevelProfile.GetLevelBoolean(level, p));
    }

    protected static string Drawn(string name) {
        return GUI.drawn.Last(d => d.name == name).text;
    }

    protected static void Hit(GameObject other) {
        Car().SendMessage("OnCollisionEnter", new Collision { gameObject = other });
    }

    /// <summary>Brings the car to rest on the park spot through the finish trigger.</summary>
    protected static void Park() {
        Car().transform.position = new Vector3(10f, 0.5f, 30f);
        Car().SendMessage("OnTriggerEnter", GameObject.Find("finish_trigger").GetComponent<Collider>());
        Player.Frames(2);
    }
}
