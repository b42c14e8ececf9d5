using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A texture widget that shows a picture downloaded from a URL. With cache, a picture already
/// downloaded from the same URL is reused.
/// </summary>
public class WebTexture : UITexture
{
    static Dictionary<string, Texture2D> sCache = new Dictionary<string, Texture2D>();

    public void LoadFromURL(string url, bool cache, Action<Texture2D> onLoaded)
    {
        Texture2D cached;
        if (cache && sCache.TryGetValue(url, out cached))
        {
            Show(cached, onLoaded);
            return;
        }
        StartCoroutine(Download(url, cache, onLoaded));
    }

    IEnumerator Download(string url, bool cache, Action<Texture2D> onLoaded)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            DebugLogger.LogWarning("WebTexture " + url + ": " + www.error, DebuggerType.Common);
            yield break;
        }
        Texture2D tex = www.texture;
        if (cache)
        {
            sCache[url] = tex;
        }
        Show(tex, onLoaded);
    }

    void Show(Texture2D tex, Action<Texture2D> onLoaded)
    {
        mainTexture = tex;
        if (onLoaded != null)
        {
            onLoaded(tex);
        }
    }
}
