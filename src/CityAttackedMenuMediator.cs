/*
 * Mediator for the city-attacked menu, with a static check for whether it is the main chrome's
 * current side menu.
 */
using UnityEngine;

public class CityAttackedMenuMediator : Mediator<CityAttackedMenu>
{

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

    }

    public static bool ShowCityAttackerMenu()
    {
        return App.GUIMgr.MainChrome.GetSideMenuType() == typeof(CityAttackedMenu);
    }
}
