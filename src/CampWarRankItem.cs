using UnityEngine;
using proto_structs;

/// <summary>
/// A player in the camp war ranking: the place given (the ranking's message carries no more yet).
/// </summary>
public class CampWarRankItem : MonoBehaviour
{
    public UILabel lblRank;

    public void SetData(FrontierPlayerRank rank, int place)
    {
        lblRank.text = place.ToString();
    }
}
