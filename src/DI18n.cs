using System.Collections.Generic;
using System.Text;
using proto_structs;
using UnityEngine;

/// <summary>
/// The game's text by key. Load reads the built-in strings of a locale from the text asset
/// Locale/&lt;locale&gt; (a JSON object of key to text); LoadOperationLocale lays the strings that
/// came with the downloaded locale files over them. A text names its replaceable parts as %{name}.
/// </summary>
public static partial class DI18n
{
    private const string LOCALE_FOLDER = "Locale/";

    private static Dictionary<string, string> mStrings = new Dictionary<string, string>();
    private static Dictionary<string, object> mReplaceDic = new Dictionary<string, object>();
    private static Locale mLocale = Locale.EN;

    public static void Load(Locale locale)
    {
        mLocale = locale;
        TextAsset asset = Resources.Load<TextAsset>(LOCALE_FOLDER + locale.ToString());
        if (asset == null)
        {
            DebugLogger.LogError("DI18n: no locale file for " + locale);
            return;
        }
        Merge(asset.text);
    }

    public static void Clear()
    {
        mStrings.Clear();
    }

    /// <summary>
    /// The text of the key with each %{name} of the replacements put in; the key itself when no
    /// text has it.
    /// </summary>
    public static string T(string key, Dictionary<string, object> replaces = null)
    {
        string text;
        if (!Lookup(key, out text))
        {
            return key;
        }
        if (replaces == null || replaces.Count == 0)
        {
            return text;
        }
        StringBuilder builder = new StringBuilder(text);
        foreach (var pair in replaces)
        {
            builder.Replace("%{" + pair.Key + "}", pair.Value == null ? string.Empty : pair.Value.ToString());
        }
        return builder.ToString();
    }

    public static bool Lookup(string key, out string text)
    {
        if (key != null && mStrings.TryGetValue(key, out text))
        {
            return true;
        }
        text = null;
        return false;
    }

    /// <summary>
    /// One shared replacement table, emptied on every call: fill it and hand it to T at once.
    /// </summary>
    public static Dictionary<string, object> GetCachedReplaceDic()
    {
        mReplaceDic.Clear();
        return mReplaceDic;
    }

    private static void Merge(string json)
    {
        var strings = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        if (strings == null)
        {
            return;
        }
        foreach (var pair in strings)
        {
            mStrings[pair.Key] = pair.Value;
        }
    }
}
