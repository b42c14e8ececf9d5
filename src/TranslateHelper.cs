using proto_structs;

/// <summary>
/// A text as written and as the server translated it into the player's language: Text shows the
/// translation, marked as one, where there is one; TextNoTransSuffix shows it unmarked.
/// </summary>
public class TranslateHelper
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

    /// <summary>
    /// A chat message carries its text translated for the player's locale; useTrans is false for
    /// texts shown as written (system messages and the player's own).
    /// </summary>
    public TranslateHelper(Locale locale, TextWithTrans trans, string original, bool useTrans)
        : this(locale, useTrans && trans != null ? trans.text : null, original)
    {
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
