/*
 * Base for the test classes: the constructor quiets host output, makes the network unreachable,
 * marks ads not ready, fixes a 1900 by 1200 screen and starts the host, and the helpers turn
 * clicks and drags into host commands and read back what the last frame drew.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example host on empty PlayerPrefs and plays through its commands.</summary>
public abstract class Play
{
    protected Play()
    {
        Host.output = TextWriter.Null;
        Application.internetReachability = NetworkReachability.NotReachable;
        Advertisement.ready = false;
        Screen.SetResolution(1900, 1200, true);
        Host.Start(null);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    // A click followed by a single frame, to see what that frame drew.
    protected static void Click(float x, float y)
    {
        // Callers give y from the top; at height 1200, y 725 becomes 475.
        Engine.mouse = new Vector2(x, Screen.height - y);
        Engine.press = Engine.release = true;
        Engine.Frame();
    }

    protected const string Car = "click 1590 85", Eraser = "click 1285 85", Undo = "click 1435 85", Options = "click 1745 85",
        Save = "click 100 1110", Load = "click 230 1110", Bin = "click 360 1110", Yes = "click 812 725", Cross = "click 1317 367",
        TutorialCross = "click 1377 397";

    // Opens a level as the menu does, in classic (0) or sandbox (1).
    protected static void Level(int n, int gametype = 0)
    {
        // gametype is stored before the load so the level starts in that mode, and the wait lets
        // the load finish.
        PlayerPrefs.SetInt("gametype", gametype);
        SceneManager.LoadScene(n);
        Run("wait 2");
    }

    protected static void Draw(string from, string to) => Run("press " + from, "drag " + to, "release");

    /// <summary>
    /// The money label is the first label drawn at rect.y 45; like Shown, First throws when nothing
    /// matches.
    /// </summary>
    protected static string Money => Engine.drawn.First(d => d.kind == "label" && d.rect.y == 45).what;
    protected static GameObject[] Beams => GameObject.FindGameObjectsWithTag("Beam");
    protected static GameObject[] Snaps => GameObject.FindGameObjectsWithTag("Snap");
    protected static bool Shows(string what) => Engine.drawn.Any(d => d.what == what);
    protected static Drawn Shown(string what) => Engine.drawn.First(d => d.what == what);
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
}
