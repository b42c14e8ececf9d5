/*
 * Shows one alliance boss from its config entry: icon and name come from AllianceBossProxy, and
 * the level is computed by it.
 */
using UnityEngine;

/// <summary>
/// An alliance boss (monster): its icon, name and level.
/// </summary>
public class AllianceMonsterItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel lblName;
    public UILabel lblLevel;

    public void SetData(int monsterId)
    {
        GDSKit.alliance_boss_configuration gds = GDSKit.alliance_boss_configuration.GetInstance(monsterId);
        // An unknown id blanks only the name; the icon and level keep whatever they showed before.
        if (gds == null)
        {
            lblName.text = string.Empty;
            return;
        }
        string icon, name;
        AllianceBossProxy.GetMonsterIconAndName(gds, out icon, out name);
        sprIcon.spriteName = icon;
        lblName.text = name;
        lblLevel.text = App.ProxyMgr.AllianceBossProxy.GetMonsterLevel(gds).ToString();
    }
}
