using UnityEngine;

/// <summary>
/// Keeps the renderers on its object (particles and meshes inside the UI) drawn Offset orders
/// from the UIPanel they sit in.
/// </summary>
public class SortingOrderOffset : MonoBehaviour
{
    public int Offset = 0;

    void Start()
    {
        SyncOffset();
    }

    public void SyncOffset()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        int order = (panel != null ? panel.sortingOrder : 0) + Offset;
        foreach (Renderer r in GetComponents<Renderer>())
        {
            r.sortingOrder = order;
        }
    }
}
