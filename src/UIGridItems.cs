using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives a grid count rows of one item prefab: the rows already under it are reused, more are
/// added from the prefab of that name, and the rest are hidden; the grid is laid out again.
/// </summary>
public static class UIGridItems
{
    public static List<T> Fill<T>(UIGrid grid, string prefabName, int count) where T : Component
    {
        List<T> rows = new List<T>();
        foreach (Transform child in grid.transform)
        {
            T row = child.GetComponent<T>();
            if (row != null)
            {
                rows.Add(row);
            }
        }
        if (rows.Count < count)
        {
            GameObject template = App.ResMgr.LoadSync<GameObject>(prefabName);
            while (rows.Count < count)
            {
                rows.Add(NGUITools.AddChild(grid.gameObject, template).GetComponent<T>());
            }
        }
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].gameObject.SetActive(i < count);
        }
        grid.Reposition();
        return rows.GetRange(0, count);
    }
}
