/*
 * Checks the in-game screens: the pause menu and its buttons, where Levels and Escape lead for
 * each mode, and the success and failure screens with their saved stars, store link and Next and
 * Home buttons. Buttons are pressed with Player.Tap on their drawn names.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest {

    [Fact]
    public void PauseStopsTheClockAndOffersReplayLevelsHomeAndSound() {
        Player.Play(1, 1);
        Player.Frame();
        Player.Tap("btn_sr");
        // Pause slows time to 0.0001 rather than stopping it at 0, and it draws the buttons in
        // this order.
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal("btn_sr btn_replay btn_levels btn_home btn_sound", string.Join(" ", GUI.drawn.Where(d => d.name.StartsWith("btn_")).Select(d => d.name)));
        Player.Tap("btn_sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Menu.soundState);
        Player.Tap("btn_sound");
        Assert.Equal(1f, AudioListener.volume);
        Player.Tap("btn_sr");
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain(GUI.drawn, d => d.name == "btn_replay");
        GameObject car = Car();
        Player.Tap("btn_sr");
        Player.Tap("btn_replay");
        // Replay builds a new car object and runs time at 1 again.
        Assert.NotSame(car, Car());
        Assert.Equal(1f, Time.timeScale);
        Player.Frame();
        Player.Tap("btn_sr");
        Player.Tap("btn_home");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(1, "ParkingLevels", "ParkingLevels")]
    [InlineData(2, "DriftLevels", "DriftLevels")]
    [InlineData(3, "GameModes", "GameModes")]
    public void LevelsAndEscapeLeadToTheScenesOfTheMode(int mode, string levels, string escape) {
        Player.Play(mode, 1);
        Player.Frame();
        Player.Tap("btn_sr");
        Player.Tap("btn_levels");
        Assert.Equal(levels, Application.loadedLevelName);
        Player.Play(mode, 1);
        Player.Press(KeyCode.Escape);
        Assert.Equal(escape, Application.loadedLevelName);
    }

    [Fact]
    public void SuccessDrawsAndSavesTheStarsOnceAndNextPlaysTheNextLevel() {
        Player.Play(1, 5);
        Player.Frame();
        Park();
        // Three frames after parking, level 5 shows three stars, saves them with the completed
        // flag and counts one AirScript showing.
        Player.Frames(3);
        Assert.Contains(GUI.drawn, d => d.name == "star_bg_3");
        Assert.Equal(3, StarsSaved("Parking_Game 5"));
        Assert.True(MadLevelProfile.GetLevelBoolean("Parking_Game 5", "completed"));
        Assert.Equal(1, AirScript.shown);
        PlayerPrefs.DeleteAll();
        // After the saved data is wiped, another frame saves nothing, so the stars are written
        // only once.
        Player.Frame();
        Assert.Equal(0, StarsSaved("Parking_Game 5"));
        Player.Tap("gs_reklam");
        Assert.Equal("market://details?id=com.example.racinggame", Application.openedURL);
        Player.Tap("btn_next");
        Assert.Equal(6, GameControlsNew.current_level);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.False(GameControlsNew.end_game_state);
    }

    [Fact]
    public void FailureSaysTryAgainAndNextStaysOff() {
        Player.Play(1, 5);
        // Dropping the car to y = -5 fails the level within two frames.
        Car().transform.position = new Vector3(0f, -5f, 0f);
        Player.Frames(2);
        Assert.Equal("Try Again", Drawn("eg_text"));
        Assert.Equal(0, StarsSaved("Parking_Game 5"));
        Player.Tap("btn_next");
        // After a failure Next does nothing, so the level stays 5 and the end state holds, while
        // Home clears it.
        Assert.Equal(5, GameControlsNew.current_level);
        Assert.True(GameControlsNew.end_game_state);
        Player.Tap("btn_home");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.False(GameControlsNew.end_game_state);
    }
}
