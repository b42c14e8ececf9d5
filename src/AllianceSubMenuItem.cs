/*
 * One entry of the alliance function menu: a label, an icon, an optional unread badge and a
 * special-notice marker, styled for the selected or normal state. SetData stores the menu id, icon
 * name and sub-menu flag, and sets the badges. SetSelectState then applies the colors, backgrounds
 * and icon sprite, so it must follow SetData for the icon to appear. A click passes the stored
 * menu id to hdlMenuSelect.
 */
using System;
using UnityEngine;

public class AllianceSubMenuItem : MonoBehaviour
{
    public UILabel lblConten;
    public float lblSubMenuOffset = 18;
    public float lblMenuOffset = 20;
    public GameObject objUnRead;
    public UILabel lblUnRead;
    public UISprite sprIcon;
    public UISprite sprBg;
    public GameObject objIconBgStyle1;
    public GameObject objIconBgStyle2;
    public GameObject objSelectStyle1;
    public GameObject objSelectStyle2;
    public GameObject objIconAnchor;
    public float lblMenuOffsetY;
    public Color corBgActive;
    public Color corBgNormal;
    public Color corLbActive;
    public Color corLbNormal;
    public Color corIconActive;
    public Color corIconNormal;
    public GameObject specialNotify;

    public Action<AllianceFuncMenuId> hdlMenuSelect;

    private AllianceFuncMenuId mFuncMenuId;
    private bool mIsSubMenu;
    private string mIconSpriteName;

    public void SetData(AllianceFuncMenuId menuId, String labelKey, String iconName, bool isSubMenu, uint unReadCount, int specialnotify)
    {
        mFuncMenuId = menuId;
        lblConten.text = DI18n.T(labelKey);
        lblConten.GetComponent<GUIAnchor>().SetDirty();
        mIconSpriteName = iconName;
        mIsSubMenu = isSubMenu;
        // Items without an unread label stop here, so neither the unread badge nor specialNotify
        // is updated for them.
        if (lblUnRead == null)
        {
            return;
        }
        // unReadCount is unsigned, so only zero hides the badge.
        if (unReadCount > 0)
        {
            Utils.SetActive(objUnRead, true);
            lblUnRead.text = unReadCount.ToString();
            lblUnRead.GetComponent<GUIAnchor>().SetDirty();
        }
        else
        {
            Utils.SetActive(objUnRead, false);
        }
        if (specialnotify > 0)
        {
            specialNotify.SetActive(true);
        }
        else
        {
            specialNotify.SetActive(false);
        }
    }

    public void SetSelectState(bool isSelected)
    {
        // Every style object and the icon are hidden first, then the branch below turns the right
        // ones back on. objSelectStyle2 is never re-enabled here.
        Utils.SetActive(objIconBgStyle1.gameObject, false);
        Utils.SetActive(objIconBgStyle2.gameObject, false);
        Utils.SetActive(objSelectStyle1.gameObject, false);
        Utils.SetActive(objSelectStyle2.gameObject, false);
        Utils.SetActive(sprIcon.gameObject, false);
        if (isSelected)
        {
            lblConten.color = corLbActive;
        }
        else
        {
            lblConten.color = corLbNormal;
        }
        // Both branches place the label at (lblMenuOffset, lblMenuOffsetY) and apply the same
        // background, icon-background and icon colors for the given state.
        if (mIsSubMenu)
        {

            GUIAnchor anchor = lblConten.GetComponent<GUIAnchor>();
            anchor.Position = new Vector2(lblMenuOffset, lblMenuOffsetY);
            anchor.SetDirty();
            Utils.SetActive(sprBg.gameObject, true);
            sprBg.color = isSelected ? corBgActive : corBgNormal;
            // When selected, the style 1 icon background and the select marker show. Otherwise the
            // style 2 background shows instead.
            Utils.SetActive(objIconBgStyle1.gameObject, isSelected);
            Utils.SetActive(objIconBgStyle2.gameObject, !(isSelected));
            Utils.SetActive(objSelectStyle1.gameObject, isSelected);
            Utils.SetActive(objIconAnchor, true);
            Utils.SetActive(sprIcon.gameObject, true);
            sprIcon.spriteName = mIconSpriteName;
            sprIcon.color = isSelected ? corIconActive : corIconNormal;
        }
        else
        {
            GUIAnchor anchor = lblConten.GetComponent<GUIAnchor>();
            anchor.Position = new Vector2(lblMenuOffset, lblMenuOffsetY);
            anchor.SetDirty();
            Utils.SetActive(objIconAnchor, true);
            Utils.SetActive(sprBg.gameObject, true);
            sprBg.color = isSelected ? corBgActive : corBgNormal;
            Utils.SetActive(objIconBgStyle1.gameObject, isSelected);
            Utils.SetActive(objIconBgStyle2.gameObject, !(isSelected));
            Utils.SetActive(objSelectStyle1.gameObject, isSelected);
            Utils.SetActive(sprIcon.gameObject, true);
            sprIcon.spriteName = mIconSpriteName;
            sprIcon.color = isSelected ? corIconActive : corIconNormal;
        }
    }

    public void onBtnClicked()
    {
        if (hdlMenuSelect != null)
        {
            hdlMenuSelect(mFuncMenuId);
        }
    }
}
