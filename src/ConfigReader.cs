using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Texts needed before the locale files are downloaded, read from the text asset "LocalConfig":
/// a JSON object of keys, each mapping a locale number (as text) to its text. A locale the key
/// has no text for gets the English text (locale 1); an unknown key gets an empty string.
/// </summary>
public class ConfigReader
{
    private const string ASSET_NAME = "LocalConfig";
    private const string DEFAULT_LOCALE = "1";

    private static ConfigReader mInstant;

    private Dictionary<string, Dictionary<string, string>> mContents;

    public static ConfigReader Instant
    {
        get
        {
            if (mInstant == null)
            {
                mInstant = new ConfigReader();
            }
            return mInstant;
        }
    }

    private ConfigReader()
    {
        TextAsset asset = Resources.Load<TextAsset>(ASSET_NAME);
        if (asset != null)
        {
            mContents = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(asset.text);
        }
        if (mContents == null)
        {
            DebugLogger.LogError("ConfigReader: no " + ASSET_NAME + " text asset");
            mContents = new Dictionary<string, Dictionary<string, string>>();
        }
    }

    public string GetContent(string key, string locale)
    {
        Dictionary<string, string> texts;
        if (!mContents.TryGetValue(key, out texts))
        {
            return string.Empty;
        }
        string text;
        if (texts.TryGetValue(locale, out text) || texts.TryGetValue(DEFAULT_LOCALE, out text))
        {
            return text;
        }
        return string.Empty;
    }
}
