/*
 * Fills the outCityIcons slots in order from a satellite city list, skipping cities of undefined
 * type so they take no slot, and hides every slot left once the list runs out.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

/// <summary>
/// 城池子部位脚本
/// </summary>
public class MapTilePartCity : MonoBehaviour
{
    public MapTileOutCityIcon[] outCityIcons;

    public void SetData(List<SatelliteCity> satellityCities,CampType logCamp)
    {
        int j = 0;
        int maxCount = null == satellityCities ? 0 : satellityCities.Count;
        for (int i = 0; i < outCityIcons.Length; i++)
        {
            MapTileOutCityIcon icon = outCityIcons[i];
            if (icon == null)
            {
                // A null slot ends the pass, so later slots keep their previous state.
                return;
            }

            if (j >= maxCount)
            {
                icon.SetShow(false);
            }
            else if (satellityCities[j].satelliteCityType == SatelliteCityType.CITY_TYPE_UNDFINED)
            {
                // Stepping i back retries the same slot with the next city, because j still
                // advances; e.g. cities [economy, undefined, military] over three slots give
                // economy, military, then a hidden third slot.
                i--;
            }
            else
            {
                icon.SetData(satellityCities[j].satelliteCityType);
            }

            j++;
        }
    }
}
