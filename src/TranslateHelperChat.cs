using proto_structs;

public partial class TranslateHelper
{
    /// <summary>
    /// A chat message carries its text translated for the player's locale; useTrans is false for
    /// texts shown as written (system messages and the player's own).
    /// </summary>
    public TranslateHelper(Locale locale, TextWithTrans trans, string original, bool useTrans)
        : this(locale, useTrans && trans != null ? trans.text : null, original)
    {
    }
}
