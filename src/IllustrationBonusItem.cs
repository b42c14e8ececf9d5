using UnityEngine;

/// <summary>
/// A collection bonus of the illustration book: its name, how many of the generals it needs are
/// collected, and whether it is unlocked (new ones marked).
/// </summary>
public class IllustrationBonusItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblProgress;
    public UIProgressBar pgbProgress;
    public GameObject objUnlocked;
    public GameObject objNew;

    public void SetData(IllustrationView.IllustrationBonusInfo info)
    {
        lblName.text = DI18n.T(info.gds.general_collection_effect_name);
        lblProgress.text = info.progress + "/" + info.demand;
        pgbProgress.value = info.demand > 0 ? Mathf.Clamp01((float)info.progress / info.demand) : 0f;
        objUnlocked.SetActive(info.isUnlocked);
        objNew.SetActive(info.isNew);
    }

    public void Reset()
    {
        objUnlocked.SetActive(false);
        objNew.SetActive(false);
    }
}
