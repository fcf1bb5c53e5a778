// The example host's scenes: the build list (index 0 the menu, 1-25 the levels), each scene built
// in code as the engine's scene file would hold it. Art is a blank texture named after its field.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes.Clear();
        Engine.scenes.Add(("Menu", Menu));
        for (int i = 1; i <= 25; i++) Engine.scenes.Add((i.ToString(), Level));
        Engine.resources["Font/carbon"] = new Font { name = "carbon" };
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    // Fills each empty texture, sprite and style field of a script with a blank one named after the
    // field; arrays get the lengths given.
    static void Blanks(object script, Dictionary<string, int> lengths)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (f.GetValue(script) != null) continue;
            lengths.TryGetValue(f.Name, out int n);
            if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(1, 1) { name = f.Name });
            else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            else if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
            else if (f.FieldType == typeof(Texture2D[]))
            {
                var a = new Texture2D[n];
                for (int i = 0; i < n; i++) a[i] = new Texture2D(1, 1) { name = f.Name + i };
                f.SetValue(script, a);
            }
            else if (f.FieldType == typeof(GUIStyle[]))
            {
                var a = new GUIStyle[n];
                for (int i = 0; i < n; i++) a[i] = new GUIStyle { name = f.Name + i };
                f.SetValue(script, a);
            }
        }
    }

    static GameObject Make(string name, string tag, float x, float y, float width = 1, float height = 1)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.transform.localScale = new Vector3(width, height, 1);
        return g;
    }

    static void Menu()
    {
        var camera = Make("Main Camera", "MainCamera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Blanks(camera.AddComponent<global::Menu>(), new Dictionary<string, int> { ["star"] = 5 });
        var music = new GameObject("Music");
        var source = music.AddComponent<AudioSource>();
        music.AddComponent<Music>().music = source;
    }

    static GameObject SnapPoint(GameObject g, bool isBase)
    {
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        g.AddComponent<Snap_Point>().isBase = isBase;
        return g;
    }

    static GameObject Bomb()
    {
        var bomb = Engine.Prefab("Bomb");
        bomb.AddComponent<AudioSource>();
        foreach (var n in new[] { "Burst", "Burst2", "Burst3" })
        {
            var burst = Engine.Prefab(n);
            burst.AddComponent<ParticleSystem>();
            burst.transform.SetParent(bomb.transform);
        }
        return bomb;
    }

    static GameObject BeamType(int material, GameObject bomb)
    {
        var beam = Engine.Prefab("Beam" + material);
        beam.tag = "Beam";
        beam.transform.localScale = new Vector3(1, 0.4f, 1);
        beam.AddComponent<Rigidbody2D>();
        beam.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 0.1f);
        var code = beam.AddComponent<Beam>();
        code.material = material;
        code.is_rope = material == 3 || material == 4;
        Set(code, "BreakForce", 1000f * (material + 1));
        Set(code, "Bomb", bomb);
        Set(code, "snap", beam.AddComponent<AudioSource>());
        if (code.is_rope) beam.AddComponent<LineRenderer>();
        else beam.AddComponent<SpriteRenderer>();
        return beam;
    }

    static void Level()
    {
        var camera = Make("Main Camera", "MainCamera", 0, 0);
        var view = camera.AddComponent<Camera>();
        for (int i = 0; i < 3; i++) camera.AddComponent<AudioSource>();
        var game = camera.AddComponent<general>();
        var info = game.Info[game.Level];
        float b = info.baselevel[0], x0 = info.level_xmin + 0.5f, x1 = info.level_xmax - 0.5f;

        // The camera looks at the gap, within the limits that the zoom code holds it to.
        view.orthographicSize = Mathf.Min(info.projection_limit, Mathf.Max(4, (x1 - x0) / 2 / 1.5833334f + 1));
        float reach = info.pos_limit - view.orthographicSize * 1.5833334f;
        camera.transform.position = new Vector3(Mathf.Clamp((x0 + x1) / 2, -reach, reach),
            Mathf.Clamp(b, view.orthographicSize - info.cam_y_min, info.cam_y_max - view.orthographicSize), -10);

        var bomb = Bomb();
        var beams = new GameObject[6];
        for (int i = 0; i < 6; i++) beams[i] = BeamType(i, bomb);
        var snap = SnapPoint(Engine.Prefab("Snap"), false);
        snap.tag = "Snap";
        var grid = new GameObject("Grid");
        var mixer = new AudioMixer { name = "masterMixer" };
        Set(game, "Snap", snap);
        Set(game, "Grid", grid);
        Set(game, "Bomb", bomb);
        Set(game, "Beam_type", beams);
        game.masterMixer = mixer;
        Blanks(game, new Dictionary<string, int>
        {
            ["material_gui"] = 6, ["material_gui_a"] = 6, ["stars"] = 4, ["Unlocked_thing"] = 5, ["Tutorials"] = 3, ["Ads_Results"] = 3
        });

        SnapPoint(Make("Anchor", "Snap", x0, b), true);
        SnapPoint(Make("Anchor", "Snap", x1, b), true);
        Make("Ground", "Default", x0 - 10.1f, b - 5.3f, 20, 10).AddComponent<BoxCollider2D>();
        Make("Ground", "Default", x1 + 10.1f, b - 5.3f, 20, 10).AddComponent<BoxCollider2D>();

        var car = Make("Car", "Car", x0 - 2, b + 0.5f);
        car.AddComponent<Rigidbody2D>();
        car.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.6f);
        var code = car.AddComponent<Car>();
        code.engine = car.AddComponent<AudioSource>();
        code.speed = -600;
        code.torque = 1000;
        foreach (var (field, dx) in new[] { ("FrontTire", 0.6f), ("BackTire", -0.6f) })
        {
            var wheel = car.AddComponent<WheelJoint2D>();
            wheel.connectedBody = Make(field, "Untagged", x0 - 2 + dx, b + 0.2f, 0.4f, 0.4f).AddComponent<Rigidbody2D>();
            Set(code, field, wheel);
        }

        var finish = Make("finish", "Untagged", x1 + 2, b + 1, 1, 3);
        finish.AddComponent<BoxCollider2D>().isTrigger = true;
        finish.AddComponent<Finish>();
        var end = Make("end", "Untagged", (x0 + x1) / 2, b - 5, x1 - x0, 1);
        end.AddComponent<BoxCollider2D>().isTrigger = true;
        end.AddComponent<AudioSource>();
        end.AddComponent<Loser>();

        Make("Particles", "Particle", 0, b).AddComponent<ParticleSystem>();
        var balloon = Make("Baloon", "Baloon", x1 + 1, b + 3);
        balloon.AddComponent<Rigidbody2D>();
        balloon.AddComponent<baloon>();

        var stal = Engine.Prefab("stal");
        stal.tag = "stal";
        stal.AddComponent<Rigidbody2D>();
        stal.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        stal.AddComponent<SpriteRenderer>();
        var stalactite = Make("stalactite", "stal", (x0 + x1) / 2, b + 3, 1, 2);
        var trigger = stalactite.AddComponent<PolygonCollider2D>();
        trigger.isTrigger = true;
        var stone = stalactite.AddComponent<Stalactite>();
        Set(stone, "stal", stal);
        Set(stone, "the_collider", trigger);
        Set(stone, "the_renderer", stalactite.AddComponent<SpriteRenderer>());
        Set(stone, "spawn_pos", new Vector3((x0 + x1) / 2, b + 1.5f, 0));
        Blanks(stone, new Dictionary<string, int>());
    }
}
