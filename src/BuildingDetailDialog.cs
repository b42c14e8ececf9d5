using UnityEngine;

/// <summary>
/// A city building's details: its name and level, and what the next level costs (food, wood,
/// silver, time); the upgrade buttons show unless the dialog was opened for the details only. While
/// the building's job runs, a free finish or a speed-up shows in their place.
/// </summary>
public class BuildingDetailDialog : GUIDialog
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFood;
    public UILabel lblWood;
    public UILabel lblSilver;
    public UILabel lblTime;
    public UILabel lblGold;
    public UIButton btnUpgrade;
    public UIButton btnInstantUpgrade;
    public UIButton btnFree;
    public UIButton btnSpeedUp;
    public UILabel lblBtnUpgrade;
    public UILabel lblBtnInstantUpgrade;

    public void Start()
    {
        lblBtnUpgrade.text = DI18n.T("button.upgrade");
        lblBtnInstantUpgrade.text = DI18n.T("button.instant_upgrade");
    }

    /// <summary>
    /// next is null at the top level: the costs are left blank and the upgrade buttons hidden.
    /// job is the building's running job, or null.
    /// </summary>
    public void SetData(string name, uint level, GDSKit.city_building next, int needSeconds, int gold, bool showUpgrade, bool upgradable, JobVO job)
    {
        lblName.text = DI18n.T("building." + name + ".name");
        lblLevel.text = level.ToString();
        bool hasNext = next != null;
        lblFood.text = hasNext ? ((int)next.need_food).ToString() : string.Empty;
        lblWood.text = hasNext ? ((int)next.need_wood).ToString() : string.Empty;
        lblSilver.text = hasNext ? ((int)next.need_silver).ToString() : string.Empty;
        lblTime.text = job != null ? TimeFormatter.FormatH2M2S2Colon(job.TimeRemain) : hasNext ? TimeFormatter.FormatH2M2S2Colon(needSeconds) : string.Empty;
        lblGold.text = gold.ToString();
        btnUpgrade.gameObject.SetActive(showUpgrade && hasNext && job == null);
        btnInstantUpgrade.gameObject.SetActive(showUpgrade && hasNext && job == null);
        btnUpgrade.isEnabled = upgradable;
        btnInstantUpgrade.isEnabled = upgradable;
        btnFree.gameObject.SetActive(job != null && job.FreeSpeedup);
        btnSpeedUp.gameObject.SetActive(job != null && !job.FreeSpeedup);
    }
}
