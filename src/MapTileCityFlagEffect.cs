/*
 * Tints every assigned renderer with the color picked for a camp in the inspector.
 */
using proto_structs;
using UnityEngine;

public class MapTileCityFlagEffect : MonoBehaviour {

    public Renderer[] renders;

    public Color northColor;
    public Color southColor;
    public Color eastColor;
    public Color westColor;
    public Color neutralColor;

    public void SetEffectColor(CampType camp)
    {
        // Neutral is the default, so a camp with no case here also gets neutralColor.
        Color colorCamp = neutralColor;
        switch (camp) { 
            case CampType.CAMP_TYPE_E:
                colorCamp = eastColor;
                break;
            case CampType.CAMP_TYPE_N:
                colorCamp = northColor;
                break;
            case CampType.CAMP_TYPE_NEUTRAL:
                colorCamp = neutralColor;
                break;
            case CampType.CAMP_TYPE_S:
                colorCamp = southColor;
                break;
            case CampType.CAMP_TYPE_W:
                colorCamp = westColor;
                break;
        }
        if (renders != null) {
            for (int i = 0; i < renders.Length; i++) {
                Renderer render = renders[i];
                if (render != null) {
                    // Reading Renderer.material gives that renderer its own material instance, so
                    // the tint does not change other objects that share the material.
                    render.material.color = colorCamp;
                }
            }
        }
        
    }
}
