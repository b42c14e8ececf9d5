using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps objects for reuse, by key (the prefab's name unless one is given). Parked objects hang
/// under the pool root, which App keeps inactive, so they stay hidden; a withdrawn object is taken
/// off the root.
/// </summary>
public class GameObjectPool
{
    private GameObject mRoot;
    private Dictionary<string, Stack<GameObject>> mPool = new Dictionary<string, Stack<GameObject>>();

    public GameObjectPool(GameObject root)
    {
        mRoot = root;
    }

    /// <summary>
    /// A parked object of the key, or a new copy of the prefab, named after the key so that
    /// RecycleGo can take its name as the key.
    /// </summary>
    public GameObject SpawnGo(GameObject prefab, string name = null)
    {
        string key = string.IsNullOrEmpty(name) ? prefab.name : name;
        GameObject go = WithdrawGo(key);
        if (go == null)
        {
            go = Object.Instantiate(prefab) as GameObject;
        }
        go.name = key;
        return go;
    }

    public void RecycleGo(string key, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Stack<GameObject> stack;
        if (!mPool.TryGetValue(key, out stack))
        {
            stack = new Stack<GameObject>();
            mPool.Add(key, stack);
        }
        go.transform.parent = mRoot.transform;
        stack.Push(go);
    }

    /// <summary>
    /// A parked object of the key, or null when none is parked.
    /// </summary>
    public GameObject WithdrawGo(string key)
    {
        Stack<GameObject> stack;
        if (!mPool.TryGetValue(key, out stack))
        {
            return null;
        }
        while (stack.Count > 0)
        {
            GameObject go = stack.Pop();
            // An object destroyed while parked is skipped.
            if (go != null)
            {
                go.transform.parent = null;
                return go;
            }
        }
        return null;
    }

    public int GetGoCount(string key)
    {
        Stack<GameObject> stack;
        return mPool.TryGetValue(key, out stack) ? stack.Count : 0;
    }

    public void ClearAll()
    {
        foreach (var stack in mPool.Values)
        {
            foreach (GameObject go in stack)
            {
                if (go != null)
                {
                    Object.Destroy(go);
                }
            }
        }
        mPool.Clear();
    }
}
