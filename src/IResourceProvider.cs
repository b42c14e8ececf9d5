/*
 * Declares resource loading by relative name and type, done synchronously or with success and
 * failure callbacks, plus unloading.
 */
using UnityEngine;
using System;

public interface IResourceProvider
{
    UnityEngine.Object LoadResourceSync(string relativeName, Type type);
    void OnResourceUpdated();
    void LoadResourceAsync(string relativeName, Type type, Action<UnityEngine.Object> sc, Action fc);
    void UnloadResource(string relativeName, Type type);
    void UnloadAll();
}
