using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls the added actions once a frame, in the order they were added, for objects that are not
/// components of their own.
/// </summary>
public class UpdateMgr : MonoBehaviour
{
    private List<Action> mUpdates = new List<Action>();

    public void AddUpdate(Action update)
    {
        if (!mUpdates.Contains(update))
        {
            mUpdates.Add(update);
        }
    }

    public void RmvUpdate(Action update)
    {
        mUpdates.Remove(update);
    }

    public void ClearAll()
    {
        mUpdates.Clear();
    }

    void Update()
    {
        // A copy, since an action may add or remove actions.
        foreach (Action update in mUpdates.ToArray())
        {
            update();
        }
    }
}
