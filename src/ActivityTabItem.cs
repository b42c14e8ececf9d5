using UnityEngine;

/// <summary>
/// An activity in the activity dialog's list: icon, name, the notice dot and the selected mark.
/// </summary>
public class ActivityTabItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel lblName;
    public GameObject objNotify;
    public GameObject objSelected;

    public void SetData(ActivityData data, bool notify, bool selected)
    {
        sprIcon.spriteName = data.icon;
        lblName.text = data.name;
        objNotify.SetActive(notify);
        objSelected.SetActive(selected);
    }
}
