/*
 * Plays levels through host commands: each test builds beams, toggles between building and running
 * with the car button, moves bodies with put and applies loads, then checks joints, body
 * constraints, sounds, drawn panels and the stars and unlocks stored in PlayerPrefs. Bridge is the
 * shared classic setup on level 1, and All gathers components from every object with a given name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    const string Retry = "click 950 760", Levels = "click 800 760", Next = "click 1100 760";

    // Level 1 in classic with a bridge of three beams, 150 spent.
    static void Bridge()
    {
        Level(1);
        Run(TutorialCross);
        // The three beams meet end to end at -1 and 2, spanning from -4 to 4 along y -0.5.
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "2 -0.5");
        Draw("2 -0.5", "4 -0.5");
    }

    static GameObject TheCar => GameObject.Find("Car");
    /// <summary>
    /// Gathers every T from every object with that name, in Engine.Objects order; empty when
    /// nothing matches.
    /// </summary>
    static T[] All<T>(string name) where T : class => Engine.Objects.Where(g => g.name == name).SelectMany(g => g.GetComponents<T>()).ToArray();

    [Fact]
    public void TheCarButtonStartsTheRunAndThePenPutsEverythingBack()
    {
        Bridge();
        // The eraser is picked before the run, yet a press on the beam during the run removes
        // nothing; the same press after going back erases it, leaving two beams.
        Run(Eraser, Car, "press -2.5 -0.5", "release");
        Assert.Equal(3, Beams.Length);
        Assert.True(Shows("Pen_Button"));
        Assert.False(GameObject.Find("Grid"));
        Assert.Equal(RigidbodyConstraints2D.None, TheCar.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(4, All<Joint2D>("0").Length);
        // During the run the anchor stays frozen while the car, the object named 1 and the balloon
        // are released; going back removes every beam joint and freezes the car again.
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, GameObject.Find("Anchor").GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(RigidbodyConstraints2D.None, All<Rigidbody2D>("1")[0].constraints);
        Assert.Equal(RigidbodyConstraints2D.None, GameObject.Find("Baloon").GetComponent<Rigidbody2D>().constraints);
        Run("click 1590 85");
        Assert.True(Shows("Car_Button"));
        Assert.True(GameObject.Find("Grid"));
        Assert.Empty(Beams.SelectMany(b => b.GetComponents<Joint2D>()));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, TheCar.GetComponent<Rigidbody2D>().constraints);
        Run("press -2.5 -0.5", "release");
        Assert.Equal(2, Beams.Length);
    }

    [Fact]
    public void ACarInTheFinishWinsStarsAndUnlocksTheNextLevel()
    {
        Bridge();
        // Putting the car at 6, 0.5 reaches the finish: 1star becomes 3 and level 2 unlocks; Retry
        // hides the panel and puts the car back at -6, 0, and Levels returns to a menu where level
        // 2 opens.
        Run(Car, "put Car 6 0.5");
        Assert.True(Shows("finished"));
        Assert.True(Shows("stars3"));
        Assert.Equal(3, PlayerPrefs.GetInt("1star"));
        Assert.Equal(1, PlayerPrefs.GetInt("2unlocked"));
        Run(Retry);
        Assert.False(Shows("finished"));
        Assert.Equal(new Vector3(-6, 0, 0), TheCar.transform.position);
        Run(Car, "put Car 6 0.5", Levels, "wait 1");
        Assert.Equal(0, Scene);
        Assert.Equal(1, Shown("level_style \"2\"").color.a);
        Assert.True(Shows("star3"));
        Run("click 686 281", "wait 1");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void StarsFollowTheMoneySpentAndOnlyTheBestAreKept()
    {
        Bridge();
        // Each extra beam costs a star; a later one-star win leaves 1star at 2, undoing both
        // extras wins three again, and a following two-star win leaves 3 stored, so only a higher
        // count replaces it.
        Draw("-1 -0.5", "-1 1");
        Run(Car, "put Car 6 0.5");
        Assert.True(Shows("stars2"));
        Run(Retry);
        Draw("2 -0.5", "2 1");
        Run(Car, "put Car 6 0.5");
        Assert.True(Shows("stars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("1star"));
        Run(Retry, Undo, Undo, Car, "put Car 6 0.5");
        Assert.Equal(3, PlayerPrefs.GetInt("1star"));
        Run(Retry);
        Draw("-1 -0.5", "-1 1");
        Run(Car, "put Car 6 0.5");
        Assert.True(Shows("stars2"));
        Assert.Equal(3, PlayerPrefs.GetInt("1star"));
    }

    [Fact]
    public void TheWinWaitsForEveryCarAndComesInClassicOnly()
    {
        // Engine.loaded runs on the level load and adds a second car named Trailer at -8, 0; the
        // win must wait until it also reaches the finish.
        Engine.loaded = i => Object.Instantiate(GameObject.Find("Car"), new Vector3(-8, 0, 0), Quaternion.identity).name = "Trailer";
        Bridge();
        Run(Car, "put Car 6 0.5");
        Assert.False(Shows("finished"));
        Run("put Trailer 6 0.5");
        Assert.True(Shows("finished"));
        // Cleared before the sandbox load so that level has one car; in sandbox the finish draws
        // no panel.
        Engine.loaded = null;
        Level(1, 1);
        Run(Car, "put Car 6 0.5");
        Assert.False(Shows("finished"));
    }

    [Fact]
    public void ACarInTheEndZoneLosesOncePerRun()
    {
        Bridge();
        // At 0, -5.5 the car is in the end zone: failed is drawn, the camera's second AudioSource
        // and the end sound play, and the end collider is disabled so it cannot fire again this
        // run; Retry enables it, and a loss records no stars, so level 1 still shows star0.
        Run(Car, "put Car 0 -5.5");
        Assert.True(Shows("failed"));
        Assert.True(Camera.main.GetComponents<AudioSource>()[1].isPlaying);
        Assert.True(GameObject.Find("end").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("end").GetComponent<BoxCollider2D>().enabled);
        Run(Retry);
        Assert.False(Shows("failed"));
        Assert.True(GameObject.Find("end").GetComponent<BoxCollider2D>().enabled);
        Run(Car, "put Car 0 -5.5", Levels, "wait 1");
        Assert.Equal(0, Scene);
        Assert.True(Shows("star0"));
    }

    [Fact]
    public void NextLoadsTheFollowingLevelButNotAfterTheLast()
    {
        Bridge();
        Run(Car, "put Car 6 0.5", Next, "wait 1");
        Assert.Equal(2, Scene);
        Level(25);
        Run(Car, "put Car 24.5 3.5");
        // On level 25 Next is grey and clicking it keeps scene 25.
        Assert.Equal(Color.gray, Shown("Next_Button").color);
        Run(Next, "wait 1");
        Assert.Equal(25, Scene);
    }

    [Fact]
    public void EachMaterialGetsItsJoints()
    {
        // Level 22 is unlocked before the sandbox load; the clicks at y 90 change the material
        // between drawings, and each beam is then found by its material number.
        PlayerPrefs.SetInt("22unlocked", 1);
        Level(1, 1);
        Draw("-4 -0.5", "-1 -0.5");
        Run("click 814 90");
        Draw("-4 -0.5", "-4 2.5");
        Run("click 684 90");
        Draw("-1 -0.5", "4 -0.5");
        Run("click 554 90");
        Draw("4 -0.5", "4 2");
        Run(Car);
        var beam = Beams.Single(b => b.GetComponent<Beam>().material == 0);
        // Material 0 gets two hinges anchored at 0.625 and -0.625 plus springs of frequency 0 and
        // damping 1; material 5 gets no hinge and springs of 50 and 0.8.
        Assert.Equal(new[] { 0.625f, -0.625f }, beam.GetComponents<HingeJoint2D>().Select(h => h.anchor.x));
        Assert.All(beam.GetComponents<SpringJoint2D>(), s => Assert.Equal((0f, 1f), (s.frequency, s.dampingRatio)));
        var spring = Beams.Single(b => b.GetComponent<Beam>().material == 5);
        Assert.Empty(spring.GetComponents<HingeJoint2D>());
        Assert.All(spring.GetComponents<SpringJoint2D>(), s => Assert.Equal((50f, 0.8f), (s.frequency, s.dampingRatio)));
        // Materials 3 and 4 get two joints each, with springs of 5, 0.3 and 10, 0.6, and their
        // capsule collider turned off.
        foreach (var (material, frequency, damping) in new[] { (3, 5f, 0.3f), (4, 10f, 0.6f) })
        {
            var rope = Beams.Single(b => b.GetComponent<Beam>().material == material);
            Assert.All(rope.GetComponents<SpringJoint2D>(), s => Assert.Equal((frequency, damping), (s.frequency, s.dampingRatio)));
            Assert.Equal(2, rope.GetComponents<Joint2D>().Length);
            Assert.False(rope.GetComponent<CapsuleCollider2D>().enabled);
        }
    }

    [Fact]
    public void ALoadTintsABeamAndPastItsBreakForceBreaksItWithABurst()
    {
        Bridge();
        // A load of 500 on beam 0 tints it to (1, 0.5, 0.5); 1500 passes its break force, removing
        // its joints, playing its sound and leaving a burst at each end, -4 and -1, all gone after
        // sixty frames.
        Run(Car, "load 0 500");
        Assert.Equal(new Color(1, 0.5f, 0.5f, 1), All<SpriteRenderer>("0")[0].color);
        Run("load 0 1500");
        Assert.Empty(All<Joint2D>("0"));
        Assert.True(All<AudioSource>("0")[0].isPlaying);
        var bursts = Engine.Objects.Where(g => g.name == "Bomb(Clone)").ToArray();
        Assert.Contains(bursts, b => b.transform.position == new Vector3(-4, -0.5f, 0));
        Assert.Contains(bursts, b => b.transform.position == new Vector3(-1, -0.5f, 0));
        Assert.Equal(3, bursts[0].transform.Find("Burst3").GetComponent<ParticleSystem>().particleCount);
        Run("wait 60");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "Bomb(Clone)");
    }

    [Fact]
    public void ARopeSlackensWhenItsAnchorComesCloserAndHidesWhenItBreaks()
    {
        PlayerPrefs.SetInt("17unlocked", 1);
        Level(1, 1);
        Run("click 554 90");
        Draw("-4 -0.5", "-1 -0.5");
        // With the anchor at -3.5, nearer than the beam end at -4, the spring is disabled so the
        // rope is slack; at -4.5 it pulls again, and a break hides its line until building
        // resumes.
        Run(Car, "put Anchor -3.5 -0.5");
        var spring = All<SpringJoint2D>("0")[0];
        Assert.False(spring.enabled);
        Run("put Anchor -4.5 -0.5");
        Assert.True(spring.enabled);
        Run("load 0 5000");
        Assert.False(All<LineRenderer>("0")[0].enabled);
        Run("click 1590 85");
        Assert.True(All<LineRenderer>("0")[0].enabled);
    }

    [Fact]
    public void ResetRemovesTheJointsAndRestoresEveryPose()
    {
        Bridge();
        // Bodies are moved and a tire spun during the run; going back must restore each pose, so
        // the object named 1 returns from (1, 1) to (2, -0.5), and stop spin and motors.
        Run(Car, "put 1 1 1", "put Baloon 0 -3", "put Car 2 -3");
        GameObject.Find("FrontTire").GetComponent<Rigidbody2D>().angularVelocity = 5;
        Run("click 1590 85");
        Assert.Equal(new Vector3(2, -0.5f, 0), All<Transform>("1")[0].position);
        Assert.Equal(new Vector3(5, 2.5f, 0), GameObject.Find("Baloon").transform.position);
        Assert.Equal(new Vector3(-6, 0, 0), TheCar.transform.position);
        Assert.Equal(0, GameObject.Find("FrontTire").GetComponent<Rigidbody2D>().angularVelocity);
        Assert.All(TheCar.GetComponents<WheelJoint2D>(), w => Assert.False(w.useMotor));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, All<Rigidbody2D>("1")[0].constraints);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, GameObject.Find("Baloon").GetComponent<Rigidbody2D>().constraints);
        Assert.Empty(Beams.SelectMany(b => b.GetComponents<Joint2D>()));
    }

    [Fact]
    public void TheCarDrivesItsMotorsUntilItFallsBelowTheLevel()
    {
        Bridge();
        Run(Car);
        // Each wheel joint drives at speed -600 with torque 1000 while the engine sound plays;
        // below the level at y -7 the sound stops and the speed drops to 0.
        Assert.All(TheCar.GetComponents<WheelJoint2D>(), w => Assert.Equal((true, -600f, 1000f), (w.useMotor, w.motor.motorSpeed, w.motor.maxMotorTorque)));
        Assert.True(TheCar.GetComponent<Car>().engine.isPlaying);
        Run("put Car 0 -7");
        Assert.False(TheCar.GetComponent<Car>().engine.isPlaying);
        Assert.All(TheCar.GetComponents<WheelJoint2D>(), w => Assert.Equal(0, w.motor.motorSpeed));
    }

    [Fact]
    public void AnAnchorWithAJointIsReleasedLikeOtherSnaps()
    {
        Bridge();
        // Unlike the plain anchor, which stays frozen during a run, an anchor carrying a joint is
        // released.
        GameObject.Find("Anchor").AddComponent<FixedJoint2D>();
        Run(Car);
        Assert.Equal(RigidbodyConstraints2D.None, GameObject.Find("Anchor").GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void TheStalactiteDropsACopyOnceUntilReset()
    {
        Bridge();
        // At 0, 2.5 the car switches the stalactite sprite to second and drops one stal copy;
        // leaving and returning drops no other, the copy is gone after sixty frames, and going
        // back restores the first sprite and its collider.
        Run(Car, "put Car 0 2.5");
        var stalactite = GameObject.Find("stalactite");
        Assert.Equal("second", stalactite.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Single(Engine.Objects, g => g.name == "stal(Clone)");
        Run("put Car 0 0", "put Car 0 2.5");
        Assert.Single(Engine.Objects, g => g.name == "stal(Clone)");
        Run("wait 60");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "stal(Clone)");
        Run("click 1590 85");
        Assert.Equal("first", stalactite.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(stalactite.GetComponent<PolygonCollider2D>().enabled);
    }
}
