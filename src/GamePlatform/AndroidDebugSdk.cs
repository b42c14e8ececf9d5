/*
 * Sets up a debug Android bridge. The utility class finds a Java activity class and that class's
 * static instance on first use and keeps them. A Java proxy, built with that utility object,
 * passes confirmation-dialog results from Java back into it. The file-error check returns an empty
 * string without calling Java, and the app version is a fixed string.
 */
using UnityEngine;

namespace GamePlatform
{
    public class AndroidDebugCallBack : AndroidJavaProxy
    {
        AndroidDebugUtils mUtils;

        /// <summary>
        /// The base string names the Java interface this proxy implements; Java calls
        /// OnConfirmationResult on it by method name.
        /// </summary>
        public AndroidDebugCallBack(AndroidDebugUtils utils) : base("com.norbeno.throne.IUnityCaller")
        {
            mUtils = utils;
        }

        //ConfirmationDialog result;
        public void OnConfirmationResult(string confirmType, string confirmResult)
        {
            mUtils.OnConfirmationResult(confirmType, confirmResult);
        }
    }

    public class AndroidDebugUtils : AndroidUtils
    {
        AndroidJavaObject mActivityInstnace;
        AndroidJavaClass mActivityClass;

        public AndroidDebugUtils()
            : base()
        {

        }

        public override AndroidJavaClass ActivityClassCaller
        {
            get
            {
                // The Java class is created on first access and reused afterwards.
                if (mActivityClass == null)
                {
                    mActivityClass = new AndroidJavaClass("com.norbeno.throne.MainActivity");
                }

                return mActivityClass;
            }
        }

        public override AndroidJavaObject ActivityInstanceCaller
        {
            get
            {
                if (mActivityInstnace == null)
                {
                    // The instance comes from the class's static field. A null result is not kept,
                    // so the next access asks Java again.
                    mActivityInstnace = ActivityClassCaller.GetStatic<AndroidJavaObject>("mInstance");
                }

                return mActivityInstnace;
            }
        }


        #region IUtilsProvider implements
        public override string CheckFileWithError()
        {
            return string.Empty;
        }

        public override string GetAppVersion()
        {
            return "0.4.0";
        }

        #endregion
    }
}
