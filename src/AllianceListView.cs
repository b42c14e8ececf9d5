using System;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// A list of alliances to join (recommended, searched, on the board), page by page.
/// </summary>
public class AllianceListView : PagedListView<AllianceInfo, AllianceListItem>
{
    public Action<string> hdlBtnJoinDirectlyClicked;
    public Action<string> hdlBtnApplyClicked;

    protected override string ItemPrefabName
    {
        get { return "AllianceListItem"; }
    }

    protected override void Bind(AllianceListItem item, AllianceInfo data)
    {
        item.SetData(data, hdlBtnJoinDirectlyClicked, hdlBtnApplyClicked);
    }

    public void SetData(List<AllianceInfo> list, AllianceListType listType)
    {
        SetData(list);
    }

    /// <summary>
    /// A request to join an alliance was sent at appliedTime: its row shows it.
    /// </summary>
    public void RefreshApplyInfo(string allianceId, ulong appliedTime)
    {
        foreach (AllianceInfo info in mDataList)
        {
            if (info.id == allianceId)
            {
                info.appliedTime = (int)appliedTime;
            }
        }
        listView.ReloadData();
    }
}
