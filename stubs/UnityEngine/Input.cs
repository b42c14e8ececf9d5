// Stand-in for the Unity engine: Input, fed by the host (the player's typed commands): a key pressed
// for one frame, the mouse where it was left and never pressed, the accelerometer at rest, no touches.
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

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
        // The console host has no pressure-sensitive touch screen.
        public static bool touchPressureSupported { get { return false; } }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }

        // The host's side: a key pressed now is down during the next frame.
        internal static void PressKey(KeyCode key) { lock (s_Queued) s_Queued.Add(key); }

        internal static void BeginFrame()
        {
            lock (s_Queued)
            {
                s_Down.Clear(); s_Down.UnionWith(s_Queued); s_Queued.Clear();
            }
        }

        internal static void Reset()
        {
            lock (s_Queued) s_Queued.Clear();
            BeginFrame();
            mousePosition = Vector3.zero;
        }
    }
}
