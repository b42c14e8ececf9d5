/*
 * Forwards push-notification calls to static Java methods on the activity class of an
 * AndroidUtils. Init must run first: a utils object of any other type leaves mUtils null, and
 * every later call then throws.
 */
namespace GamePlatform
{
    public class AndroidPN : IPNProvider
    {
        private AndroidUtils mUtils;

        public AndroidPN()
        {
        }

        public void Init(IUtilsProvider utils)
        {
            mUtils = (utils as AndroidUtils);
        }

        public string GetRegistrationId()
        {
            return mUtils.ActivityClassCaller.CallStatic<string>("remotepushGetRegistrationId");
        }

        public void SetAliasWithTags(string alias, string[] tags)
        {
            Utils.AssertNotNull(alias);
            Utils.AssertNotNull(tags);

            // The alias comes first and the tags follow it. Alias "a" with tags {"x","y"} becomes
            // {"a","x","y"}, which is passed to Java as one string array.
            string[] args = new string[tags.Length + 1];
            args[0] = alias;
            System.Array.Copy(tags, 0, args, 1, tags.Length);

            mUtils.ActivityClassCaller.CallStatic("remotepushSetAliasWithTags", mUtils.WrapCSharpStringArgs(args));
        }
    }
}
