// Stand-in for the Unity engine: the immediate-mode GUI and editor gizmos. Nothing is drawn and no
// pointer reaches the controls: buttons report no press, toggles, sliders and grids return the
// value they were given, and a window runs its function once per call, as Unity's does within
// OnGUI. Styles and skins keep their settings.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static bool Button(Rect position, string text) { return false; }

        public static bool Toggle(Rect position, bool value, string text) { return value; }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
        {
            return value;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static void Label(string text, GUIStyle style) { }
        public static void Space(float pixels) { }
        public static bool Button(string text) { return false; }
        public static int SelectionGrid(int selected, string[] texts, int xCount) { return selected; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle verticalSlider = new GUIStyle();
        public GUIStyle verticalSliderThumb = new GUIStyle();
    }

    public static class Gizmos
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
