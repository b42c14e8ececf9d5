using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of every screen, dialog, chrome and menu. A view may hold subviews that GUIMgr adds under
/// it; the view keeps them in the order they were added. Its layout is the anchor on its root.
/// </summary>
[RequireComponent(typeof(GUIAnchor))]
public class GUIView : MonoBehaviour
{
    /// <summary>
    /// The id the view was registered with when GUIMgr added it as a subview.
    /// </summary>
    public GUIViewId viewId;

    protected List<GUIView> _children = new List<GUIView>();

    public List<GUIView> ChildrenViews
    {
        get { return _children; }
    }

    public void AddChildView(GUIView view)
    {
        _children.Add(view);
    }

    public void RemoveChildView(GUIView view)
    {
        _children.Remove(view);
    }

    /// <summary>
    /// Runs before the view is taken away, after its mediator was told; a view may wind itself
    /// down here.
    /// </summary>
    public virtual IEnumerator BeforeRemove()
    {
        yield break;
    }

    public GUIAnchor GetLayoutFromGUIView()
    {
        return GetComponent<GUIAnchor>();
    }
}
