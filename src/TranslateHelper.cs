using proto_structs;

/// <summary>
/// A text as written and as the server translated it into the player's language: Text shows the
/// translation, marked as one, where there is one; TextNoTransSuffix shows it unmarked.
/// </summary>
public partial class TranslateHelper
{
    private string mOriginal;
    private string mTranslated;

    /// <summary>
    /// trans is the text translated for the player's locale, empty where none was made.
    /// </summary>
    public TranslateHelper(Locale locale, string trans, string original)
    {
        mOriginal = original;
        mTranslated = string.IsNullOrEmpty(trans) || trans == original ? null : trans;
    }

    public string Text
    {
        get { return mTranslated == null ? mOriginal : mTranslated + DI18n.T("common.translated_suffix"); }
    }

    public string TextNoTransSuffix
    {
        get { return mTranslated ?? mOriginal; }
    }
}
