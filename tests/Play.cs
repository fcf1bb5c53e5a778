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
        Host.Start(null);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    // A click followed by a single frame, to see what that frame drew.
    protected static void Click(float x, float y)
    {
        Engine.mouse = new Vector2(x, Screen.height - y);
        Engine.press = Engine.release = true;
        Engine.Frame();
    }

    protected static bool Shows(string what) => Engine.drawn.Any(d => d.what == what);
    protected static Drawn Shown(string what) => Engine.drawn.First(d => d.what == what);
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
}
