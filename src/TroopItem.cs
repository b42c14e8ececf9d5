/*
 * Shows one troop entry. The icon sprite is the troop name with an icon_ prefix, the level badge
 * comes from TroopProxy and is resized to its sprite's own size, and the background colour is set
 * separately.
 */
using UnityEngine;

public class TroopItem : MonoBehaviour
{
    public UISprite sprBg;
    public UISprite sprTroop;
    public UISprite sprTroopLevel;
    public void SetData(string troopName, int troopLevel)
    {
        sprTroop.spriteName = "icon_" + troopName;
        sprTroopLevel.spriteName = TroopProxy.GetTroopSpritename(troopLevel);
        sprTroopLevel.MakePixelPerfect();
    }

    public void SetBgColor(Color bgCol)
    {
        sprBg.color = bgCol;
    }
}
