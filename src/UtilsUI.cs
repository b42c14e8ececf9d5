using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The helpers of Utils that work on interface widgets and skeleton art.
/// </summary>
public static partial class Utils
{
    private static readonly Color sToggleOnColor = Color.white;
    private static readonly Color sToggleOffColor = new Color(0.6f, 0.6f, 0.6f, 1f);

    /// <summary>
    /// Loads the prefab of the name on a later frame, from a coroutine of the owner, and puts a
    /// shown copy under parent at the local position; the callback gets the copy, or null when
    /// there is no such prefab. resetScale sets the copy's scale to one.
    /// </summary>
    public static void AddPrefab(MonoBehaviour owner, string prefabName, GameObject parent, Vector3 localPosition, Action<GameObject> callback, bool resetScale = false)
    {
        App.ResMgr.LoadAsync<GameObject>(owner, prefabName, prefab =>
        {
            callback(AddPrefab(prefab, parent, localPosition, resetScale));
        }, error => callback(null));
    }

    /// <summary>
    /// Lights the label of the toggle whose object has the name and dims the labels of the others.
    /// </summary>
    public static void SetToggleColor(string selectedName, params UIToggle[] toggles)
    {
        foreach (UIToggle toggle in toggles)
        {
            UILabel label = toggle.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.color = toggle.gameObject.name == selectedName ? sToggleOnColor : sToggleOffColor;
            }
        }
    }

    /// <summary>
    /// The text, shortened with "..." until the mesh showing it is no wider than maxWidth.
    /// </summary>
    public static string EllipsisTextMeshString(string text, TextMesh mesh, float maxWidth)
    {
        Renderer renderer = mesh.GetComponent<Renderer>();
        string shown = text;
        mesh.text = shown;
        for (int length = text.Length - 1; length > 0 && renderer != null && renderer.bounds.size.x > maxWidth; --length)
        {
            shown = text.Substring(0, length) + "...";
            mesh.text = shown;
        }
        return shown;
    }

    public static GUIAnchor GetLayoutFromGUIView(GUIView view)
    {
        return view.GetComponent<GUIAnchor>();
    }

    /// <summary>
    /// Gives the panels and renderers under the object the sorting order, so they draw at that
    /// depth.
    /// </summary>
    public static void MatchSortingOrder(int sortingOrder, GameObject go)
    {
        foreach (UIPanel panel in go.GetComponentsInChildren<UIPanel>(true))
        {
            panel.sortingOrder = sortingOrder;
        }
        foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
        {
            renderer.sortingOrder = sortingOrder;
        }
    }

    /// <summary>
    /// Tints every skeleton under the object with the colour.
    /// </summary>
    public static void ModifySkeletonColor(GameObject spine, Color color)
    {
        if (spine == null)
        {
            return;
        }
        foreach (SkeletonAnimation animation in spine.GetComponentsInChildren<SkeletonAnimation>(true))
        {
            animation.skeleton.R = color.r;
            animation.skeleton.G = color.g;
            animation.skeleton.B = color.b;
            animation.skeleton.A = color.a;
        }
    }

    /// <summary>
    /// Loads the skeleton prefab, puts a copy under root (reset to root's origin when asked), draws
    /// it at the sorting order and hands it to onAttached; asyncLoad loads it on a later frame
    /// through the owner.
    /// </summary>
    public static void AttachSpine(MonoBehaviour owner, Transform root, string prefabName, Action<GameObject> onAttached,
        bool resetTransform, int sortingOrder, bool asyncLoad)
    {
        Action<GameObject> attach = prefab =>
        {
            GameObject go = Object.Instantiate(prefab) as GameObject;
            AddChild(root.gameObject, go, resetTransform, resetTransform);
            MatchSortingOrder(sortingOrder, go);
            if (onAttached != null)
            {
                onAttached(go);
            }
        };
        ResMgr.OnAssetLoadedFailed failed = error => DebugLogger.LogError(error);
        if (asyncLoad)
        {
            App.ResMgr.LoadAsync<GameObject>(owner, prefabName, attach, failed);
        }
        else
        {
            App.ResMgr.Load<GameObject>(prefabName, attach, failed);
        }
    }
}
