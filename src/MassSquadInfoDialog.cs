/*
 * Lays out ten squad slots in two rows of five for the generals of one mass member. SetData stores
 * the list and the detail flag and rebuilds the grid. Each unlocked slot gets a MassSquadInfoItem
 * for the general whose teamPosition matches, or an empty placeholder, while locked slots stay
 * blank. Init localizes the title and OK button, and OK closes the dialog.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using EventKit;
using UnityEngine;
using Debug=UnityEngine.Debug;
public class MassSquadInfoDialog : GUIDialog
{
    const int SquadUnitNum = 10;
    const int SquadNumPerRow = 5;
	public UILabel labelTitle;
	public UIButton buttonOK;
    public MassSquadInfoItem itemTemplate;
    public GameObject emptySquadTemp;
    public GameObject troopAnchor;

    Queue<MassSquadInfoItem> itemPool = new Queue<MassSquadInfoItem>();
    List<MassSquadInfoItem> itemList = new List<MassSquadInfoItem>();
    List<General> general_list;
    bool showDetail;

    /// <summary>
    /// Slot spacing in local units: xInterval between columns, yInterval between rows.
    /// </summary>
    public float xInterval = 124;
    public float yInterval = 250;
	public void Init()
	{
		labelTitle.text=DI18n.T("dialog.mass.participant");
        buttonOK.GetComponentInChildren<UILabel>().text = DI18n.T("button.confirm");
        UIEventListener.Get(buttonOK.gameObject).onClick=OnOKClick;
	}
	public void SetData(List<General> general_list, bool showDetail)
	{
        this.general_list = general_list;
        this.showDetail = showDetail;
        SetTroop();
    }

    private void SetTroop()
    {
        // A null list leaves the previous grid in place.
        if (general_list == null)
        {
            return;
        }

        List<int> lockedSquads = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        int row = 2;
        // Old slots are destroyed so each rebuild starts empty.
        Utils.DestroyAllChildren(troopAnchor);
        int colum = 0;
        for (int i = 0; i < SquadUnitNum; i++)
        {
            // colum is the 1-based visual row, ceil((i+1)/5): i 0–4 gives 1, and i 5–9 gives 2.
            colum = (i+1) / SquadNumPerRow + ((i+1) % SquadNumPerRow > 0 ? 1 : 0);
            // Rows map to team positions in reverse: visual row 1 covers positions 5–9 and row 2
            // covers 0–4. For i = 7, colum is 2 and position is 0*5 + 2 = 2.
            int position = ((row - colum) * SquadNumPerRow) + (i % SquadNumPerRow);
            if (lockedSquads.Contains(position))
            {
                // A locked position gets neither an item nor a placeholder, so the grid shows a
                // gap there.
                continue;
            }
            // Row 1 sits at y 0 and row 2 at -yInterval. x is the column within the row times
            // xInterval, so i = 7 gives x = 2*124 = 248 with the default spacing.
            float y = -(colum - 1) * yInterval;
            float x = (i - (colum - 1) * SquadNumPerRow) * xInterval;
            General from = general_list.Find((g) => { return g.teamPosition == position; });
            if (from != null)
            {
                MassSquadInfoItem item = MonoBehaviour.Instantiate(itemTemplate) as MassSquadInfoItem;
                Utils.AddChildAndReset(troopAnchor, item.gameObject);
                item.gameObject.transform.localPosition = new Vector3(x, y, 0);
                item.gameObject.SetActive(true);

                // Hidden detail passes no general, so the item shows placeholders.
                if (!showDetail)
                {
                    item.SetData(showDetail, null);
                }
                else
                {
                    item.SetData(showDetail, from);
                }
            }
            else
            {
                GameObject emptySquad = MonoBehaviour.Instantiate(emptySquadTemp) as GameObject;
                Utils.AddChildAndReset(troopAnchor, emptySquad);
                emptySquad.SetActive(true);
                emptySquad.transform.localPosition = new Vector3(x, y, 0);
            }
        }
    }

	public void Dispose()
	{
		UIEventListener.Get(buttonOK.gameObject).onClick=null;
	}

    private void OnOKClick(GameObject go)
    {
        CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
    }
}
