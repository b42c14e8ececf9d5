/*
 * Sets a general's head icon and quality frame from the general's name, and mirrors the head
 * horizontally for the non-attacking side.
 */
using UnityEngine;
using GDSKit;

public class GeneralHead : MonoBehaviour
{
    public UISprite head;
    public UISprite quality;

    /// <summary>
    /// init with general name
    /// </summary>
    public void SetData(string generalName , bool isAttacker = true)
    {
        // A null name leaves both sprites unchanged.
        if(null == generalName)
        {
            return;
        }
        head.spriteName = "gnr_icon_" + generalName.ToLower();
        // The quality sprite name is the prefix followed by the general_quality value looked up in
        // general_stats.
        quality.spriteName = "general_quality" + general_stats.GetInstance(generalName).general_quality;
        ChangeOrientation(isAttacker);
    }

    /// <summary>
    /// 修改朝向
    /// </summary>
    /// <param name="isAttacker"></param>
    public void ChangeOrientation(bool isAttacker)
    {
        if (isAttacker)
        {
            head.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            head.transform.localScale = new Vector3(-1, 1 , 1);
        }
    }
}
