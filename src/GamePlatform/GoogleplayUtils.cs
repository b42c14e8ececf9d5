/*
 * Gives the Google Play build its Java bridge by finding the activity class, and the instance in
 * its static mInstance field, on first use and keeping both. The OBB file check and the client
 * version are asked of that instance. The version comes first from a local override and is kept
 * once it is non-empty.
 */
using UnityEngine;

namespace GamePlatform
{
	public class GoogleplayUtils: AndroidUtils
	{
		AndroidJavaObject mActivityInstnace;
		AndroidJavaClass mActivityClass;

		string mAppVersion = string.Empty;

		public GoogleplayUtils() : base()
		{
		}

        public override AndroidJavaClass ActivityClassCaller
        {
            get
            {
                if (mActivityClass == null)
                {
                    // The Java class is created once and reused on later accesses.
                    mActivityClass = new AndroidJavaClass("rnr.game.thrones.kingdoms.MainActivity");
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
                    // A null instance is not kept, so the next access reads the static field
                    // again.
                    mActivityInstnace = ActivityClassCaller.GetStatic<AndroidJavaObject>("mInstance");
                }

                return mActivityInstnace;
            }
        }

        #region IUtilsProvider implements
        public override string CheckFileWithError()
        {
            return ActivityInstanceCaller.Call<string>("CheckObbWithError");
        }

        public override string GetAppVersion()
        {
            // An empty result is not kept, so a later call asks again.
            if (string.IsNullOrEmpty(mAppVersion))
            {
                mAppVersion = GetLocalOverrideVersion();

                if (string.IsNullOrEmpty(mAppVersion))
                {
                    mAppVersion = ActivityInstanceCaller.Call<string>("GetClientVersionName");
                }
            }

            return mAppVersion;
        }

        #endregion
	}
}
