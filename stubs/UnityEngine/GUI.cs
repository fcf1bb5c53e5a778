// Stand-in for the Unity engine, written from the scripts' calls: immediate-mode GUI. Nothing is
// rendered; each call records what it draws (in screen pixels, top-left origin, with GUI.color)
// for the host, and a button or slider answers the mouse of the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public float fixedHeight, fixedWidth;
        public RectOffset overflow = new RectOffset();
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class RectOffset
    {
        public int right, top;
    }

    public class GUIContent { }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public static Color color = Color.white;
        internal static readonly Stack<Vector2> areas = new Stack<Vector2>();

        internal static Rect Place(Rect r)
        {
            var o = areas.Count > 0 ? areas.Peek() : Vector2.zero;
            return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
        }

        static Rect Record(string kind, string what, Rect r)
        {
            r = Place(r);
            Engine.drawing.Add(new Drawn { kind = kind, what = what, rect = r, color = color });
            return r;
        }

        static Vector2 Pointer => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        public static bool Button(Rect position, GUIContent content, GUIStyle style) => Button(position, "", style);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var r = Record("button", style.name + (text == "" ? "" : " \"" + text + "\""), position);
            return Input.GetMouseButtonDown(0) && r.Contains(Pointer);
        }

        public static void DrawTexture(Rect position, Texture image) => Record("texture", image?.name, position);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);

        public static void Label(Rect position, string text, GUIStyle style) => Record("label", "\"" + text + "\"", position);

        // Takes the value under the mouse while the button is held on the slider.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            var r = Place(position);
            if (Input.GetMouseButton(0) && r.Contains(Pointer))
                value = leftValue + (Pointer.x - r.x) / r.width * (rightValue - leftValue);
            Record("slider", value.ToString("0.##"), position);
            return value;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
            var r = GUI.Place(screenRect);
            GUI.areas.Push(new Vector2(r.x, r.y));
        }

        public static void EndArea() => GUI.areas.Pop();
    }
}
