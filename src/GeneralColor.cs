using UnityEngine;

/// <summary>
/// The colours of the generals' qualities, from quality 1; a quality beyond the list takes the common
/// quality colour.
/// </summary>
public class GeneralColor : MonoBehaviour
{
    public Color[] colors = new Color[0];

    public Color GetGeneralColor(int quality)
    {
        return quality >= 1 && quality <= colors.Length ? colors[quality - 1] : Utils.getQualityColor(quality);
    }
}
