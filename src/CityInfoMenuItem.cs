using UnityEngine;

/// <summary>
/// One button of the city info menu: title, subtitle, icon, a right-hand comment, the gold it
/// costs and whether it can be pressed; a tap runs the info's handler. The menu stacks the items by
/// their anchor's height.
/// </summary>
[RequireComponent(typeof(GUIAnchor))]
public class CityInfoMenuItem : MonoBehaviour
{
    public UILabel lblMenu;
    public UILabel lblDesc;
    public UILabel lblComment;
    public UILabel lblCost;
    public UISprite sprIcon;
    public UIButton btnMenu;
    public GameObject buttonFlow;

    public bool has_trigger;
    public string trigger_name;

    private CityInfoMenu.CityInfoMenuItemInfo _info;

    public void SetData(CityInfoMenu.CityInfoMenuItemInfo info)
    {
        _info = info;
        lblMenu.text = info.menuTitle;
        if (info.menuTitleColor != null)
        {
            lblMenu.color = info.menuTitleColor.m_setColor;
        }
        lblDesc.text = info.menuDesc ?? string.Empty;
        lblComment.text = info.menuComment ?? string.Empty;
        if (info.menuCommentColor != null)
        {
            lblComment.color = info.menuCommentColor.m_setColor;
        }
        lblCost.gameObject.SetActive(info.costValue > 0);
        lblCost.text = info.costValue.ToString();
        sprIcon.spriteName = info.menuSprite;
        btnMenu.isEnabled = info.isEnabled;
        has_trigger = !string.IsNullOrEmpty(info.fteTriggerName);
        trigger_name = info.fteTriggerName;
        UIEventListener.Get(btnMenu.gameObject).onClick = go => OnMenuClicked();
    }

    void OnMenuClicked()
    {
        if (_info == null || !_info.isEnabled)
        {
            if (_info != null && !string.IsNullOrEmpty(_info.hint))
            {
                App.GUIMgr.OpenConfirmation(_info.hint);
            }
            return;
        }
        if (_info.onClickHandler != null)
        {
            _info.onClickHandler();
        }
    }
}
