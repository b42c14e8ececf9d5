using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads assets of one kind (pictures, sounds, other files) from the resource server, under the
/// folder of that kind, and keeps each while someone uses it: every Load of a name needs a Recycle,
/// and the asset is dropped when the last user has recycled it.
/// </summary>
public class WebResLoader
{
    public static string TEXTURE_PATH = "texture/";
    public static string AUDIO_PATH = "audio/";
    public static string OTHER_PATH = "other/";

    private class Entry
    {
        public UnityEngine.Object asset;
        public int users;
        public List<Action<UnityEngine.Object>> waiting = new List<Action<UnityEngine.Object>>();
    }

    private static Dictionary<Type, WebResLoader> sInstances = new Dictionary<Type, WebResLoader>();

    private Type mType;
    private Dictionary<string, Entry> mEntries = new Dictionary<string, Entry>();

    public WebResLoader() : this(null)
    {
    }

    private WebResLoader(Type type)
    {
        mType = type;
    }

    public static WebResLoader GetInstance(Type type)
    {
        WebResLoader loader;
        if (!sInstances.TryGetValue(type, out loader))
        {
            loader = new WebResLoader(type);
            sInstances.Add(type, loader);
        }
        return loader;
    }

    /// <summary>
    /// Hands the asset to the callback once it is here; a failed download hands null.
    /// </summary>
    public void Load(string name, Action<UnityEngine.Object> callback)
    {
        Entry entry;
        if (!mEntries.TryGetValue(name, out entry))
        {
            entry = new Entry();
            mEntries.Add(name, entry);
            entry.waiting.Add(callback);
            ++entry.users;
            App.TaskMgr.Exec(Download(name, entry));
            return;
        }
        ++entry.users;
        if (entry.waiting.Count > 0 || entry.asset == null)
        {
            entry.waiting.Add(callback);
        }
        else
        {
            callback(entry.asset);
        }
    }

    public void Recycle(string name)
    {
        Entry entry;
        if (mEntries.TryGetValue(name, out entry) && --entry.users <= 0)
        {
            mEntries.Remove(name);
        }
    }

    private string Folder
    {
        get
        {
            if (mType == typeof(Texture2D))
            {
                return TEXTURE_PATH;
            }
            return mType == typeof(AudioClip) ? AUDIO_PATH : OTHER_PATH;
        }
    }

    private IEnumerator Download(string name, Entry entry)
    {
        WWW www = new WWW("http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + "/" + Folder + name);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (mType == typeof(Texture2D))
            {
                entry.asset = www.texture;
            }
            else if (mType == typeof(AudioClip))
            {
                entry.asset = www.GetAudioClip(false);
            }
            else
            {
                entry.asset = new TextAsset(System.Text.Encoding.UTF8.GetString(www.bytes));
            }
        }
        else
        {
            DebugLogger.LogError("WebResLoader " + name + ": " + www.error);
            // A later Load of the name tries again.
            mEntries.Remove(name);
        }
        List<Action<UnityEngine.Object>> waiting = new List<Action<UnityEngine.Object>>(entry.waiting);
        entry.waiting.Clear();
        foreach (Action<UnityEngine.Object> callback in waiting)
        {
            callback(entry.asset);
        }
    }
}
