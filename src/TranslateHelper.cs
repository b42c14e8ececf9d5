using proto_structs;

/// <summary>
/// A text that may come with a translation into the reader's language: Text gives the translation
/// when the reader is to see one and there is one, otherwise the text as written.
/// </summary>
public class TranslateHelper
{
    private string mText;
    private string mTranslation;

    /// <summary>
    /// A chat line; useTranslation says whether the reader sees the translations the server sent
    /// along (the line of another player) or the line as written.
    /// </summary>
    public TranslateHelper(Locale locale, TextWithTrans trans, string text, bool useTranslation)
    {
        mText = text;
        mTranslation = null;
    }

    /// <summary>
    /// A mail subject with its translation into the reader's language, when there is one.
    /// </summary>
    public TranslateHelper(Locale locale, string translation, string text)
    {
        mText = text;
        mTranslation = translation;
    }

    public string Text
    {
        get { return TextNoTransSuffix; }
    }

    /// <summary>
    /// The text without a mark of being translated; no mark is added here, so it equals Text.
    /// </summary>
    public string TextNoTransSuffix
    {
        get { return string.IsNullOrEmpty(mTranslation) ? mText : mTranslation; }
    }
}
