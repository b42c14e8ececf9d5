/*
 * Unity GameObject helpers that fetch or create a component and set a layer on a whole hierarchy.
 */
using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// 取得或增加组件
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }
    public static void SetLayerRec(this GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            // Recurses depth-first through every descendant, not just the direct children.
            SetLayerRec(go.transform.GetChild(i).gameObject, layer);
        }
    }
}
