/*
 * Shows one satellite city icon and activates the economy or military child to match its type.
 * Other types still show the icon but leave both children as they were.
 */
using proto_structs;
using UnityEngine;

public class MapTileOutCityIcon : MonoBehaviour
{
    public GameObject objEconomy;
    public GameObject objMilitary;

    private GameObject objRef;

    public void SetData(SatelliteCityType cityType)
    {
        SetShow(true);
        switch (cityType)
        {
            case SatelliteCityType.CITY_TYPE_ECONOMY:
                Utils.SetActive(objEconomy, true);
                Utils.SetActive(objMilitary, false);
                break;
            case SatelliteCityType.CITY_TYPE_MILITARY:
                Utils.SetActive(objEconomy, false);
                Utils.SetActive(objMilitary, true);
                break;
            default :
                break;
        }
    }

    public void SetShow(bool isShow)
    {
        // The gameObject reference is cached on first use.
        if (objRef == null)
        {
            objRef = gameObject;
        }

        Utils.SetActive(objRef, isShow);
    }
}
