using System;
using UnityEngine;
using proto_structs;

/// <summary>
/// The details of a piece of equipment: name, level and stars, what it gives, and, depending on
/// where it shows, its lock and the button that takes it to smelting.
/// </summary>
public class EquipmentDetail : MonoBehaviour
{
    public enum ShowType
    {
        NoEquipCtrl,
        OnlyLock,
        Share,
    }

    public enum BackGroundType
    {
        One,
        Two,
    }

    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblDesc;
    public GeneralStars stars;
    public UISprite sprBackground;
    public UIButton buttonSmelt;
    public UIButton buttonLock;

    public Action<Equipment> CallbackSmelt;

    private Equipment mEquipment;

    public void Init()
    {
        UIEventListener.Get(buttonSmelt.gameObject).onClick = go =>
        {
            if (CallbackSmelt != null)
            {
                CallbackSmelt(mEquipment);
            }
        };
    }

    /// <summary>
    /// aimLevel above 0 shows the level the piece reaches (when smelting into it).
    /// </summary>
    public void SetData(Equipment equipment, ShowType showType, BackGroundType background, int aimLevel = 0, bool mustRiseStar = false)
    {
        mEquipment = equipment;
        lblName.text = EquipmentProxy.GetEquipmentName(equipment.quality, equipment.position);
        lblDesc.text = EquipmentProxy.GetEquipmentDesc(equipment.quality, equipment.position);
        lblLevel.text = aimLevel > 0 ? equipment.level + " > " + aimLevel : equipment.level.ToString();
        stars.SetData(mustRiseStar ? equipment.star + 1 : equipment.star);
        sprBackground.spriteName = background == BackGroundType.One ? "equipment_detail_bg1" : "equipment_detail_bg2";
        buttonSmelt.gameObject.SetActive(showType == ShowType.NoEquipCtrl);
        buttonLock.gameObject.SetActive(showType != ShowType.Share);
    }

    public void Dispose()
    {
        CallbackSmelt = null;
        mEquipment = null;
    }
}
