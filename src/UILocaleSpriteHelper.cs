/*
 * At Start, uses spriteNamePrefix to pick locale-specific resources: it sets the sprite name on
 * spriteTobeChanged, and loads a prefab asynchronously and instantiates it under parentAnchor.
 * Each step runs only when its field is set and the prefix is not empty.
 */
using UnityEngine;

public class UILocaleSpriteHelper : MonoBehaviour
{
    public string spriteNamePrefix;
    public LoadTexture spriteTobeChanged;
    public GameObject parentAnchor;

    /// <summary>
    /// A shared failure callback that logs load errors under the Common category.
    /// </summary>
    static ResMgr.OnAssetLoadedFailed efl = error => DebugLogger.LogError(error, DebuggerType.Common);

    void Start()
    {
        if (!string.IsNullOrEmpty(this.spriteNamePrefix))
        {
            if (spriteTobeChanged != null)
            {
                string resName = Utils.GetResNameAccordingToLocale(spriteNamePrefix, typeof(Texture2D));
                spriteTobeChanged.spriteName = resName;
            }

            if (parentAnchor != null)
            {
                string resName = Utils.GetResNameAccordingToLocale(spriteNamePrefix, typeof(GameObject));
                App.ResMgr.LoadAsync<GameObject>(this, resName, (obj) =>
                {
                    GameObject go = GameObject.Instantiate(obj);
                    Utils.AddChildAndReset(parentAnchor, go);
                }, efl);
            }
        }
    }

    void Update()
    {

    }
}
