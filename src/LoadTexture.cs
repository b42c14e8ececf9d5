using UnityEngine;

/// <summary>
/// A texture widget that loads its texture by name: setting spriteName loads the texture of that
/// name through ResMgr and shows it once loaded.
/// </summary>
public class LoadTexture : UITexture
{
    string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set
        {
            if (mSpriteName == value)
            {
                return;
            }
            mSpriteName = value;
            if (string.IsNullOrEmpty(value))
            {
                mainTexture = null;
                return;
            }
            string requested = value;
            App.ResMgr.LoadAsync<Texture2D>(this, requested, (Texture2D tex) =>
            {
                // A later name replaces this one before it has loaded.
                if (mSpriteName == requested)
                {
                    mainTexture = tex;
                }
            });
        }
    }
}
