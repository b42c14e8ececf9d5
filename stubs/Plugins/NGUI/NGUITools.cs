// Stand-in for NGUI's NGUITools: the object helpers the game calls (add a child, destroy, find a
// component up the hierarchy, the screen size).
using UnityEngine;

public static class NGUITools
{
    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    // Instantiates the prefab under the parent, keeping the parent's layer and a unit transform.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // Destroys the object; a GameObject is first taken off its parent so it leaves the hierarchy now.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        if (obj is Transform) obj = ((Transform)obj).gameObject;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
            t = t.parent;
        }
        return null;
    }
}
