using UnityEngine;

/// <summary>
/// Makes the objects the managers live on: a named object with one component, under a parent.
/// </summary>
public class GameObjectMgr
{
    /// <summary>
    /// The live component of type T, or a new object of T's name carrying one.
    /// </summary>
    public static T FindOrCreate<T>() where T : Component
    {
        T found = Object.FindObjectOfType<T>();
        if (found != null)
        {
            return found;
        }
        GameObject go = new GameObject(typeof(T).Name);
        return go.AddComponent<T>();
    }

    public static T CreateComponent<T>(string name, Transform parent) where T : Component
    {
        GameObject go = CreateGo(name, parent);
        return go.AddComponent<T>();
    }

    public static GameObject CreateGo(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        return go;
    }
}
