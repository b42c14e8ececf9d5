using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The head of a general's details: name, level, score and recommended troop, and the pieces of
/// equipment a shared general wears. Its height is fixed, with one line more a piece worn.
/// </summary>
public class GeneralDetailAttribute : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblScore;
    public UILabel lblTroop;
    public UILabel lblEquipments;
    public float baseHeight = 400f;
    public float lineHeight = 30f;

    private float mHeight;

    public void SetData(General general, GeneralProxy.GeneralFinalInfo info, bool showLevel, bool showScore, List<Equipment> equipments)
    {
        lblName.text = DI18n.T("general." + general.name + ".name");
        lblLevel.gameObject.SetActive(showLevel);
        lblLevel.text = general.level.ToString();
        lblScore.gameObject.SetActive(showScore);
        lblScore.text = info.score.ToString();
        lblTroop.text = DI18n.T("troop." + info.recommendedTroop + ".name");
        var names = new List<string>();
        if (equipments != null)
        {
            equipments.ForEach(e => names.Add(EquipmentProxy.GetEquipmentName(e.quality, e.position)));
        }
        lblEquipments.text = string.Join("\n", names.ToArray());
        mHeight = baseHeight + names.Count * lineHeight;
    }

    public float GetHeight()
    {
        return mHeight;
    }
}
