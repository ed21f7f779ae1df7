// Plain stand-in for the Unity engine (not Unity's code): immediate-mode GUI that keeps what a frame draws as text.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold }

    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public float fixedHeight;
        public float fixedWidth;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();

        static void Draw(string kind, Rect position, string what) => EngineHost.Drawn.Add($"{kind} {position} {what}");
        static string Quote(string text) => "\"" + text.Replace("\n", "\\n") + "\"";

        // The touches on the screen, in GUI points (from the top left).
        static Vector2[] Points(bool begun) => EngineHost.touches
            .Where(t => begun ? t.phase == TouchPhase.Began : t.phase != TouchPhase.Ended)
            .Select(t => new Vector2(t.position.x, Screen.height - t.position.y)).ToArray();

        public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, Quote(text));

        // True in the frame that a touch lands on it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, Quote(text));
            return Points(true).Any(position.Contains);
        }

        // Takes the value under a touch on it.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            foreach (var p in Points(false).Where(position.Contains))
                value = leftValue + (rightValue - leftValue) * Mathf.Clamp01((p.x - position.x) / position.width);
            Draw("slider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
            return value;
        }

        public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, image ? image.name : "(none)");
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) => DrawTexture(position, image);
    }
}
