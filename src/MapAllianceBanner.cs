using UnityEngine;

/// <summary>
/// An alliance's banner standing on the world map: AllianceBanner's shape, pattern and symbol as
/// sprites in the scene, read from the same six-part flag string.
/// </summary>
public class MapAllianceBanner : MonoBehaviour
{
    public SpriteRenderer sprShape;
    public SpriteRenderer sprPattern;
    public SpriteRenderer sprSymbol;

    /// <summary>
    /// "shape-shapeColor-pattern-patternColor-symbol-symbolColor", such as "0-1-2-3-4-5"; no
    /// string, or one of another form, hides the banner.
    /// </summary>
    public void SetFlagStr(string flagStr)
    {
        string[] parts = flagStr == null ? null : flagStr.Split('-');
        if (parts == null || parts.Length != 6)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        int shape = int.Parse(parts[0]);
        SetPart(sprShape, AllianceBanner.GetShapeSprName(shape), int.Parse(parts[1]));
        SetPart(sprPattern, AllianceBanner.GetPatternSprName(shape, int.Parse(parts[2])), int.Parse(parts[3]));
        SetPart(sprSymbol, AllianceBanner.GetSymbolSprName(int.Parse(parts[4])), int.Parse(parts[5]));
    }

    private static void SetPart(SpriteRenderer part, string spriteName, int colorIdx)
    {
        part.sprite = App.ResMgr.LoadSync<Sprite>(spriteName);
        part.color = AllianceBanner.colors[colorIdx];
    }
}
