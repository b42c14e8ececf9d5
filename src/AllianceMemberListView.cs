using System;
using proto_structs;

/// <summary>
/// The members of the player's alliance, page by page.
/// </summary>
public class AllianceMemberListView : PagedListView<AllianceMember, AllianceMemberListItem>
{
    public Action<string> hdlMemberClicked;

    protected override string ItemPrefabName
    {
        get { return "AllianceMemberListItem"; }
    }

    protected override void Bind(AllianceMemberListItem item, AllianceMember data)
    {
        item.SetData(data, hdlMemberClicked);
    }
}
