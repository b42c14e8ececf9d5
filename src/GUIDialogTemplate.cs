/*
 * Frame that holds a dialog's content under Content and sizes its own layout from the content's
 * GUIAnchor. The opening, closing and attach hooks do nothing here.
 */
using UnityEngine;
using System.Collections;

public class GUIDialogTemplate : GUIView
{
    public Transform Content;
    public GUIAnchor layout;

    protected int _sortingOrder = 1000;
    public int SortingOrder
    {
        get
        {
            return _sortingOrder;
        }
        set
        {
            _sortingOrder = value;
            Utils.MatchSortingOrder(_sortingOrder, gameObject);
        }
    }

    public void AttachContent(GameObject contentView)
    {
        Utils.AddChildAndReset(this.Content.gameObject, contentView, false, true);

        //take size and position from the content's layout
        GUIAnchor childLayout = contentView.GetComponent<GUIAnchor>();
        if (childLayout != null)
        {
            // Only the size is copied to the template. The content's own x and y come from its
            // GUIAnchor, while its current z is kept.
            Utils.GetLayoutFromGUIView(this).Size = childLayout.Size;
            contentView.transform.localPosition = new Vector3(childLayout.position.x, childLayout.position.y, contentView.transform.localPosition.z);
        }
    }

    public void UpdateContentSize()
    {
        // Reads only the first child of Content, so AttachContent must have added one first. Use
        // this after the content's layout size changes.
        Transform content = this.Content.GetChild(0);
        GUIAnchor childLayout = content.GetComponent<GUIAnchor>();
        if (childLayout != null)
        {
            Utils.GetLayoutFromGUIView(this).Size = childLayout.Size;
        }
    }

    virtual public void BeforeAttachToUITree()
    {
    }

    virtual public void AfterAttachToUITree()
    {
    }

    virtual public IEnumerator OpeningAnimation()
    {
        yield break;
    }

    virtual public IEnumerator ClosingAnimation()
    {
        yield break;
    }

    virtual public void HideCloseButton()
    { 
		
    }

    virtual public void UpdateStyle(int style)
    {
        
    }
}
