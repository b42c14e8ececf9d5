/*
 * Process-wide static flags and settings that are read and written across the game. mainThread is
 * set by App.Init and lets code check whether it runs on Unity's main thread.
 */
using System.Collections.Generic;
using System.Threading;

public class AppEnv
{
    public static Thread mainThread;

    public static bool UseAssetBundle
    {
        get { return true; }
    }

    public static bool IsInMainThread
    {
        get
        {
            // Before App.Init assigns mainThread, every caller counts as the main thread.
            if (mainThread == null) { return true; }

            Thread curThread = Thread.CurrentThread;
            return object.ReferenceEquals(curThread, mainThread);
        }
    }

	public static bool IsDebug = false;

    /// <summary>
    /// Gates only the file and screen dumping in App.HandleAppLog; Error and Exception logs still
    /// go to the remote sink.
    /// </summary>
    public static bool DoDumpLogFile = false;

    public static bool ShowHideAllUIFlag = false;
    
    public static string LocalResHttpServerUrl = "10.0.6.43";

    public static bool BattleVerbose = false;
    public static bool MarchTimeVerbose = false;

    public static bool LoginBot = false;

    public static bool IsFTE = false;
    public static bool IsTriggerFTE = false;
    public static bool IsFTEFakeFode = false;
	public static bool ChoosingRealm   = false;
	public static bool Reconnecting    = false;
    public static bool ClosePayment    = false;
    public static bool IsPublication = false; //是否官方包
	public static bool IsInIPV6 = false;
    
    private static bool _sceneGestureEnabled = true;
    public static bool SceneGestureEnabled
    {
        get {return _sceneGestureEnabled;}
        set {_sceneGestureEnabled = value;}
    }

	public static bool SuppressHUD = false;

    public static Dictionary<uint, string> realmNameDict = new Dictionary<uint, string>();

    /// <summary>
    /// Restores only SceneGestureEnabled; all other flags keep their values across App.DoCleanUp.
    /// </summary>
    public static void Reset()
    {
        SceneGestureEnabled = true;
    }

    public static bool BuildingFunctionNotAviYet(string buildingName)
    {
        if (string.IsNullOrEmpty(buildingName))
        {
            return false;
        }
		
		return false;
    }
}
