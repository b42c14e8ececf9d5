// Stand-in for NGUI's UILabel: keeps its text, colour, size and style settings; no font is loaded
// and nothing is drawn, so the printed size is the widget's own size. The number format helpers
// (FormateNumberText, numberShowType) do the real formatting.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum NumShowType { None, Full, Short }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] int mMaxLineCount = 0;

    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public NumShowType numberShowType = NumShowType.None;

    // With a number format set, the numbers in the text are shown in that format.
    public string text
    {
        get { return mText; }
        set
        {
            string s = value ?? "";
            if (numberShowType != NumShowType.None) s = FormateNumberText(s, numberShowType);
            mText = s;
        }
    }

    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

    public NGUIText.Alignment alignment { get { return mAlignment; } set { mAlignment = value; } }

    public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = value; } }

    public Vector2 printedSize { get { return localSize; } }

    public EmojiSprite emojiSprite
    {
        get
        {
            EmojiSprite es = GetComponent<EmojiSprite>();
            return es != null ? es : gameObject.AddComponent<EmojiSprite>();
        }
    }

    public void ProcessText() { }

    // No glyphs are laid out, so nothing is cut: the whole text fits.
    public bool Wrap(string text, out string final)
    {
        final = text ?? "";
        return true;
    }

    static readonly Regex sUrl = new Regex(@"\[url=([^\]]*)\]");

    // No glyph positions are known, so the label counts as one area: the first link in its text.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Match m = sUrl.Match(mText);
        return m.Success ? m.Groups[1].Value : null;
    }

    static readonly Regex sNumber = new Regex(@"-?\d+");

    // Formats every whole number in the text: Full groups the digits by thousands (1,234,567),
    // Short keeps one decimal with K, M or B (1.2M).
    public static string FormateNumberText(string text, NumShowType type = NumShowType.Full)
    {
        if (string.IsNullOrEmpty(text) || type == NumShowType.None) return text;
        return sNumber.Replace(text, m =>
        {
            long n;
            if (!long.TryParse(m.Value, out n)) return m.Value;
            return type == NumShowType.Short ? ShortNumber(n) : n.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
        });
    }

    static string ShortNumber(long n)
    {
        long a = n < 0 ? -n : n;
        string unit;
        long div;
        if (a >= 1000000000L) { unit = "B"; div = 1000000000L; }
        else if (a >= 1000000L) { unit = "M"; div = 1000000L; }
        else if (a >= 1000L) { unit = "K"; div = 1000L; }
        else return n.ToString();
        long tenths = a * 10 / div;
        StringBuilder sb = new StringBuilder();
        if (n < 0) sb.Append('-');
        sb.Append(tenths / 10);
        if (tenths % 10 != 0) sb.Append('.').Append(tenths % 10);
        sb.Append(unit);
        return sb.ToString();
    }
}
