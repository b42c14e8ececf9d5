using UnityEngine;

/// <summary>
/// Gives the one live component of type T in the scene, or null while there is none (the callers
/// test it so: the tutorial's mask is there only while a tutorial runs). A destroyed instance is
/// looked for again on the next call.
/// </summary>
public static class SingleInstanceComponent<T> where T : Component
{
    private static T mInstance;

    public static T Get()
    {
        if (mInstance == null)
        {
            mInstance = Object.FindObjectOfType<T>();
        }
        return mInstance;
    }
}
