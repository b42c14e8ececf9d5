/*
 * Base for Android helpers that call static methods of a Java activity class and methods of its
 * instance; subclasses supply both handles. Calls that return nothing are posted to the Android UI
 * thread, while calls that return a value run on the calling thread. Native confirmation dialogs
 * are tracked by a random tag. NativeAlert stores the parameters and sends the tag to Java.
 * OnConfirmationResult looks the tag up, removes it and queues the matching callback on the game's
 * main-thread task list. The device id is cached, and a local override version can be read from a
 * text file on external storage.
 */
using System;
using UnityEngine;
using System.IO;

namespace GamePlatform {
public abstract class AndroidUtils : IUtilsProvider
{
    /// <summary>
    /// Empty means not fetched yet. A null or empty answer from Java is not kept, so the next call
    /// asks Java again.
    /// </summary>
    private string mDeviceId = string.Empty;

    /// <summary>
    /// Both tokens are sent with every dialog, and the result string is compared against them in
    /// OnConfirmationResult.
    /// </summary>
    private const string RESULT_OK = "OK";
    private const string RESULT_CANCEL = "CANCEL";
    /// <summary>
    /// Holds a dialog's texts and callbacks from the moment it is shown until its result comes back
    /// under tagId.
    /// </summary>
    class NativeAlertDlgParam
    {
        public string title;
        public string message;
        public int confirmType;
        public string confirmStr;
        public Action confirmCallback;
        public string cancelStr;
        public Action cancelCallback;
        public int tagId;
        /// <summary>
        /// One static generator serves every instance, so all tags come from a single sequence.
        /// </summary>
        private static readonly System.Random sTagRandom = new System.Random();
        public NativeAlertDlgParam(string t, string m, int confirmType, string cs, Action cc, string cas, Action cac)
        {
            title = t;
            message = m;
            this.confirmType = confirmType;
            confirmStr = cs;
            confirmCallback = cc;
            cancelStr = cas;
            cancelCallback = cac;
            // Next(int.MaxValue) yields 0 to int.MaxValue - 1. The tag is never negative, so its
            // decimal string parses back with int.Parse. Two pending dialogs can still draw the
            // same tag.
            tagId = sTagRandom.Next(int.MaxValue);
        }
    }
    /// <summary>
    /// Pending dialogs keyed by tag. Entries are added in NativeAlert and removed only in
    /// OnConfirmationResult.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, NativeAlertDlgParam> mNativeAlerts = new System.Collections.Generic.Dictionary<int, NativeAlertDlgParam>();

    /// <summary>
    /// Returns before the Java method runs, because the call is only posted to the UI thread.
    /// </summary>
    public void CallNative(string funcName)
    {
        DispatchToAndroidUIThread(() =>
            {
                ActivityClassCaller.CallStatic(funcName);
            }
        );
    }

    /// <summary>
    /// Runs synchronously on the calling thread, since the result is needed here.
    /// </summary>
    public T CallNative<T>(string funcName)
    {
        return ActivityClassCaller.CallStatic<T>(funcName);
    }

    public void CallNativeWithArgs(string funcName, params string[] args)
    {
        // Null entries become empty strings. The params array is rewritten in place, so an array
        // passed directly by the caller is changed too.
        for (int i = 0; i < args.Length; ++i)
        {
            args[i] = CommutableStringParameter(args[i]);
        }


        // The lambda captures args and runs later on the UI thread with the normalised values.
        DispatchToAndroidUIThread(() =>
            {
                ActivityClassCaller.CallStatic(funcName, WrapCSharpStringArgs(args));
            }
        );
    }

    /// <summary>
    /// Same normalisation as the void overload, but the Java call runs at once on the calling
    /// thread to return its value.
    /// </summary>
    public T CallNativeWithArgs<T>(string funcName, params string[] args)
    {
        for (int i = 0; i < args.Length; ++i)
        {
            args[i] = CommutableStringParameter(args[i]);
        }
        return ActivityClassCaller.CallStatic<T>(funcName, WrapCSharpStringArgs(args));
    }

    /// <summary>
    /// Caches the first non-empty id, so Java is asked at most once after it answers.
    /// </summary>
    public string GetDeviceId()
    {
        if (string.IsNullOrEmpty(mDeviceId))
        {
            mDeviceId = ActivityClassCaller.CallStatic<string>("GetDeviceId");
        }

        return mDeviceId;
    }

    /// <summary>
    /// The log id is the same as the device id.
    /// </summary>
    public string GetDeviceLogId()
    {
        return GetDeviceId();
    }

    public string GetIpAddress()
    {
        return ActivityClassCaller.CallStatic<string>("GetIpAddress");
    }

    public string GetDeviceInfo()
    {
        return ActivityClassCaller.CallStatic<string>("GetUniqueDeviceIdentifier");
    }

    public void LaunchAppWithScheme(string scheme)
    {
        LaunchAppWithSchemeInternal(scheme);
    }

    public void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB)
    {
        // A one-button dialog: the cancel text is empty, there is no cancel callback, and the
        // style is "one".
        NativeAlertDlgParam param = new NativeAlertDlgParam(title, message, confirmType, confirmStr, confirmCB, string.Empty, null);
        this.NativeAlert(param, "one"); 
    }

    public void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB, string cancelStr, Action cancelCB)
    {
        NativeAlertDlgParam param = new NativeAlertDlgParam(title, message, confirmType, confirmStr, confirmCB, cancelStr, cancelCB);
        // Two-button dialog with style "two"; either callback may be null, in which case that
        // button only closes the dialog.
        this.NativeAlert(param, "two"); 
    }
	
	public string GetMacAddress()
	{
		return ActivityClassCaller.CallStatic<string>("GetMacAddress");
	}

    /// <summary>
    /// Wraps the Action in an AndroidJavaRunnable and posts it through the activity's
    /// runOnUiThread. Returns immediately.
    /// </summary>
    public void DispatchToAndroidUIThread(Action proc)
    {
        ActivityInstanceCaller.Call(
            "runOnUiThread",
            new AndroidJavaRunnable(proc)
        );
    }

    /// <summary>
    /// Nesting the array inside a one-element object array makes Unity pass it as a single Java
    /// String[] argument instead of spreading the strings as separate arguments.
    /// </summary>
    public object[] WrapCSharpStringArgs(string[] args)
    {
        return new object[1] { args };
    }

    /// <summary>
    /// Only null changes (to ""); empty and non-empty strings pass through unchanged.
    /// </summary>
    public string CommutableStringParameter(string raw)
    {
        return (string.IsNullOrEmpty(raw)) ? string.Empty : raw;
    }

    /// <summary>
    /// A tag already pending means the dialog is not shown, false is returned, and its callbacks
    /// never run.
    /// </summary>
    private bool NativeAlert(NativeAlertDlgParam arg, string style)
    {
        if (mNativeAlerts.ContainsKey(arg.tagId))
        {
            return false;
        }
        mNativeAlerts.Add(arg.tagId, arg);
        // Argument order sent to Java: style, title, message, confirm text, cancel text, tag as a
        // decimal string, then the OK and CANCEL tokens.
        CallNativeWithArgs("popupNativeConfirmation", style, arg.title, arg.message, arg.confirmStr, arg.cancelStr, arg.tagId.ToString(), RESULT_OK, RESULT_CANCEL);
        return true;
    }

    /// <summary>
    /// The confirmType parameter carries the dialog tag, not a confirm type. A non-numeric value
    /// makes int.Parse throw.
    /// </summary>
    public void OnConfirmationResult(string confirmType, string result)
    {
        int confirmId = int.Parse(confirmType);
        Utils.Assert(mNativeAlerts.ContainsKey(confirmId), string.Empty);
        // The indexer throws KeyNotFoundException for an unknown tag. The entry is removed before
        // the callback is queued, so a repeated result for the same tag cannot fire twice.
        NativeAlertDlgParam param = mNativeAlerts[confirmId];
        mNativeAlerts.Remove(confirmId);
        if (RESULT_OK.Equals(result))
        {
            if (param.confirmCallback != null)
            {
                // The callback is queued rather than invoked here, so it runs on the game's main
                // thread.
                App.TaskMgr.AddMainThreadTasks(param.confirmCallback);
            }
        }
        else if (RESULT_CANCEL.Equals(result))
        {
            if (param.cancelCallback != null)
            {
                App.TaskMgr.AddMainThreadTasks(param.cancelCallback);
            }
        }
        else
        {
            // Any other result string throws, after the dialog entry has already been removed.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Parses the scheme into a Uri and resolves which activity would handle it. It then starts
    /// that package's launch intent, not the URI intent, so the target app opens at its main
    /// screen. If nothing resolves, it returns silently; exceptions are logged.
    /// </summary>
    private void LaunchAppWithSchemeInternal(string scheme)
    {
        try
        {
            using (var uriClass = new AndroidJavaClass("android.net.Uri"))
            using (var intentObject = new AndroidJavaObject("android.content.Intent"))
            using (var packageManager = this.ActivityInstanceCaller.Call<AndroidJavaObject>("getPackageManager"))
            {
                AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("parse", scheme);
                intentObject.Call<AndroidJavaObject>("setData", uri);
                AndroidJavaObject componentName = intentObject.Call<AndroidJavaObject>("resolveActivity", packageManager);
                if (componentName == null)
                {
                    return;
                }

                string packageName = componentName.Call<string>("getPackageName");
                AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName);

                // startActivity is posted to the UI thread; launchIntent is captured, so it
                // outlives the using block.
                DispatchToAndroidUIThread(() =>
                    {
                        ActivityInstanceCaller.Call("startActivity", launchIntent);
                    });
            }
        }
        catch(Exception e)
        {
            DebugLogger.LogError("Can not resolve url scheme : " + scheme + "\r\n" + e, DebuggerType.Common);
        }
    }

    /// <summary>
    /// No-op on Android.
    /// </summary>
    public void ShowIOSReviewAlert (string url)
    {
    }

    /// <summary>
    /// Returns an empty string if the Java call fails.
    /// </summary>
    public string GetAndroidExternalStoragePath()
    {
        string path = string.Empty;
        try
        {
            AndroidJavaClass cls_Env = new AndroidJavaClass("android.os.Environment");
            path = cls_Env.CallStatic<AndroidJavaObject>("getExternalStorageDirectory").Call<string>("getAbsolutePath");
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        return path;
    }

    public string GetLocalOverrideVersion()
    {
        string version = string.Empty;
        string packageName = ActivityInstanceCaller.Call<string>("getPackageName");
        // The path looks like <external storage>/android/<package name>/version.txt.
        string path = GetAndroidExternalStoragePath() + Path.DirectorySeparatorChar + "android" + Path.DirectorySeparatorChar + packageName + Path.DirectorySeparatorChar + "version.txt";
        // A missing file or a read error leaves version empty, so callers such as GetAppVersion
        // fall back to another source.
        if (File.Exists(path))
        {
            try
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader streamReader = new StreamReader(fileStream))
                    {
                        version = streamReader.ReadToEnd().Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        return version;
    }

    /// <summary>
    /// Subclasses supply the app version, the file check and both Java handles; every Java call in
    /// this class goes through the two handles.
    /// </summary>
    public abstract string GetAppVersion();
    public abstract string CheckFileWithError();
    public abstract AndroidJavaClass ActivityClassCaller { get; }
    public abstract AndroidJavaObject ActivityInstanceCaller { get; }
}
}
