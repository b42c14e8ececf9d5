// Stand-in for the Unity engine: the host's side of the engine, used by the player and the tests
// (nothing in the game calls it). It sets the folders, runs frames and raises what a tap and the
// application's pause, focus and quit messages raise.
using System;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        static int s_MainThread = Thread.CurrentThread.ManagedThreadId;

        public static float TimeScale { get; set; } = 1f;
        public static bool QuitRequested { get; internal set; }

        internal static bool IsMainThread { get { return Thread.CurrentThread.ManagedThreadId == s_MainThread; } }

        // Sets the folders and starts afresh: no objects, time at zero, the statics at their defaults.
        public static void Configure(string dataFolder, string persistentFolder)
        {
            s_MainThread = Thread.CurrentThread.ManagedThreadId;
            Application.s_DataFolder = Path.GetFullPath(dataFolder);
            Application.s_PersistentFolder = Path.GetFullPath(persistentFolder);
            Directory.CreateDirectory(Application.s_PersistentFolder);
            EngineLoop.Reset();
            Application.Reset();
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            PlayerPrefs.Load();
            QuitRequested = false;
            TimeScale = 1f;
        }

        public static void RunFrame()
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            Time.Advance(TimeScale / rate);
            Input.BeginFrame();
            EngineLoop.Frame();
        }

        public static void RunFor(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end) RunFrame();
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            float end = Time.unscaledTime + maxSeconds;
            while (!done())
            {
                if (Time.unscaledTime >= end) return done();
                RunFrame();
            }
            return true;
        }

        // A tap on the object. One seen through a scene camera (an enabled camera in its hierarchy
        // that is not the interface's) is touched through Input at its screen point (its
        // collider's centre, else its position), pressed one frame and released the next, for the
        // game's own gesture and ray code to find. Any other gets what NGUI's UICamera sends to the
        // object under a tap, the press, the release and the click: through the UICamera of the
        // NGUI stand-in once it has set TapSender, which hands copies to its generic handler as well.
        public static void Tap(GameObject go)
        {
            Camera camera = SceneCamera(go);
            if (camera != null)
            {
                Collider collider = Array.Find(go.GetComponentsInChildren<Collider>(), c => c.enabled);
                Input.Touch(camera.WorldToScreenPoint(collider != null ? collider.bounds.center : go.transform.position));
                return;
            }
            foreach (var (message, arg) in new (string, object)[] { ("OnPress", true), ("OnPress", false), ("OnClick", null) })
            {
                if (TapSender != null) TapSender(go, message, arg);
                else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static Action<GameObject, string, object> TapSender;

        // Whether a root holds the interface (NGUI's event camera), set by the NGUI stand-in.
        internal static Predicate<GameObject> IsInterface;

        static Camera SceneCamera(GameObject go)
        {
            GameObject root = go.transform.root.gameObject;
            if (IsInterface != null && IsInterface(root)) return null;
            return Array.Find(root.GetComponentsInChildren<Camera>(), c => c.enabled);
        }

        public static void SendApplicationMessage(string name, object arg)
        {
            EngineLoop.SendToAll(name, arg);
        }
    }
}
