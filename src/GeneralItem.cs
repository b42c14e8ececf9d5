using UnityEngine;
using GDSKit;
using proto_structs;

/// <summary>
/// A general in the generals' hall: portrait framed in its quality's colour, level and stars, and
/// the marks for new, selected and upgradable; it can be dragged onto a squad.
/// </summary>
public class GeneralItem : Draggable
{
    public UISprite sprHead;
    public UISprite sprFrame;
    public UILabel lblLevel;
    public GeneralStars stars;
    public GameObject objNew;
    public GameObject objSelected;
    public GameObject objUpgrade;
    /// <summary>
    /// The colour of each quality, from quality 1.
    /// </summary>
    public Color[] qualityColor;

    private General mGeneral;

    public string GeneralName
    {
        get { return mGeneral != null ? mGeneral.name : string.Empty; }
    }

    public General General
    {
        get { return mGeneral; }
    }

    public void RefreshGeneral(General general)
    {
        mGeneral = general;
        general_stats stat = general_stats.GetInstance(general.name);
        sprHead.spriteName = "gnr_icon_" + stat.general_icon.ToLower();
        sprFrame.color = qualityColor[stat.general_quality - 1];
        lblLevel.text = general.level.ToString();
        stars.SetData(general.evolveTimes);
    }

    public void SetNew(bool isNew)
    {
        objNew.SetActive(isNew);
    }

    public void SetSelected(bool selected)
    {
        objSelected.SetActive(selected);
    }

    public void SetUpgradeFlag(bool show)
    {
        objUpgrade.SetActive(show);
    }
}
