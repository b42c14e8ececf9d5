using UnityEngine;

/// <summary>
/// A shape, pattern or symbol in the banner editor's picker.
/// </summary>
public class BannerGraphItem : MonoBehaviour
{
    public UISprite sprGraph;

    public void SetGraph(string spriteName)
    {
        sprGraph.spriteName = spriteName;
    }
}
