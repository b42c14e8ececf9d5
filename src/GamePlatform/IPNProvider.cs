/*
 * Contract set up with a utilities provider that returns a registration id and sets an alias with
 * tags.
 */
namespace GamePlatform
{
    public interface IPNProvider
    {
        void Init(IUtilsProvider utils);

        string GetRegistrationId();

        void SetAliasWithTags(string alias, string[] tags);
    }
}
