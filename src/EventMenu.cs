/*
 * Chrome icons menu with no behaviour beyond its base class.
 */
using UnityEngine;

public class EventMenu : ChromeIconsMenu
{

}
