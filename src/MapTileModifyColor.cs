/*
 * Tints a set of sprite renderers by camp, multiplying each renderer's original color, captured on
 * first use, by the color set for that camp. Calls repeating the current camp are skipped until
 * OnRecycle resets the flag.
 */
using proto_structs;
using UnityEngine;

public class MapTileModifyColor : MonoBehaviour
{
    public SpriteRenderer []  replaceRenders;
    public Color eastCampColor;
    public Color westernCampColor;
    public Color southCampColor;
    public Color northCampColor;
    public Color neutralColor;

    private Color[] mOriginColor;
    private CampType mCampType;
    private bool mHasSetData;

    private void Init()
    {
        // Originals are captured only once, so later tints always start from the first colors and
        // never compound.
        if (mOriginColor != null)
        {
            return;
        }

        mOriginColor = new Color[replaceRenders.Length];
        for (int i = 0; i < mOriginColor.Length; i++)
        {
            mOriginColor[i] = replaceRenders[i].color;
        }
    }

    public void SetData(CampType campType)
    {
        Init();
        if (mHasSetData && mCampType == campType)
        {
            return;
        }

        mCampType = campType;
        // Camp values not listed below keep white, which leaves the original colors unchanged.
        Color color = Color.white;
        switch (mCampType)
        {
            case CampType.CAMP_TYPE_E:
                color = eastCampColor;
                break;
            case CampType.CAMP_TYPE_N:
                color = northCampColor;
                break;
            case CampType.CAMP_TYPE_S:
                color = southCampColor;
                break;
            case CampType.CAMP_TYPE_W:
                color = westernCampColor;
                break;
            case CampType.CAMP_TYPE_NEUTRAL:
                color = neutralColor;
                break;
                
            default :
                break;
        }

        for (int i = 0; i < replaceRenders.Length; i++)
        {
            // Colors multiply per channel, e.g. original (1, 0.5, 1, 1) times (0.5, 1, 1, 1) gives
            // (0.5, 0.5, 1, 1).
            replaceRenders[i].color = mOriginColor[i] * color;
        }

        mHasSetData = true;
    }

    public void OnRecycle()
    {
        mHasSetData = false;
    }
}
