using UnityEngine;

/// <summary>
/// A colour in the banner editor's palette.
/// </summary>
public class BannerColorItem : MonoBehaviour
{
    public UISprite sprColor;

    public void SetColor(Color color)
    {
        sprColor.color = color;
    }
}
