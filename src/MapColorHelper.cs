using UnityEngine;

/// <summary>
/// Colours the far map's city-war areas by the camp holding each: the map's shader reads the area
/// colour strip CityWarProxy builds (column N the colour of area N).
/// </summary>
public class MapColorHelper : MonoBehaviour
{
    public Renderer areaRenderer;
    public string areaColorProperty = "_AreaColorTex";

    public void SetTexture()
    {
        areaRenderer.material.SetTexture(areaColorProperty, App.ProxyMgr.CityWarProxy.GetTexture());
    }
}
