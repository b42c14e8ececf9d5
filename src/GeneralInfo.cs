/*
 * Fills the info tab's labels from a general and his computed info, and tells the levelling item
 * whether he stands at the highest level. AfterUpgraded refills the same labels after an upgrade
 * and replays the level-up effect only when the level changed.
 */
using UnityEngine;
using proto_structs;

/// <summary>
/// The info tab of the generals' hall: the general's name, level against the highest, experience,
/// score and recommended troop, and the levelling buttons (levelUpItem).
/// </summary>
public class GeneralInfo : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblExp;
    public UILabel lblScore;
    public UILabel lblTroop;
    public GeneralLevelUpItem levelUpItem;
    public GameObject effectLevelUp;

    [System.NonSerialized]
    public General generalVO;

    public void SetData(General general, GeneralProxy.GeneralFinalInfo info, int maxLevel, bool fade)
    {
        generalVO = general;
        lblName.text = DI18n.T("general." + general.name + ".name");
        // Shows the level against the highest, e.g. level 12 of 30 as "12/30".
        lblLevel.text = general.level + "/" + maxLevel;
        lblExp.text = general.curexp.ToString();
        lblScore.text = info.score.ToString();
        lblTroop.text = DI18n.T("troop." + info.recommendedTroop + ".name");
        // A level at or above the highest counts as maxed, so 30 of 30 (or 31 of 30) marks the
        // item maxed.
        levelUpItem.SetMaxLevel(general.level >= maxLevel);
    }

    public void AfterUpgraded(General general, GeneralProxy.GeneralFinalInfo info, int maxLevel, bool levelChanged = false)
    {
        SetData(general, info, maxLevel, false);
        if (levelChanged)
        {
            PlayLevelUpEffect();
        }
    }

    public void PlayLevelUpEffect()
    {
        // SetActive(true) alone does nothing on an object already active, so switching it off
        // first makes it enable again.
        effectLevelUp.SetActive(false);
        effectLevelUp.SetActive(true);
    }
}
