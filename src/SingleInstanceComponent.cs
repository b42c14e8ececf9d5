using UnityEngine;

/// <summary>
/// Gives the one live component of type T: the one already in the scene, or else a new object
/// named after T that carries it. A destroyed instance is replaced on the next call.
/// </summary>
public static class SingleInstanceComponent<T> where T : Component
{
    private static T mInstance;

    public static T Get()
    {
        if (mInstance == null)
        {
            mInstance = Object.FindObjectOfType<T>();
            if (mInstance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                mInstance = go.AddComponent<T>();
            }
        }
        return mInstance;
    }
}
