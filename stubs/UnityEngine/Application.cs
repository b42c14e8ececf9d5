// Stand-in for the Unity engine: Application. Its folders are the ones the host sets (the data
// folder for streamingAssetsPath and dataPath, a persistent folder for persistentDataPath); Quit
// asks the host to end; LoadLevel clears the scene at the end of the frame; the log callbacks are
// raised by Debug.
namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum UserAuthorization
    {
        Microphone = 2,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static string s_DataFolder = "";
        internal static string s_PersistentFolder = "";

        public static string dataPath { get { return s_DataFolder; } }
        public static string streamingAssetsPath { get { return s_DataFolder; } }
        public static string persistentDataPath { get { return s_PersistentFolder; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void Quit() { EngineHost.QuitRequested = true; }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        public static void LoadLevel(string name) { EngineLoop.s_PendingScene = name; }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation { m_IsDone = true }; }
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }

        internal static void Reset()
        {
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            targetFrameRate = -1;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type, bool mainThread)
        {
            if (mainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }
    }
}
