// Stand-in for NGUI's UIAtlas and its symbol entries (BMSymbol). No atlas art ships, so an atlas
// holds only the sprites its placeholder prefab names (spriteNames) and GetSprite finds those.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
    public string name;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    // The names of the atlas's sprites, as a placeholder prefab lists them.
    public string[] spriteNames
    {
        set { mSprites = new List<UISpriteData>(); foreach (string name in value) mSprites.Add(new UISpriteData { name = name }); }
    }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in mSprites)
            if (sd != null && sd.name == name) return sd;
        return null;
    }
}

[System.Serializable]
public class BMSymbol
{
    public string sequence;
    public string spriteName;
}
