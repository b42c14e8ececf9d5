using UnityEngine;

/// <summary>
/// An alliance gift's tile in a reward list: its icon framed in its quality's colour.
/// </summary>
public class AllianceGift : MonoBehaviour
{
    public UISprite sprIcon;
    public UISprite sprFrame;

    public void SetData(string giftName)
    {
        SetData(GDSKit.alliance_gift.GetInstance(giftName));
    }

    public void SetData(GDSKit.alliance_gift gds)
    {
        if (gds == null)
        {
            return;
        }
        sprIcon.spriteName = gds.alliance_gift_icon;
        sprFrame.color = Utils.getQualityColor(gds.alliance_gift_quality);
    }
}
