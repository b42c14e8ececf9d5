// Stand-in for NGUI's UIAtlas and its symbol entries (BMSymbol). No atlas art ships, so an atlas
// holds no sprites and GetSprite finds none.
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
