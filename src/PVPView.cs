/*
 * Passes the wall damage and effect flags to the wall, if one is assigned.
 */
using UnityEngine;

public class PVPView : MonoBehaviour {

    public CityBuildingWall wall;

    public void SetWallCollapsed(bool collapsed, bool playEffect)
    {
        if (wall != null)
        {
            wall.SetDamaged(collapsed,playEffect);
        }
    }
}
