/*
 * Base for alliance building map tiles: it keeps the building's config row and its current
 * endurance for subclasses, and draws an endurance bar whose width and color follow a 0-to-1
 * fraction.
 */
using proto_structs;
using UnityEngine;
using GDSKit;

public abstract class MapAllianceBuildingShellBase :MapTileShellBase
{
    protected GDSKit.alliance_building buildingData;
    protected int currEndsure;
    public GameObject mBloodRoot;

    public SpriteRenderer mBloodBar;

    public virtual void SetBloodValue(float value)
    {
        if (mBloodBar != null)
        {
            var vec3 = mBloodBar.transform.localScale;
            vec3.x = value;
            mBloodBar.transform.localScale = vec3;
            // Above 0.7 is green, above 0.3 is yellow, and anything else is red, so 0.5 gives
            // yellow and exactly 0.3 gives red.
            if (value > 0.7f)
            {
                mBloodBar.color = Utils.GetProgressGreenColor();
            }
            else if (value > 0.3f)
            {
                mBloodBar.color = Utils.GetProgressYellowColor();
            }
            else
            {
                mBloodBar.color = Utils.GetProgressRedColor();
            }
        }
    }
    
    protected virtual void UpdateEndsure()
    {
    }
}
