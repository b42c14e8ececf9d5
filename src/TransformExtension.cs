/*
 * Transform helpers that set one local coordinate, reset local state, build a hierarchy path and
 * remove all children.
 */
using UnityEngine;
using System.Collections.Generic;

public static class TransformExtension
{
    public static void SetLocalX(this Transform tr, float x)
    {
        var pos = tr.localPosition;
        // localPosition returns a Vector3 copy, so the copy is changed and then assigned back; the
        // Y and Z setters work the same way.
        pos.x = x;
        tr.localPosition = pos;
    }
    public static void SetLocalY(this Transform tr, float y)
    {
        var pos = tr.localPosition;
        pos.y = y;
        tr.localPosition = pos;
    }
    public static void SetLocalZ(this Transform tr, float z)
    {
        var pos = tr.localPosition;
        pos.z = z;
        tr.localPosition = pos;
    }

    /// <summary>
    /// 重置transform
    /// </summary>
    public static void Reset(this Transform tr)
    {
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = Vector3.one;
    }

    /// <summary>
    /// 返回transform结构化路径
    /// </summary>
    public static string GetPath(this Transform tr)
    {
        List<string> names = new List<string>();
        for (; tr != null; tr = tr.parent)
        {
            names.Add(tr.name);
        }
        // Names are gathered from leaf to root and then reversed, so Button under Panel under
        // Canvas gives Canvas/Panel/Button.
        names.Reverse();
        return string.Join("/", names.ToArray());
    }

    /// <summary>
    /// 清空挂载在Unity Transfom上的GameObject
    /// </summary>
    public static void ClearChildren(this Transform tr)
    {
        while (tr.childCount > 0)
        {
            GameObject go = tr.GetChild(0).gameObject;
            // Destroy is deferred to the end of the frame, so detaching the child first is what
            // lowers childCount and lets the loop end.
            go.transform.SetParent(null);
            GameObject.Destroy(go);
        }
    }
}
