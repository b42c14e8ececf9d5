using UnityEngine;

/// <summary>
/// A general of the illustration book: portrait (dimmed while not collected), name and new mark;
/// a tap runs the info's callback.
/// </summary>
public class IllustrationGeneralItem : MonoBehaviour
{
    public UISprite sprHead;
    public UILabel lblName;
    public GameObject objNew;
    public GameObject objLocked;

    public void SetData(IllustrationView.IllustrationGeneralInfo info)
    {
        sprHead.spriteName = "gnr_icon_" + info.gds.general_icon.ToLower();
        lblName.text = DI18n.T("general." + info.gds.general_name + ".name");
        objNew.SetActive(info.isNew);
        objLocked.SetActive(!info.isUnlocked);
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (info.callback != null)
            {
                info.callback();
            }
        };
    }

    public void Reset()
    {
        objNew.SetActive(false);
        objLocked.SetActive(false);
    }
}
