/*
 * Side menu whose enter button asks the battle proxy to watch the battle at the player's city
 * coordinate.
 */
using UnityEngine;
using GDSKit;

public class CityAttackedMenu : ChromeIconsMenu
{
    public UIButton buttonEnter;
    public int EFFECT_OFFSET = 20;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        UIEventListener.Get(buttonEnter.gameObject).onClick = OnEnterBattle;
    }

    private void OnEnterBattle(GameObject go)
    {
        // 进入战报
        App.ProxyMgr.BattleProxy.WatchBattle(App.ProxyMgr.CityProxy.city.Coord());
    }
}
