using UnityEngine;

/// <summary>
/// A part of the banner to edit (shape, background, icon) in the banner editor's picker.
/// </summary>
public class BannerCategoryItem : MonoBehaviour
{
    public UILabel lblName;

    public void SetLabel(string text)
    {
        lblName.text = text;
    }
}
