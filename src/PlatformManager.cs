using UnityEngine;
using GamePlatform;

/// <summary>
/// Picks the platform the game is built for and holds its SDK, utilities and analytics. An Android
/// build gets Google Play; any other build, as here, the empty platform of runs off a device,
/// whose sign-in needs no SDK and which shows the developer login view.
/// </summary>
public class PlatformManager
{
    private static PlatformManager mInstance;

    public static PlatformManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PlatformManager();
            }
            return mInstance;
        }
    }

    public PlatformSDK PlatformSDK { get; private set; }
    public IUtilsProvider Utils { get; private set; }
    public IDataSDKProvider DataSDK { get; private set; }

    private PlatformManager()
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        Utils = new GoogleplayUtils();
        PlatformSDK = new GPPlatformSDK();
        DataSDK = new GPDataSDK();
#else
        Utils = new EmptyUtils();
        PlatformSDK = new EmptyPlatformSDK();
        DataSDK = new EmptyDataSDK();
#endif
        PlatformSDK.Init(Utils);
        DataSDK.Init(Utils);
    }

    /// <summary>
    /// True when a platform SDK signs the player in; false off a device.
    /// </summary>
    public bool IsInChannel
    {
        get { return !(PlatformSDK is EmptyPlatformSDK); }
    }

    /// <summary>
    /// The developer login view (server and device id) is shown where no SDK signs in.
    /// </summary>
    public bool IsNeedLoginView
    {
        get { return !IsInChannel; }
    }

    public string CurBIChannel
    {
        get { return PlatformSDK.GetChannel(); }
    }

    public string CurSDKChannel
    {
        get { return PlatformSDK.GetChannel(); }
    }

    public string CurPlatform
    {
        get { return Application.platform.ToString(); }
    }

    public bool IsGALDEVIOAndoridSDK
    {
        get { return PlatformSDK is GALDEVIOAndroidPlatformSDK; }
    }

    public bool IsGALDEVIO_WDAndoridSDK
    {
        get { return PlatformSDK is GALDEVIO_WDAndroidPlatformSDK; }
    }

    public bool IsGALDEVIOIosSdk
    {
        get { return false; }
    }

    public bool IsWDIosSdk
    {
        get { return false; }
    }

    public bool IsMuzhiwanIosSdk
    {
        get { return false; }
    }

    public bool IsCaohuaSdk
    {
        get { return false; }
    }

    public bool IsHjSdk
    {
        get { return false; }
    }
}
