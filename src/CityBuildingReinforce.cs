/*
 * Holds an inspector-assigned array of child building objects for a city building.
 */
using UnityEngine;

public class CityBuildingReinforce : MonoBehaviour
{
    public GameObject[] childrenBuildings;

    public void SetChildActive(int index, bool isActive)
    {
    }
}
