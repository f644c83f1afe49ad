/*
 * Checks the garage scene loaded with Player.Load(2). It covers the star total read from the saved
 * level profile, the star thresholds and rate gift that open tires, spoilers and colours, what
 * tapping these saves and shows, the labels in the chosen language, and the store link and Escape
 * back to the menu.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest {

    [Fact]
    public void StarsAreCountedFromTheProfile() {
        MadLevelProfile.SetLevelBoolean("Parking_Game 1", "star_1", true);
        MadLevelProfile.SetLevelBoolean("Parking_Game 1", "star_2", true);
        Player.Load(2);
        // Two stars saved for level 1 read as 2 of 75.
        Assert.Equal("2/75", Text("LabelStars"));
    }

    [Fact]
    public void LocksOpenAtTheirThresholdsAndSpoilerSixWithTheGift() {
        // Earn(30) saves three stars on each of levels 1 to 10, and language 1 gives the Turkish
        // labels checked below.
        Earn(30);
        PlayerPrefs.SetInt("rategift", 1);
        Menu.selected_lang = 1;
        Player.Load(2);
        // Tire 2 at its 30, tire 3 below its 100, spoiler 2 above its 10.
        Assert.False(Shown("TireLock0"));
        Assert.Equal("", Text("Tire2Lbl"));
        Assert.True(Shown("TireLock1"));
        Assert.Equal("100", Text("Tire3Lbl"));
        Assert.False(Shown("SpoilerLock0"));
        // Lock numbers run two below label numbers: SpoilerLock4 goes with Spoiler6Lbl, and
        // SpoilerLock5 goes with Spoiler7Lbl, which the gift opens and clears.
        Assert.True(Shown("SpoilerLock4"));
        Assert.Equal("120", Text("Spoiler6Lbl"));
        Assert.False(Shown("SpoilerLock5"));
        Assert.Equal("", Text("Spoiler7Lbl"));
        Assert.Equal("Oyunu Baslat", Text("labelStart"));
        Assert.Equal("Hediye icin oy ver", Text("labelRateGift"));
        Player.Press(KeyCode.Escape);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedTireDoesNothingAndAnOpenOneIsShownAlone() {
        Player.Load(2);
        Player.Click("Tire2");
        // With no stars the tap saves nothing, so the -1 default comes back.
        Assert.Equal(-1, PlayerPrefs.GetInt("selected_tire", -1));
        Earn(30);
        Player.Load(2);
        Player.Click("Tire2");
        // Tire2 saves index 1, one below its name, and swaps the shown tires to tires2_0.
        Assert.Equal(1, PlayerPrefs.GetInt("selected_tire"));
        Assert.True(Shown("tires2_0"));
        Assert.False(Shown("tires1_0"));
    }

    [Fact]
    public void ALockedSpoilerDoesNothingAndSpoilerSixOpensWithTheGift() {
        Player.Load(2);
        Player.Click("Spoiler7");
        Assert.Equal(-1, PlayerPrefs.GetInt("selected_spoiler", -1));
        PlayerPrefs.SetInt("rategift", 1);
        Player.Load(2);
        Player.Click("Spoiler7");
        Assert.Equal(6, PlayerPrefs.GetInt("selected_spoiler"));
        Assert.True(Shown("spoiler_6"));
        Assert.False(Shown("spoiler_0"));
    }

    [Fact]
    public void AnOpenColourPaintsTheBodyAndIsSaved() {
        Player.Load(2);
        Material body = GameObject.Find("BBody").renderer.materials[0];
        Player.Click("Color2");
        // With no stars, Color2 leaves the body grey and saves no red channel; Color1 then paints
        // white and saves all four channels, whose product is 1.
        Assert.Equal(Color.grey, body.GetColor("_Color"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("cr"));
        Player.Click("Color1");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), body.GetColor("_Color"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("cr") * PlayerPrefs.GetFloat("cg") * PlayerPrefs.GetFloat("cb") * PlayerPrefs.GetFloat("ca"));
    }

    [Fact]
    public void RateForGiftOpensTheStoreAndSavesTheGift() {
        Player.Load(2);
        Player.Click("labelRateGift");
        Assert.Equal("market://details?id=com.example.racinggame", Application.openedURL);
        Assert.Equal(1, PlayerPrefs.GetInt("rategift"));
    }
}
