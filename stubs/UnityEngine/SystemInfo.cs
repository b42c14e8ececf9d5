// Stand-in for the Unity engine: SystemInfo, which names this machine as the device, and
// QualitySettings, which keeps the vertical sync count the game sets.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return System.Environment.MachineName; } }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
