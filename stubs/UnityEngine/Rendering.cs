// Stand-in for the Unity engine, written from the scripts' calls: camera, renderers, assets,
// particles and sound. Nothing is rendered or played: these keep the state the scripts set, and
// the camera maps screen points to the world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float nearClipPlane = 0.3f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        Rect Pixels => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);

        // Orthographic: the viewport's height spans twice orthographicSize around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var v = Pixels;
            var c = transform.position;
            float unit = 2 * orthographicSize / v.height;
            return new Vector3(c.x + (p.x - v.x - v.width / 2) * unit, c.y + (p.y - v.y - v.height / 2) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Pixels;
            var c = transform.position;
            float unit = 2 * orthographicSize / v.height;
            return new Vector3(v.x + v.width / 2 + (p.x - c.x) / unit, v.y + v.height / 2 + (p.y - c.y) / unit, p.z - c.z);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// width and height are dropped here, while Unity's Texture2D keeps them as its size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        /// <summary>
        /// This only adds to the count, which never falls here. In Unity particles die when their
        /// lifetime ends and particleCount drops.
        /// </summary>
        public void Emit(int count) => particleCount += count;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// This accepts any name and always returns true. Unity returns false when no exposed
        /// parameter has that name.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>No ad service here: never ready unless a test says so, and then it answers
    /// with the result that the test chose.</summary>
    public static class Advertisement
    {
        public static bool ready;
        public static ShowResult result = ShowResult.Failed;
        public static int shown;

        public static bool IsReady() => ready;
        public static void Show() => shown++;

        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            options?.resultCallback?.Invoke(result);
        }
    }
}
