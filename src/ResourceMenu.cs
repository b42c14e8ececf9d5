/*
 * A resource bar. InitMenu builds the slide animations and opens the resource statistics dialog on
 * click, and SetData passes each resource's amount and capacity to its item.
 */
using UnityEngine;
using PCustomDataType = System.UInt64;

public class ResourceMenu : ChromeIconsMenu
{
    public ResourceMenuItem resourceFood;
    public ResourceMenuItem resourceSilver;
    public ResourceMenuItem resourceWood;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        GUIAnchor anchor = GetComponent<GUIAnchor>();
        // The closed x is the anchor width and the open x is 0, both at y = -position.y. A width
        // of 400 slides from 400 to 0.
        openingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(), new Vector2(anchor.Width, -anchor.position.y),
            new Vector2(0f, -anchor.position.y), openDuration);
        closingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(), new Vector2(0f, -anchor.position.y),
            new Vector2(anchor.Width, -anchor.position.y), closeDuration);

        // Assignment replaces any click handler already on this object.
        UIEventListener.Get(gameObject).onClick = OnResourceClick;
    }



    public void SetData(PCustomDataType foodCapacity, PCustomDataType food, PCustomDataType silverCapacity, PCustomDataType silver, PCustomDataType woodCapacity, PCustomDataType wood, bool needAnimation)
    {
        // Arguments arrive capacity first, but each item takes the amount before the capacity.
        resourceFood.SetData(food, foodCapacity, needAnimation);
        resourceSilver.SetData(silver, silverCapacity, needAnimation);
        resourceWood.SetData(wood, woodCapacity, needAnimation);
    }

    // Events
    public void OnResourceClick(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ResourceStat);
    }
}
