/*
 * Draws one row of the side menu. Init stores a click callback and hooks it to the button. SetData
 * shows an entry's icon and text and swaps the highlight colours and marker. A click reports the
 * view id of the entry most recently passed to SetData.
 */
using UnityEngine;

public class CampLeaderShipViewItem : MonoBehaviour {

    public UIButton btn;
    public UISprite sprIcon;
    public UISprite sprBg;
    public UILabel lblContent;
    public GameObject objSelected;
    public Color colBgSelected;
    public Color colBgNotSelect;
    public Color colContentSelected;
    public Color colContentNotSelected;
    public void Init(System.Action<GUIViewId> hdlOnClilcked)
    {
        mHdlOnClicked = hdlOnClilcked;
        // Assigning onClick replaces any listener already on the button instead of adding another
        // one.
        UIEventListener.Get(btn.gameObject).onClick = OnClicked;
        
    }
    public void SetData(MenuItemInfo menuData, bool isSelect)
    {
        mItemInfo = menuData;
        sprIcon.spriteName = menuData.iconName;
        lblContent.text = menuData.content;
        objSelected.SetActive(isSelect);
        // Selected and unselected states each use their own background and text colours, so every
        // call sets both colours for the state passed in.
        sprBg.color = isSelect ? colBgSelected : colBgNotSelect;
        lblContent.color = isSelect ? colContentSelected : colContentNotSelected;
    }

    private MenuItemInfo mItemInfo;
    private System.Action<GUIViewId> mHdlOnClicked;
    protected void OnClicked(GameObject obj)
    {
        // Clicks before Init has run are ignored.
        if(mHdlOnClicked != null)
        {
            this.mHdlOnClicked(mItemInfo.viewId);
        }
    }

    public class MenuItemInfo
    {
        public GUIViewId viewId;
        public string content;
        public string iconName;
        /// <summary>
        /// The constructor takes the icon name before the content, which is the reverse of the
        /// field order, so callers must pass the arguments in parameter order.
        /// </summary>
        public MenuItemInfo(GUIViewId viewId, string iconName, string content)
        {
            this.viewId = viewId;
            this.content = content;
            this.iconName = iconName;
        }
    }
}
