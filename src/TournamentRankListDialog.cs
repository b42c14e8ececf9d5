using System.Collections.Generic;
using proto_structs;

/// <summary>
/// What the tournament's alliance and member rankings share: a plain dialog listing the ranked rows
/// as the player ranking's rows, the row of the id given marked as the player's own.
/// </summary>
public class TournamentRankListDialog : PlainDialog
{
    public UIGrid rankGrid;

    public void SetRanks(List<TournamentPlayerRankInfo> ranks, string ownId)
    {
        var rows = UIGridItems.Fill<TournamentPlayerRankListItem>(rankGrid, "TournamentPlayerRankListItem", ranks.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(ranks[i], ranks[i].playerId == ownId);
        }
    }
}
