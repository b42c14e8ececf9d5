/*
 * A toggleable category entry in a selectable list. SetData fills its icon and label and stores an
 * opaque parameter. Check switches the background, check mark, icon frame and colours between the
 * selected and unselected sets. A click hands the stored parameter to catSelHandler.
 */
using UnityEngine;

public class CategoryItem : MonoBehaviour
{
    public UISprite sprTroop;
    public UISprite sprBg;
    public UISprite sprIconBg;
    public UISprite sprChecked;
    public UILabel lblTroop;
    public Color checkedColor;
    public Color uncheckedColor;
    public Color checkedLblColor;
    public Color uncheckedLblColor;
    public Color colIconCheck;
    public Color colIconUnCheck;
    //training
    public UISprite sprTraining;

    public object para;

    public System.Action<object> catSelHandler;

    public void SetData(string spriteName, string menuName, object param)
    {
        sprTroop.spriteName = spriteName;
        lblTroop.text = menuName;
        para = param;
    }

    /// <summary>
    /// Each visual part takes its own colour pair, so the checked state is set in one call. Calling
    /// it again with the same value changes nothing.
    /// </summary>
    public void Check(bool val)
    {
        sprBg.color = (val) ? checkedColor : uncheckedColor;
        sprChecked.gameObject.SetActive(val);
        sprIconBg.spriteName = val ? "mail_fav" : "mail_frame";
        lblTroop.color = val ? checkedLblColor : uncheckedLblColor;
        sprTroop.color = val ? colIconCheck : colIconUnCheck;
    }

    public void OnCategorySelected()
    {
        // catSelHandler must be assigned before a click reaches this. The callback gets back
        // exactly the object passed to SetData.
        catSelHandler.Invoke(para);
    }
}
