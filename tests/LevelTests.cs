/*
 * Drives a level scene through the Play base: Level sets up a level from its number and an
 * optional second argument, Run plays scripted input lines (clicks at screen points, presses,
 * drags, releases, keys, scrolls, pans, pinches, waits), and Draw takes a start and an end world
 * point for a beam. The assertions then read the built beams and snaps, the money label, the GUI
 * items drawn, the camera and the saved preferences. Within a test each step acts on the state the
 * previous one left, so the order of the calls matters. Several tests load a level again partway
 * through to check what PlayerPrefs carries over.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Finds the beam whose transform sits at the given point, which for a straight beam is the
    /// middle of its two ends: a beam from (-4, -0.5) to (-1, -0.5) is found at (-2.5, -0.5).
    /// Single throws unless exactly one beam is there.
    /// </summary>
    static Beam BeamAt(float x, float y) => Beams.Select(b => b.GetComponent<Beam>()).Single(b => b.transform.position == new Vector3(x, y, 0));

    [Fact]
    public void SetUpFollowsTheLevelRow()
    {
        Level(1);
        Run(TutorialCross);
        // Level 1 starts at 300 of 300 money, three stars, 60 and a 0.005 s physics step. Level 18
        // with a second argument of 1 draws no money and uses 0.0067 s, so each of these values
        // comes from the level's own row.
        Assert.Equal("\"300/300\"", Money);
        Assert.True(Shows("\"★★★\""));
        Assert.True(Shows("\"60\""));
        Assert.Equal(0.005f, Time.fixedDeltaTime);
        Level(18, 1);
        Assert.False(Shows("money_texture"));
        Assert.Equal(0.0067f, Time.fixedDeltaTime);
    }

    [Fact]
    public void TutorialPagesTurnAndClose()
    {
        Level(1);
        Assert.True(Shows("Tutorials0"));
        // An open tutorial page pauses the game at timeScale 0, and closing the last page sets it
        // back to 1.
        Assert.Equal(0, Time.timeScale);
        Run("click 1135 860");
        Assert.True(Shows("Tutorials1"));
        // The click at 1135 moves on one page and the click at 765 goes back one. On the last page
        // the forward button reads Finish and closes the panel.
        Run("click 765 860");
        Assert.True(Shows("Tutorials0"));
        Run("click 1135 860", "click 1135 860");
        Assert.True(Shows("general_button \"Finish\""));
        Run("click 1135 860");
        Assert.False(Shows("Tutorials2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void UnlockPanelShowsInClassicOnlyAndRatePromptAsksUntilAnswered()
    {
        Level(5);
        Assert.True(Shows("Unlocked_thing0"));
        Level(5, 1);
        Assert.False(Shows("Unlocked_thing0"));
        Level(4);
        Assert.True(Shows("Ratemyapp"));
        // Answering with the button at 812 hides the prompt, and it stays away on the next load of
        // level 4.
        Run("click 812 775");
        Assert.False(Shows("Ratemyapp"));
        Level(4);
        Assert.False(Shows("Ratemyapp"));
        // Clearing the saved date lets the prompt appear again. The other button then stores
        // ratetheapp as 1, and the next load shows no prompt.
        PlayerPrefs.SetString("ratemyapp_date", "");
        Level(4);
        Run("click 1092 775");
        Assert.Equal(1, PlayerPrefs.GetInt("ratetheapp"));
        Level(4);
        Assert.False(Shows("Ratemyapp"));
    }

    [Fact]
    public void MaterialsAboveTheLevelAreLockedInClassicAndHiddenInSandbox()
    {
        Level(1);
        Run(TutorialCross, "click 604 90");
        Assert.True(Shows("material_gui_a0"));
        // From level 1 the material menu draws five key icons. With a second argument of 1, no key
        // icon is drawn, and setting 12unlocked brings in the fourth entry but not the fifth.
        Assert.Equal(5, Engine.drawn.Count(d => d.what == "key_texture"));
        Level(5);
        Run(Cross, "click 604 90");
        Assert.True(Shows("material_gui_a1"));
        Level(1, 1);
        Assert.False(Shows("material_gui1"));
        PlayerPrefs.SetInt("12unlocked", 1);
        Level(1, 1);
        Assert.True(Shows("material_gui3"));
        Assert.False(Shows("material_gui4"));
        Assert.False(Shows("key_texture"));
    }

    [Fact]
    public void ADraggedBeamIsPlacedBetweenSnaps()
    {
        Level(1);
        Run(TutorialCross);
        // The drag starts on the anchor at (-4, -0.5) and ends on an empty point, where it gets a
        // new snap marked as base. The beam is base too, goes on layer 8 (the stub's LayerMask
        // calls that Beam_base) and costs 50, so money goes from 300 to 250.
        Draw("-4 -0.5", "-1 -0.5");
        var beam = Beams.Single().GetComponent<Beam>();
        Assert.Equal("Anchor", beam.start.name);
        Assert.Equal(new Vector3(-1, -0.5f, 0), beam.end.transform.position);
        Assert.True(beam.end.GetComponent<Snap_Point>().isBase);
        Assert.True(beam.is_base);
        Assert.Equal(8, beam.gameObject.layer);
        Assert.Equal("\"250/300\"", Money);
        // A beam started from a base snap that is not an anchor is not itself base.
        Draw("-1 -0.5", "-1 1");
        Assert.False(BeamAt(-1, 0.25f).is_base);
    }

    [Fact]
    public void ANarrowScreenLetterboxesTheCameraAndTheLayout()
    {
        Screen.SetResolution(1600, 1200, true);
        Level(1);
        // At 1600 × 1200 the screen's height over width is 0.75, against 1200/1900 ≈ 0.6316 for
        // the 1900 × 1200 layout. So the camera rect's height becomes 0.6316 / 0.75 ≈ 0.842, and
        // GUI points scale by 1600/1900, with half the spare height, 1600 × (0.75 − 0.6316) / 2 ≈
        // 94.7 pixels, added to y.
        Assert.Equal(0.842f, Camera.main.rect.height, 3);
        var cross = Shown("cross_style").rect;
        Assert.Equal((1340 + 37) * 1600 / 1900f, cross.x + cross.width / 2, 1);
        Assert.Equal((360 + 37.5f) * 1600 / 1900f + 1600 * (0.75f - 0.6315789f) / 2, cross.y + cross.height / 2, 1);
        Run($"click {cross.x + 1} {cross.y + 1}");
        Draw("-4 -0.5", "-1 -0.5");
        // The click inside the scaled cross_style rect still hits it, and a beam drawn afterwards
        // still lands at -2.5, so world input maps the same way through the letterboxed camera.
        Assert.Equal(new Vector3(-2.5f, -0.5f, 0), Beams.Single().transform.position);
    }

    [Fact]
    public void TheEndSnapsToHalfUnitsAndIsHeldToTheMaterialLength()
    {
        Level(1);
        Run(TutorialCross);
        // Ends snap to the nearest half unit, so (-2.8, 0.3) becomes (-3, 0.5). A drag to x = 2 is
        // cut to a length of 3 along its direction, so the end stops at x = -1 and the beam's
        // middle is at -2.5.
        Draw("-4 -0.5", "-2.8 0.3");
        Assert.Equal(new Vector3(-3, 0.5f, 0), Beams.Single().GetComponent<Beam>().end.transform.position);
        Draw("-4 -0.5", "2 -0.5");
        Assert.Equal(new Vector3(-1, -0.5f, 0), BeamAt(-2.5f, -0.5f).end.transform.position);
    }

    [Fact]
    public void ABeamIsRefusedOutOfBoundsAcrossGroundOrABeamOrWhenTooShort()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        // Each of these ends turns the preview red, and the release leaves only the first beam.
        // The drag from (-1, -0.5) to (-3, -0.5) runs back along that same beam.
        foreach (var end in new[] { "-7 -0.5", "-4.5 -3", "-3 -0.5" })
        {
            Run("press " + (end == "-3 -0.5" ? "-1 -0.5" : "-4 -0.5"), "drag " + end);
            Assert.Equal(Color.red, Beams.Last().GetComponent<SpriteRenderer>().color);
            Run("release");
            Assert.Single(Beams);
        }
        // A drag of zero length adds no beam and no snap, and money stays at 250.
        Draw("-4 -0.5", "-4 -0.5");
        Assert.Single(Beams);
        Assert.Equal(2, Snaps.Length - 1);
        Assert.Equal("\"250/300\"", Money);
    }

    [Fact]
    public void ABeamThatCannotBeAffordedIsRefused()
    {
        Level(1);
        Run(TutorialCross);
        // Six beams spend the whole 300, so a seventh shows red and is dropped on release.
        Stack(6);
        Assert.Equal("\"0/300\"", Money);
        Run("press -4 2.5", "drag -4 3");
        Assert.Equal(Color.red, Beams.Last().GetComponent<SpriteRenderer>().color);
        Run("release");
        Assert.Equal(6, Beams.Length);
    }

    [Fact]
    public void ABeamEndingOnASnapJoinsIt()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 1");
        // This beam ends on the anchor at (4, -0.5). It shows green while dragged and joins the
        // anchor instead of making a new snap, so its end is the Anchor and the snap count stays
        // at 4.
        Run("press 1.5 1", "drag 4 -0.5");
        Assert.Equal(Color.green, Beams.Last().GetComponent<SpriteRenderer>().color);
        Run("release");
        Assert.Equal("Anchor", BeamAt(2.75f, 0.25f).end.name);
        Assert.Equal(4, Snaps.Length);
    }

    [Fact]
    public void TheEraserRemovesABeamAndTheSnapsNoOtherBeamUses()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 1");
        Run(Eraser);
        Assert.True(Shows("Eraser_a_Button"));
        // Erasing the first beam keeps the snap at (-1, -0.5), which the second beam still uses,
        // and raises money from 200 back to 250.
        Run("press -2.5 -0.5", "release");
        Assert.Single(Beams);
        Assert.Equal(4, Snaps.Length);
        Assert.Equal("\"250/300\"", Money);
        Assert.Equal(3, GameObject.Find("Bomb(Clone)").transform.Find("Burst").GetComponent<ParticleSystem>().particleCount);
        // Erasing the last beam leaves 2 snaps, the same count a restart gives.
        Run("press 0.25 0.25", "release");
        Assert.Empty(Beams);
        Assert.Equal(2, Snaps.Length);
        Run("click 474 90");
        Assert.True(Shows("Eraser_Button"));
        Draw("-4 -0.5", "-1 -0.5");
        Assert.Equal(new Vector2(1, 0.1f), (Vector2)Beams.Single().GetComponent<CapsuleCollider2D>().size);
    }

    [Fact]
    public void UndoTakesBackAPlacedBeamOrRebuildsAnErasedOne()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 1");
        // Undoing a placed beam removes it and the snap it made and gives its 50 back. Undoing an
        // erase rebuilds the beam on its old anchor and leaves money at 250. One more undo takes
        // back the first beam and returns money to 300.
        Run(Undo);
        Assert.Single(Beams);
        Assert.Equal(3, Snaps.Length);
        Assert.Equal("\"250/300\"", Money);
        Run(Eraser, "press -2.5 -0.5", "release", Undo);
        Assert.Equal("Anchor", BeamAt(-2.5f, -0.5f).start.name);
        Assert.Equal("\"250/300\"", Money);
        Run(Undo);
        Assert.Empty(Beams);
        Assert.Equal("\"300/300\"", Money);
        PlayerPrefs.SetInt("17unlocked", 1);
        Level(1, 1);
        Run("click 554 90");
        Draw("-4 -0.5", "4 -0.5");
        Draw("-4 -0.5", "-1.5 1");
        Run(Eraser, "press 0 -0.5", "release");
        Click(1435, 85);
        // After the long beam is erased, the click at (1435, 85) brings it back. Each LineRenderer
        // still ends at its own far point, (-1.5, 1) and (4, -0.5).
        Assert.Equal(new Vector3(-1.5f, 1, 0), BeamAt(-2.75f, 0.25f).GetComponent<LineRenderer>().positions[1]);
        Assert.Equal(new Vector3(4, -0.5f, 0), BeamAt(0, -0.5f).GetComponent<LineRenderer>().positions[1]);
    }

    [Fact]
    public void RestartClearsTheDesignAndResetsTheParts()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        // Restart asks first. Yes then clears the beams, brings snaps back to 2 and money to 300,
        // and returns the car put at (0, 3) to (-6, 0).
        Run("put Car 0 3", Bin);
        Assert.True(Shows("Restart_text"));
        Run(Yes);
        Assert.Empty(Beams);
        Assert.Equal(2, Snaps.Length);
        Assert.Equal("\"300/300\"", Money);
        Assert.Equal(new Vector3(-6, 0, 0), GameObject.Find("Car").transform.position);
        Level(1, 1);
        Draw("-4 -0.5", "-1 -0.5");
        Run(Bin, Yes);
        Stack(7);
        // Seven stacked beams all stay here, one more than 300 pays for in level 1.
        Assert.Equal(7, Beams.Length);
    }

    // Draws a column of half-unit wood beams up from anchor (-4, -0.5), on top of any already there.
    static void Stack(int count)
    {
        // i starts at the current beam count, so the column keeps going up. With no beams yet, the
        // first runs from y = -0.5 to 0 and the sixth from 2 to 2.5. Beams.Length is read only
        // once, so the beams this loop adds don't move the end.
        for (int i = Beams.Length, end = i + count; i < end; i++)
            Draw("-4 " + (i / 2f - 0.5f), "-4 " + (i / 2f));
    }

    [Fact]
    public void SavedDesignLoadsBackPerLevelAndModeWithItsCost()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 1");
        // Saving, restarting and loading brings back both beams and charges for them again, so
        // money reads 200 rather than 300.
        Run(Save, Bin, Yes, Load);
        Assert.Equal(2, Beams.Length);
        Assert.Equal("\"200/300\"", Money);
        Run(Save);
        Assert.True(Shows("Save_text"));
        // Saving over a design and loading over built beams each ask first, through the Save_text
        // and Load_text panels, and Yes goes ahead.
        Run(Yes, Load);
        Assert.True(Shows("Load_text"));
        Run(Yes);
        Assert.Equal(2, Beams.Length);
        Level(1, 1);
        Run(Load);
        Assert.Empty(Beams);
        Stack(5);
        // Designs are kept apart by level and second argument, so this one loads nothing from the
        // earlier save. After five beams are saved, R reloads the level and Load restores them, so
        // Stack(2) goes from five to seven.
        Run(Save, "key R", Load);
        Stack(2);
        Assert.Equal(7, Beams.Length);
    }

    [Fact]
    public void SavedRecordsOfEachAnchorKindLoadBack()
    {
        PlayerPrefs.SetInt("17unlocked", 1);
        Level(1, 1);
        Run("click 554 90");
        Draw("-4 -0.5", "4 -0.5");
        Run(Save, Bin, Yes, Load);
        Assert.True(BeamAt(0, -0.5f).is_rope);
        Run("click 164 90");
        Draw("-4 -0.5", "-1.5 1");
        Draw("-1.5 1", "1.5 1");
        Draw("1.5 1", "4 -0.5");
        // Saving under a culture that writes decimals with a comma must still load back the same
        // positions, so the save can't depend on the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Run(Save, Yes, Bin, Yes, Load);
        Assert.True(BeamAt(0, -0.5f).is_rope);
        Assert.Equal("Anchor", BeamAt(0, -0.5f).start.name);
        Assert.Equal("Anchor", BeamAt(0, -0.5f).end.name);
        Assert.Equal("Anchor", BeamAt(-2.75f, 0.25f).start.name);
        // Assert.Same checks that the joints between the three wood beams come back as shared snap
        // objects, not as copies.
        Assert.Same(BeamAt(-2.75f, 0.25f).end, BeamAt(0, 1).start);
        Assert.Same(BeamAt(0, 1).end, BeamAt(2.75f, 0.25f).start);
        Assert.Equal(new Vector3(4, -0.5f, 0), BeamAt(2.75f, 0.25f).end.transform.position);
    }

    [Fact]
    public void OptionsSlidersActAtOnceAndAreSavedOnClose()
    {
        Level(1);
        Run(TutorialCross, Options, "click 945 510", "click 945 635", "click 881 760", "click 785 885");
        Assert.Equal(0.5f, GameObject.Find("Musics").GetComponent<AudioSource>().volume);
        Camera.main.GetComponent<general>().masterMixer.GetFloat("musicVol", out float decibels);
        // The sliders act at once. Music volume becomes 0.5, and the mixer gets 20 × log10(0.5) ≈
        // -6.02 dB.
        Assert.Equal(-6.02f, decibels, 2);
        Assert.False(PlayerPrefs.HasKey("sound"));
        Run(Cross);
        // Nothing is stored until the cross closes the panel. Then sound, sensitivity and quality
        // 2 are saved, the frame rate is capped at 30 and the Particles object is gone.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("sensitivity"));
        Assert.Equal(2, PlayerPrefs.GetInt("quality"));
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Null(GameObject.Find("Particles"));
        Run(Options, "click 1264 885", "key Escape");
        // Escape also closes Options with a save, here a sensitivity of 1.5 set by the click at
        // 1264.
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("sensitivity"), 2);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelAndClosesAnyOpenPanel()
    {
        Level(1);
        // While the tutorial is open, Escape closes it rather than opening the quit panel.
        Run("key Escape");
        Assert.False(Shows("Tutorials0"));
        foreach (var open in new[] { Bin, Options, "click 130 190" })
        {
            Run(open, "key Escape");
            // After each opener (the bin, options and the button at 130, 190) comes Escape. The
            // check passes only if none of the four panel names is shown and the game runs at
            // timeScale 1.
            Assert.DoesNotContain(new[] { "Restart_text", "Options_texture", "Ads_texture", "Quit_text" }, Shows);
            Assert.Equal(1, Time.timeScale);
        }
        Run("key Escape");
        Assert.True(Shows("Quit_text"));
        // Confirming quit reaches scene 0 after a one-second wait.
        Run("click 812 735", "wait 1");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void TheCameraZoomsAndPansWithinTheLevelLimits()
    {
        Level(1);
        Run(TutorialCross, "scroll -200");
        var camera = Camera.main;
        // A large scroll out stops at size 10.
        Assert.Equal(10, camera.orthographicSize, 3);
        Assert.Equal(4, camera.transform.position.y, 3);
        Run("scroll 5");
        Assert.Equal(8.5f, camera.orthographicSize, 3);
        Run("pan 950 600 1250 600");
        Assert.Equal(-4.25f, camera.transform.position.x, 3);
        Run("pan 950 600 -5000 1200");
        // With size 8.5 on a 1900 × 1200 screen the half width is 8.5 × 1900/1200 ≈ 13.46. So x
        // stops at 29.5 − 13.46 ≈ 16.04 and y at 16 − 8.5 = 7.5, where the view's edges meet x =
        // 29.5 and y = 16.
        Assert.Equal(29.5f - 8.5f * 1.5833334f, camera.transform.position.x, 3);
        Assert.Equal(16 - 8.5f, camera.transform.position.y, 3);
        Run("pinch 1000");
        // Pinching is held between sizes 4 and 10.
        Assert.Equal(4, camera.orthographicSize, 3);
        Run("pinch -900");
        Assert.Equal(10, camera.orthographicSize, 3);
        Assert.Equal(6, camera.transform.position.y, 3);
    }

    [Fact]
    public void RReloadsTheLevel()
    {
        Level(1);
        Run(TutorialCross);
        Draw("-4 -0.5", "-1 -0.5");
        Run("key R");
        // R loads scene 1 again from scratch: the drawn beam is gone and the tutorial opens once
        // more.
        Assert.Equal(1, Scene);
        Assert.Empty(Beams);
        Assert.True(Shows("Tutorials0"));
    }

    [Fact]
    public void AdsRewardTheLevelPrizeOnceAndInterstitialsWait180Seconds()
    {
        Level(1);
        Run(TutorialCross, "click 130 190");
        // With the stub's default of no network and no ad ready, the ads button shows the first
        // result panel.
        Assert.True(Shows("Ads_Results0"));
        Run(Cross);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        Run("click 130 190");
        Assert.True(Shows("Ads_Results2"));
        Assert.True(Shows("\"+50\""));
        Run(Cross);
        // A finished ad adds the +50 prize, so money reads 350, over the 300 total. The button
        // then stays hidden, and a restart keeps 350.
        Assert.Equal("\"350/300\"", Money);
        Assert.False(Shows("Ads_Button"));
        Run(Bin, Yes);
        Assert.Equal("\"350/300\"", Money);
        int shown = Advertisement.shown;
        Run(Car, Car, Car, Car);
        // Across four car runs the shown count rises by exactly one.
        Assert.Equal(shown + 1, Advertisement.shown);
    }
}
