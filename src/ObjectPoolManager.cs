/*
 * Keeps one stack of parked copies for each prefab name, in a singleton made on first use.
 * GetObject pops and shows a parked copy, or else loads the prefab through App.ResMgr and
 * instantiates it. ReturnObject hides and unparents a copy, then pushes it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses copies of prefabs loaded by name: GetObject gives a parked copy or makes one, ReturnObject
/// hides a copy and parks it for the next GetObject of that name.
/// </summary>
public class ObjectPoolManager
{
    private static ObjectPoolManager sInstance;

    private Dictionary<string, Stack<GameObject>> mPool = new Dictionary<string, Stack<GameObject>>();

    public static ObjectPoolManager Instance()
    {
        if (sInstance == null)
        {
            sInstance = new ObjectPoolManager();
        }
        return sInstance;
    }

    public GameObject GetObject(string prefabName)
    {
        Stack<GameObject> stack;
        if (mPool.TryGetValue(prefabName, out stack))
        {
            // A copy can be destroyed while parked, and Unity's == null then holds for it; the
            // loop discards such copies until it finds a live one or the stack is empty.
            while (stack.Count > 0)
            {
                GameObject parked = stack.Pop();
                if (parked != null)
                {
                    parked.SetActive(true);
                    return parked;
                }
            }
        }
        // Reached only when no live copy is parked; a prefab that fails to load gives null.
        GameObject prefab = App.ResMgr.LoadSync<GameObject>(prefabName);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = prefabName;
        return go;
    }

    public void ReturnObject(string prefabName, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Stack<GameObject> stack;
        if (!mPool.TryGetValue(prefabName, out stack))
        {
            stack = new Stack<GameObject>();
            mPool.Add(prefabName, stack);
        }
        go.SetActive(false);
        // Moved to the scene root so it no longer depends on its former parent while it waits.
        go.transform.parent = null;
        stack.Push(go);
    }
}
