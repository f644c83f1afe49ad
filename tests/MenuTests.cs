/*
 * Checks the menu (scene 0) and the game modes screen (scene 3), loaded through Player.Load: the
 * labels and language panel for the saved language, choosing English, the store link, and Escape,
 * which quits from the menu and goes back to it from game modes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

    [Theory]
    [InlineData(0, true, "", "", true, false)]
    [InlineData(1, false, "Oyunu Baslat", "Dil", false, true)]
    [InlineData(2, false, "Start Game", "Language", true, false)]
    public void TheMenuShowsTheSavedLanguage(int lang, bool panel, string first, string seventh, bool tr, bool en) {
        PlayerPrefs.SetInt("lang", lang);
        Player.Load(0);
        // Language 0 means none is chosen, so the panel shows and the labels stay empty; a chosen
        // language shows the other language's flag, tr under English and en under Turkish.
        Assert.Equal(panel, Shown("lang_panel"));
        Assert.Equal(first, Text("MenuLabel0"));
        Assert.Equal(seventh, Text("MenuLabel6"));
        Assert.Equal(tr, Shown("tr"));
        Assert.Equal(en, Shown("en"));
    }

    [Fact]
    public void ALanguageTappedIsSavedAndTheMenuReloadsInIt() {
        Player.Load(0);
        Player.Click("lang_en");
        Assert.Equal(2, PlayerPrefs.GetInt("lang"));
        Assert.False(Shown("lang_panel"));
        Assert.Equal("Start Game", Text("MenuLabel0"));
    }

    [Fact]
    public void EscapeQuitsAndTheStoreLinkOpens() {
        Player.Load(0);
        // NewGame opens a store link rather than starting play.
        Player.Click("NewGame");
        Assert.StartsWith("market://details?id=", Application.openedURL);
        Player.Press(KeyCode.Escape);
        Assert.True(Application.quitAsked);
    }

    [Theory]
    [InlineData(0, "|||")]
    [InlineData(2, "Game Modes|Career (Drift)|Career (Parking)|Free (Drift)")]
    public void GameModesShowTheirLabelsInTheLanguage(int lang, string labels) {
        Menu.selected_lang = lang;
        Player.Load(3);
        Assert.Equal(labels, string.Join("|", Text("ModeLabel0"), Text("ModeLabel1"), Text("ModeLabel2"), Text("ModeLabel3")));
    }

    [Fact]
    public void EscapeFromGameModesGoesBackToTheMenu() {
        Player.Load(3);
        Player.Press(KeyCode.Escape);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
