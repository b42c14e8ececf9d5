// Stand-in for the Unity engine: Input, fed by the host (the player's typed commands): a key pressed
// for one frame, the mouse button pressed for one frame at a tap's screen point and released the
// next, the mouse left there, the accelerometer at rest, no touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly Queue<Vector3> s_Touches = new Queue<Vector3>();
        static bool s_Pressed, s_Released;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
        // The console host has no pressure-sensitive touch screen.
        public static bool touchPressureSupported { get { return false; } }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Pressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Released; }
        public static bool GetMouseButton(int button) { return button == 0 && s_Pressed; }

        // The host's side: a key pressed now is down during the next frame.
        internal static void PressKey(KeyCode key) { lock (s_Queued) s_Queued.Add(key); }

        // The host's side: a touch at that screen point, pressed during the next frame and released
        // during the one after, where it stays.
        internal static void Touch(Vector3 at) { lock (s_Queued) s_Touches.Enqueue(at); }

        internal static void BeginFrame()
        {
            lock (s_Queued)
            {
                s_Down.Clear(); s_Down.UnionWith(s_Queued); s_Queued.Clear();
                s_Released = s_Pressed;
                s_Pressed = !s_Released && s_Touches.Count > 0;
                if (s_Pressed) mousePosition = s_Touches.Dequeue();
            }
        }

        internal static void Reset()
        {
            lock (s_Queued)
            {
                s_Queued.Clear(); s_Touches.Clear();
                s_Pressed = false;
            }
            BeginFrame();
            mousePosition = Vector3.zero;
        }
    }
}
