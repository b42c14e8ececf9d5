using System.Collections;
using UnityEngine;

/// <summary>
/// Loads one prefab by name as a coroutine step; go holds it once Load has ended, or null when the
/// load failed.
/// </summary>
public class GoLoader
{
    private string mName;

    public GameObject go;

    public GoLoader(string name)
    {
        mName = name;
    }

    public IEnumerator Load()
    {
        bool done = false;
        App.ResMgr.LoadAsync<GameObject>(App.ResMgr, mName, obj =>
        {
            go = obj;
            done = true;
        }, error =>
        {
            DebugLogger.LogError(error);
            done = true;
        });
        while (!done)
        {
            yield return null;
        }
    }
}
