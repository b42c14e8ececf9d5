/// <summary>
/// The strings that come with the downloaded locale files.
/// </summary>
public static partial class DI18n
{
    private const string OPERATION_LOCALE_SUFFIX = ".json";

    /// <summary>
    /// Reads the locale file of the current locale from the mirrored locale files, when one came
    /// with the download; its strings replace the built-in ones of the same key.
    /// </summary>
    public static void LoadOperationLocale()
    {
        string name = mLocale.ToString() + OPERATION_LOCALE_SUFFIX;
        if (App.FileMirror == null || !App.FileMirror.IsMirrorFileExist(name))
        {
            return;
        }
        Merge(App.FileMirror.ReadMirrorFileAsText(name));
    }
}
