// Stand-in for NGUI's UIInput: a text field. Its value (cut to characterLimit) is shown on its label
// (the default text when empty) and raises onChange; selecting it raises onSelected, leaving it
// onDeSelected; a tap selects it; Submit raises onSubmit. No keyboard is opened.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public int characterLimit = 0;
    public Color activeTextColor = Color.white;
    public Color caretColor = new Color(1f, 1f, 1f, 0.8f);

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSelected = new List<EventDelegate>();
    public List<EventDelegate> onDeSelected = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";
    [SerializeField] protected string mDefaultText = "";
    int mCursor;

    public string value
    {
        get { return mValue; }
        set
        {
            string s = value ?? "";
            if (characterLimit > 0 && s.Length > characterLimit) s = s.Substring(0, characterLimit);
            mCursor = s.Length;
            if (mValue == s) return;
            mValue = s;
            UpdateLabel();
            Execute(onChange);
        }
    }

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value; UpdateLabel(); }
    }

    public int cursorPosition
    {
        get { return Mathf.Clamp(mCursor, 0, mValue.Length); }
        set { mCursor = Mathf.Clamp(value, 0, mValue.Length); }
    }

    // The length of the value with wide characters (above U+2FFF) counted twice.
    public int curLength { get { return WeightedLength(mValue); } }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value == isSelected) return;
            if (value)
            {
                if (selection != null) selection.isSelected = false;
                selection = this;
                Execute(onSelected);
            }
            else
            {
                selection = null;
                Execute(onDeSelected);
            }
        }
    }

    public void Submit() { Execute(onSubmit); }

    void OnClick() { if (enabled) isSelected = true; }

    void OnDisable() { if (selection == this) selection = null; }

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }

    void Execute(List<EventDelegate> list)
    {
        UIInput previous = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = previous; }
    }

    // Cuts the text to the given length, wide characters (above U+2FFF) counting twice.
    public static string InterceptionByLength(string text, int length)
    {
        if (string.IsNullOrEmpty(text) || length <= 0) return text ?? "";
        StringBuilder sb = new StringBuilder();
        int n = 0;
        foreach (char c in text)
        {
            n += c > 0x2fff ? 2 : 1;
            if (n > length) break;
            sb.Append(c);
        }
        return sb.ToString();
    }

    static int WeightedLength(string text)
    {
        int n = 0;
        foreach (char c in text) n += c > 0x2fff ? 2 : 1;
        return n;
    }
}
