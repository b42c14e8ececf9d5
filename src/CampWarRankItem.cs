using UnityEngine;
using proto_structs;

/// <summary>
/// A player in the camp war ranking: his place, name, alliance and score, under the columns the
/// score view heads so.
/// </summary>
public class CampWarRankItem : MonoBehaviour
{
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblAlliance;
    public UILabel lblScore;

    public void SetData(FrontierPlayerRank rank, int place)
    {
        lblRank.text = place.ToString();
        lblName.text = rank.name;
        lblAlliance.text = rank.allianceName;
        lblScore.text = rank.score.ToString();
    }
}
