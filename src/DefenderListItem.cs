/*
 * Fills one defender row of an artillery-attack report with a player header and that player's unit
 * group, picked by the row index nIdx. When typ is 0 and the first defending team is not the
 * city's owner, row 0 shows the owner with no units and the later rows shift back by one into
 * defTeams. In every other case, rows map straight onto defTeams. The second argument to
 * PlayerInfo is 0 for the owner's row and 1 for the others.
 */
using proto_structs;
using UnityEngine;

public class DefenderListItem : MonoBehaviour
{
    public DefenderMarchUnitGroup UnitGroup;
    public DefenderPlayerInfo PlayerInfo;

    public void SetData(uint nType, ArtilleryAttackContent _artilleryAttackContent, int nIdx)
    {
        if (_artilleryAttackContent.typ == 0)
        {
            // Example: two reinforcement teams with the owner absent give row 0 the owner and an
            // empty group, row 1 defTeams[0], and row 2 defTeams[1].
            if (_artilleryAttackContent.defTeams == null || _artilleryAttackContent.defTeams.Count == 0 || _artilleryAttackContent.defTeams[0].player.playerId != _artilleryAttackContent.artilleryACityCnt.defPlayer.playerId)
            {
                if (nIdx == 0)
                {
                    PlayerInfo.SetData(_artilleryAttackContent.artilleryACityCnt.defPlayer, 0);
                    UnitGroup.SetData(null);
                }
                else
                {
                    PlayerInfo.SetData(_artilleryAttackContent.defTeams[nIdx - 1].player, 1);
                    UnitGroup.SetData(_artilleryAttackContent.defTeams[nIdx - 1]);
                }
            }
            else
            {
                if (nIdx == 0)
                {
                    PlayerInfo.SetData(_artilleryAttackContent.defTeams[nIdx].player, 0);
                    UnitGroup.SetData(_artilleryAttackContent.defTeams[nIdx]);
                }
                else
                {
                    PlayerInfo.SetData(_artilleryAttackContent.defTeams[nIdx].player, 1);
                    UnitGroup.SetData(_artilleryAttackContent.defTeams[nIdx]);
                }
            }
        }
        else
        {
            // For a non-zero typ, every row, including row 0, uses style 1 and maps directly.
            PlayerInfo.SetData(_artilleryAttackContent.defTeams[nIdx].player, 1);
            UnitGroup.SetData(_artilleryAttackContent.defTeams[nIdx]);
        }
    }
}
