/*
 * Shows the current map coordinates and forwards search and bookmark button presses to delegates
 * set by its mediator. InitMenu sets up slide animations between a point below the anchor and the
 * anchor's y position.
 */
using System;
using UnityEngine;

public class MapCoordMenu : ChromeIconsMenu
{
	public Action hdlBtnSearchClicked;
	public Action hdlBtnBookMark;

    public GameObject root;
    public UILabel lblXValue;
    public UILabel lblYValue;
    private bool activeState;

    #region Inherit from GUIMenu

    
    public override void InitMenu( Chrome chrome )
    {
        base.InitMenu(chrome);
        
        GUIAnchor anchor = GetComponent<GUIAnchor>();

        // Opening slides from y = -height up to the anchor's current y at x = 0, and closing
        // reverses it. With a height of 60 and y of 10, the path runs from (0, -60) to (0, 10).
        openingAnim = new GUIAnchorSlideAnimation( anchor,
                                                   new Vector2( 0f, -anchor.height ),
                                                   new Vector2( 0f, anchor.position.y ), openDuration );

        closingAnim = new GUIAnchorSlideAnimation( anchor,
                                                   new Vector2( 0f, anchor.position.y ),
                                                   new Vector2( 0f, -anchor.height ), closeDuration );
    }

	#endregion

    public void SetData(Coord coord)
    {
        lblXValue.text = coord.x.ToString();
        lblYValue.text = coord.y.ToString();
    }

    /// <summary>
    /// Only the root child is toggled; this component's own GameObject is not affected.
    /// </summary>
    public void SetActive(bool active)
    {
        root.SetActive(active);
    }

    /// <summary>
    /// A click does nothing when no handler has been assigned.
    /// </summary>
    public void OnBtnSearchClicked()
    {
        if (hdlBtnSearchClicked != null)
        {
            hdlBtnSearchClicked();
        }
    }

    public void OnBtnBookMarkClick()
    {
        if(hdlBtnBookMark != null)
        {
            hdlBtnBookMark();
        }
    }
}
