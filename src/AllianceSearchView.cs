/*
 * Search panel that copies the label text into the search tag on change or commit, then hands the
 * tag to hdlSearchBtnClicked when the button is pressed. A tag that is empty, or was never
 * captured, makes the button do nothing.
 */
using UnityEngine;
using System;

public class AllianceSearchView : GUIView
{
    private String mSearchTag;

    public AllianceListView allianceListView;
    public UILabel lblSearchTag;
    public UIInput input;
    public Action<String> hdlSearchBtnClicked;

    private void Start()
    {
        lblSearchTag.text = DI18n.T("alliance.guide_to_search_alliance");
    }

    public void onSearchTagCommit()
    {
        mSearchTag = lblSearchTag.text;
    }

    public void onSearchTagChange()
    {
        mSearchTag = lblSearchTag.text;
    }

    public void onSearchBtnClicked()
    {
        if (string.IsNullOrEmpty(mSearchTag))
        {
            return;
        }
        if (hdlSearchBtnClicked != null)
        {
            hdlSearchBtnClicked(mSearchTag);
        }
    }
}
