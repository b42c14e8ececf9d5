/*
 * Fills one button from its info: a translated label, a sprite, and a click that runs the info's
 * handler when it has one.
 */
using UnityEngine;

/// <summary>
/// One action button of the player operate dialog.
/// </summary>
public class PlayerOperateFuncBtn : MonoBehaviour
{
    public UILabel lblName;
    public UISprite sprIcon;

    public void SetData(PlayerOperateMediator.PlayerOperateFuncBtnInfo info)
    {
        lblName.text = DI18n.T(info.btnNameKey);
        sprIcon.spriteName = info.btnSpriteName;
        // onClick is assigned rather than added to, so calling SetData again replaces the earlier
        // handler.
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (info.hdlOnBtnClicked != null)
            {
                info.hdlOnBtnClicked();
            }
        };
    }
}
