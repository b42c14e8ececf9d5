/*
 * Fades a panel in with a message and out again with Go tweens, sizing either through an anchor or
 * by stretching a background sprite to the label.
 */
using UnityEngine;

public class Tooltip : MonoBehaviour
{
    public UILabel tips;
    public GUIAnchor tipsAnchor;
    public UIPanel pnl;
    public UISprite bgSpirit;

    public void ShowTooltip(string msg)
    {
        // Killing existing tweens on the panel first keeps a running fade-out from competing with
        // the new fade-in.
        Go.killAllTweensWithTarget(pnl);
        tips.text = msg;
        if(tipsAnchor != null)
        {
            tipsAnchor.SetDirty();
        }
        else if(bgSpirit != null)
        {
            bgSpirit.height = tips.height + 44;
        }
        else
        {
            Debug.LogError("GUIAnchor and UISpirit can not Both null !!");
            return;
        }

        Go.to(pnl, 0.4f, new GoTweenConfig().floatProp("alpha", 1));
    }

    public void HideTooltip()
    {
        Go.killAllTweensWithTarget(pnl);
        Go.to(pnl, 0.4f, new GoTweenConfig().floatProp("alpha", 0));
    }
}
