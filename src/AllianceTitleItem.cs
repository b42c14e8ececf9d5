/*
 * Shows one alliance title with its icon, name and current/limit count, and reports when its
 * toggle is switched on. SetData must run before isFullCount or a toggle change, because both read
 * the stored AllianceTitleItemInfo.
 */
using System;
using UnityEngine;
using proto_structs;

public class AllianceTitleItem : MonoBehaviour
{
    public UISprite sprTitleIcon;
    public UILabel lblTitleName;
    public UILabel lblCount;
    public UIToggle togSelect;
    public Color fullColor;
    public Color limitColor;
    public Color curColor;
    public Action<AllianceTitle> hdlOnSelect;
    private AllianceTitleItemInfo mTitleInfo;

    public void SetData(AllianceTitleItemInfo titleInfo)
    {
        mTitleInfo = titleInfo;
        sprTitleIcon.spriteName = AllianceProxy.getTitleIcon(mTitleInfo.allianceTitle);
        lblTitleName.text = AllianceProxy.getTitle(mTitleInfo.allianceTitle);
        lblTitleName.GetComponent<GUIAnchor>().SetDirty();
        // The leader title shows no count at all.
        if (titleInfo.allianceTitle == AllianceTitle.ALLIANCE_TITLE_LEADER)
        {
            Utils.SetActive(lblCount.gameObject, false);
        }
        else
        {
            Utils.SetActive(lblCount.gameObject, true);
            // At the cap, e.g. 5/5, the whole count uses one highlight color. Below it, e.g. 3/5,
            // the current count and the /limit part are colored apart.
            if (mTitleInfo.curCount == mTitleInfo.limitCount)
            {
                string highLightStr = mTitleInfo.curCount.ToString() + "/" + mTitleInfo.limitCount.ToString();
                lblCount.text = "[fa7800]" + highLightStr + "[-]";
            }
            else
            {
                string normalStr = "[c4b596]" + mTitleInfo.curCount.ToString() + "[-]";
                string highLightStr = "[f0c067]" + "/" + mTitleInfo.limitCount.ToString() + "[-]";
				lblCount.text = normalStr + highLightStr;
            }
            lblCount.GetComponent<GUIAnchor>().SetDirty();
        }
    }

    public void SetSelect()
    {
        togSelect.value = true;
    }

    public void SetClickAble(bool canClick)
    {
        togSelect.GetComponent<BoxCollider>().enabled = canClick;
    }

    public bool isFullCount()
    {
        // Counts as full only on exact equality of curCount and limitCount.
        return mTitleInfo.curCount == mTitleInfo.limitCount;
    }

    public void onToggleValueChange()
    {
        // Only switching the toggle on is reported; switching it off sends nothing.
        if (!togSelect.value)
        {
            return;
        }
        if (hdlOnSelect != null)
        {
            hdlOnSelect(mTitleInfo.allianceTitle);
        }
    }
}
