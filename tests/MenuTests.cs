/*
 * Drives the main menu through host commands and checks what the last frame drew, the PlayerPrefs
 * it wrote and the active scene index. Each test starts from the host that Play's constructor
 * starts, presses buttons with the click commands below and reads results through Shows, Shown,
 * Find and Scene. Two tests pass a temporary file to Host.Start so that values written in one
 * start can be read back by a later one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    const string Play = "click 950 725", Classic = "click 950 755", Sandbox = "click 950 855", Level1 = "click 436 281",
        Level2 = "click 686 281", Credits = "click 950 1098", ModeCross = "click 1254 644", MusicButton = "click 1650 150",
        NextPage = "click 1655 608", PreviousPage = "click 225 608";

    [Fact]
    public void FirstRunSetsMusicAndQualityAndLaterRunsApplyThem()
    {
        // The second Host.Start with the same path must see the values saved in between, which is
        // how the test tells a first run, writing music 1 and quality 5, from a later one that
        // applies volume 0.25 and quality 2.
        var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Host.Start(file);
        Assert.Equal(1, PlayerPrefs.GetFloat("music"));
        Assert.Equal(5, PlayerPrefs.GetInt("quality"));
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        PlayerPrefs.SetFloat("music", 0.25f);
        PlayerPrefs.SetInt("quality", 2);
        PlayerPrefs.Save();
        Host.Start(file);
        File.Delete(file);
        Assert.Equal(0.25f, Find<AudioSource>("Musics").volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void PagesChangeThroughAFadeAndGoBackByCrossOrEscape()
    {
        // Click stops after one frame, so five frames later the main buttons are still fading with
        // alpha below 1; thirty frames after that the mode page is fully shown.
        Click(950, 725);
        Run("wait 5");
        Assert.True(Shown("button_style").color.a < 1);
        Run("wait 30");
        Assert.True(Shows("game_select"));
        Assert.Equal(1, Shown("cross_style").color.a, 1);
        Run(ModeCross);
        Assert.True(Shows("button_style"));
        Run(Credits);
        Assert.True(Shows("Credits_menu"));
        // Escape goes back one page: from credits to the main page here, and from the level page
        // to the mode page below.
        Run("key Escape");
        Assert.True(Shows("button_style"));
        Run(Play, Classic, "key Escape");
        Assert.True(Shows("game_select"));
    }

    [Fact]
    public void MusicButtonMutesAndUnmutesAndKeepsTheVolume()
    {
        // Muting moves the current volume of 1 into saved_music, and unmuting from the mode page
        // restores it; the mute icon must still be drawn after scene 0 is reloaded.
        Run(MusicButton);
        Assert.Equal(0, Find<AudioSource>("Musics").volume);
        Assert.Equal(0, PlayerPrefs.GetFloat("music"));
        Assert.Equal(1, PlayerPrefs.GetFloat("saved_music"));
        Assert.True(Shows("nomusic"));
        SceneManager.LoadScene(0);
        Run("wait 2");
        Assert.True(Shows("nomusic"));
        Run(Play, MusicButton);
        Assert.Equal(1, Find<AudioSource>("Musics").volume);
        Assert.Equal(1, PlayerPrefs.GetFloat("music"));
        Assert.True(Shows("music"));
        Run(Classic);
        Assert.False(Shows("music"));
    }

    [Fact]
    public void ModeButtonsOpenTheLevelPageInTheirMode()
    {
        Run(Play, Classic);
        Assert.True(Shows("star0"));
        // The level page's cross is at a different position from the mode page's, hence its own
        // command; sandbox draws star4 where classic drew star0, and opening a level from it
        // stores gametype 1.
        Run(ModeCrossOnLevelPage, Play, Sandbox);
        Assert.True(Shows("star4"));
        Assert.False(Shows("star0"));
        Run(Level1);
        Assert.Equal(1, PlayerPrefs.GetInt("gametype"));
    }

    const string ModeCrossOnLevelPage = "click 1665 115";

    [Fact]
    public void LevelPageShowsLocksAndStarsAndOpensALevelBehindTheOverlay()
    {
        PlayerPrefs.SetInt("1star", 3);
        Run(Play, Classic);
        Assert.True(Shows("star3"));
        // A locked level button is drawn at alpha 0.2 and clicking it leaves scene 0; once
        // 2unlocked is set, the next frame draws it at full alpha.
        Assert.Equal(0.2f, Shown("level_style \"2\"").color.a, 2);
        Run(Level2);
        Assert.Equal(0, Scene);
        PlayerPrefs.SetInt("2unlocked", 1);
        Run("wait 1");
        Assert.Equal(1, Shown("level_style \"2\"").color.a);
        // The single-frame click shows the loading overlay while scene 0 is still active; one
        // frame later level 2 is loaded with classic gametype 0.
        Click(686, 281);
        Assert.True(Shows("loading_menu"));
        Assert.Equal(0, Scene);
        Run("wait 1");
        Assert.Equal(2, Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("gametype"));
    }

    [Fact]
    public void PageArrowsStopAtBothEnds()
    {
        // PreviousPage on the first page keeps level 1 shown, and the second NextPage still ends
        // at level 25 with no 26.
        Run(Play, Classic, PreviousPage);
        Assert.True(Shows("level_style \"1\""));
        Run(NextPage, NextPage);
        Assert.True(Shows("level_style \"16\""));
        Assert.True(Shows("level_style \"25\""));
        Assert.False(Shows("level_style \"26\""));
        Run(PreviousPage, PreviousPage);
        Assert.True(Shows("level_style \"15\""));
    }

    [Fact]
    public void ComingBackFromALevelOpensTheLevelPageInTheSameModeOnce()
    {
        // After leaving the sandbox level the menu draws star4 as the sandbox page did and clears
        // level_menu to 0, so a fresh start lands on the main page.
        Run(Play, Sandbox, Level1, "key Escape", "click 812 735");
        Assert.Equal(0, Scene);
        Assert.True(Shows("star4"));
        Assert.Equal(0, PlayerPrefs.GetInt("level_menu"));
        Host.Start(null);
        Assert.True(Shows("button_style"));
    }

    [Fact]
    public void EscapeOnTheMainPageSavesAndQuits()
    {
        var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Host.Start(file);
        // Escape on the main page sets Engine.quit; reading the file back with PlayerPrefs.Use
        // shows the mute was written before quitting.
        Run(MusicButton, "key Escape");
        Assert.True(Engine.quit);
        PlayerPrefs.Use(file);
        File.Delete(file);
        Assert.Equal(0, PlayerPrefs.GetFloat("music"));
    }

    [Fact]
    public void OneMusicObjectSurvivesSceneChanges()
    {
        // Captured before the round trip so the assertions can demand exactly one object named
        // Musics or carrying Music, and that it is the same instance.
        var music = GameObject.Find("Musics");
        Run(Play, Classic, Level1, "click 1377 397", "key Escape", "click 812 735");
        Assert.Equal(0, Scene);
        Assert.Single(Engine.Objects, g => g.name == "Musics" || g.GetComponent<Music>() != null);
        Assert.Same(music, GameObject.Find("Musics"));
    }
}
