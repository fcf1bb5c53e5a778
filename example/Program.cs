// The example host: does the engine host's part for the game's scripts. It builds the scenes,
// turns commands read one a line into the player's input, runs the frames and prints what the
// game shows. PlayerPrefs are kept in a file beside the program, so a second run goes on from
// the first.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static TextWriter output = Console.Out;

    public static void Start(string prefs)
    {
        Engine.Clear();
        PlayerPrefs.Use(prefs);
        Scenes.Register();
        Engine.loaded = i => output.WriteLine("scene " + Engine.scenes[i].name);
        SceneManager.LoadScene(0);
        Frames(30);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static Vector2 ScreenPoint(string x, string y) => new Vector2(F(x), Screen.height - F(y));

    static Vector2 WorldPoint(string x, string y) => Camera.main.WorldToScreenPoint(new Vector3(F(x), F(y), 0));

    static Touch Finger(Vector2 at, Vector2 from, TouchPhase phase) => new Touch { position = at, deltaPosition = at - from, phase = phase };

    // Moves fingers from their start points to their end points over ten frames.
    static void Gesture(Vector2[] from, Vector2[] to)
    {
        Engine.touches = from.Select(p => Finger(p, p, TouchPhase.Began)).ToArray();
        Engine.Frame();
        for (int step = 1; step <= 10; step++)
        {
            Engine.touches = from.Select((p, i) => Finger(p + (to[i] - p) * (step / 10f), p + (to[i] - p) * ((step - 1) / 10f), TouchPhase.Moved)).ToArray();
            Engine.Frame();
        }
    }

    /// <summary>Carries out one command; input commands are followed by 30 frames.</summary>
    public static void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        switch (a[0])
        {
            case "click": Engine.mouse = ScreenPoint(a[1], a[2]); Engine.press = Engine.release = true; break;
            case "press": Engine.mouse = WorldPoint(a[1], a[2]); Engine.press = true; break;
            case "drag": Engine.mouse = WorldPoint(a[1], a[2]); break;
            case "release": Engine.release = true; break;
            case "key": Engine.key = Enum.Parse<KeyCode>(a[1]); break;
            case "scroll":
                for (int i = 0; i < Math.Abs(int.Parse(a[1])); i++)
                {
                    Engine.scroll = Math.Sign(int.Parse(a[1])) * 0.1f;
                    Engine.Frame();
                }
                break;
            case "pan": Gesture(new[] { ScreenPoint(a[1], a[2]) }, new[] { ScreenPoint(a[3], a[4]) }); break;
            case "pinch":
                var c = new Vector2(Screen.width / 2f, Screen.height / 2f);
                var d = new Vector2(500 + F(a[1]) / 2, 0);
                Gesture(new[] { c - new Vector2(500, 0), c + new Vector2(500, 0) }, new[] { c - d, c + d });
                break;
            case "put": GameObject.Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), 0); break;
            case "load":
                foreach (var j in Engine.Objects.Where(g => g.name == a[1]).SelectMany(g => g.GetComponents<Joint2D>())) j.reactionForce = new Vector2(F(a[2]), 0);
                break;
            case "wait": Frames(int.Parse(a[1])); return;
            case "screen": foreach (var d2 in Engine.drawn) output.WriteLine(d2); return;
            case "objects": foreach (var g in Engine.Objects) output.WriteLine(Describe(g)); return;
            case "prefs": foreach (var p in PlayerPrefs.Lines()) output.WriteLine(p.Replace('\t', ' ')); return;
            default: output.WriteLine("unknown command: " + line); return;
        }
        Frames(30);
    }

    static string Describe(GameObject g)
    {
        var t = g.transform;
        string s = $"{g.name} [{g.tag}] at {t.position} rot {t.eulerAngles.z:0.#} scale {t.localScale}" + (g.activeInHierarchy ? "" : " inactive");
        var camera = g.GetComponent<Camera>();
        if (camera != null) s += " size " + camera.orthographicSize;
        var body = g.GetComponent<Rigidbody2D>();
        if (body != null) s += " " + body.constraints;
        foreach (var j in g.GetComponents<Joint2D>())
        {
            s += $"; {j.GetType().Name} to {j.connectedBody?.name} break {j.breakForce}" + (j.enabled ? "" : " off");
            if (j is SpringJoint2D spring) s += $" spring {spring.frequency} Hz damping {spring.dampingRatio}";
            if (j is WheelJoint2D wheel && wheel.useMotor) s += $" motor {wheel.motor.motorSpeed} torque {wheel.motor.maxMotorTorque}";
        }
        var sprite = g.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.color != Color.white) s += "; colour " + sprite.color;
        var line = g.GetComponent<LineRenderer>();
        if (line != null) s += (line.enabled ? "; line " : "; line hidden ") + line.material.color;
        var sound = g.GetComponent<AudioSource>();
        if (sound != null && sound.isPlaying) s += "; sound playing";
        if (sound != null && sound.volume != 1) s += "; volume " + sound.volume;
        return s;
    }
}

public static class Program
{
    public static void Main()
    {
        Host.Start(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Host.Run(line);
        // The engine writes PlayerPrefs when the program ends.
        PlayerPrefs.Save();
    }
}
