using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads assets by name through the engine's Resources and keeps each loaded asset until it is
/// unloaded. A name the engine cannot find fails through the failure callback.
/// </summary>
public class ResMgr : MonoBehaviour, IResourceProvider
{
    public delegate void OnAssetLoadedFailed(string error);

    private Dictionary<Type, Dictionary<string, UnityEngine.Object>> mLoaded = new Dictionary<Type, Dictionary<string, UnityEngine.Object>>();

    public void InitResources()
    {
        mLoaded.Clear();
    }

    public void Load<T>(string name, Action<T> sc, OnAssetLoadedFailed fc = null) where T : UnityEngine.Object
    {
        T asset = LoadSync<T>(name);
        if (asset != null)
        {
            if (sc != null)
            {
                sc(asset);
            }
        }
        else if (fc != null)
        {
            fc(NotFound(name, typeof(T)));
        }
    }

    public T LoadSync<T>(string name) where T : UnityEngine.Object
    {
        return LoadResourceSync(name, typeof(T)) as T;
    }

    /// <summary>
    /// The callbacks run from a coroutine of the owner; an owner that is no component, or is inactive
    /// (a view hidden with its menu, which cannot start one), has the coroutine run here. The caller
    /// may yield the coroutine to wait for the load.
    /// </summary>
    public Coroutine LoadAsync<T>(object owner, string name, Action<T> sc, OnAssetLoadedFailed fc = null) where T : UnityEngine.Object
    {
        MonoBehaviour runner = owner as MonoBehaviour;
        return (runner != null && runner.gameObject.activeInHierarchy ? runner : this).StartCoroutine(LoadAsyncCo(name, typeof(T), asset =>
        {
            if (sc != null)
            {
                sc(asset as T);
            }
        }, () =>
        {
            if (fc != null)
            {
                fc(NotFound(name, typeof(T)));
            }
        }));
    }

    public bool Contains(Type type, string name)
    {
        return LoadResourceSync(name, type) != null;
    }

    public void Unload(string name, Type type)
    {
        UnloadResource(name, type);
    }

    #region IResourceProvider
    public UnityEngine.Object LoadResourceSync(string relativeName, Type type)
    {
        Dictionary<string, UnityEngine.Object> byName;
        if (!mLoaded.TryGetValue(type, out byName))
        {
            byName = new Dictionary<string, UnityEngine.Object>();
            mLoaded.Add(type, byName);
        }
        UnityEngine.Object asset;
        if (byName.TryGetValue(relativeName, out asset) && asset != null)
        {
            return asset;
        }
        asset = Resources.Load(relativeName, type);
        if (asset != null)
        {
            byName[relativeName] = asset;
        }
        return asset;
    }

    /// <summary>
    /// Files have changed on disk (after a download), so every kept asset is dropped and loaded
    /// again on its next use.
    /// </summary>
    public void OnResourceUpdated()
    {
        mLoaded.Clear();
    }

    public void LoadResourceAsync(string relativeName, Type type, Action<UnityEngine.Object> sc, Action fc)
    {
        StartCoroutine(LoadAsyncCo(relativeName, type, sc, fc));
    }

    public void UnloadResource(string relativeName, Type type)
    {
        Dictionary<string, UnityEngine.Object> byName;
        if (mLoaded.TryGetValue(type, out byName))
        {
            byName.Remove(relativeName);
        }
    }

    public void UnloadAll()
    {
        mLoaded.Clear();
        Resources.UnloadUnusedAssets();
    }
    #endregion

    /// <summary>
    /// The asset calls back as the coroutine starts, before LoadAsync returns, as the callers expect:
    /// the building manager's load loop asks again until a callback has counted each prefab, and the
    /// squad dialog uses its wall on the line after the load.
    /// </summary>
    private IEnumerator LoadAsyncCo(string name, Type type, Action<UnityEngine.Object> sc, Action fc)
    {
        UnityEngine.Object asset = LoadResourceSync(name, type);
        if (asset != null)
        {
            sc(asset);
        }
        else
        {
            fc();
        }
        yield break;
    }

    private static string NotFound(string name, Type type)
    {
        return "ResMgr: " + type.Name + " " + name + " not found";
    }
}
