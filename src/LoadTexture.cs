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
            // The load runs on ResMgr, which stays active: a widget is often named while hidden
            // and shown later.
            App.ResMgr.LoadAsync<Texture2D>(App.ResMgr, requested, (Texture2D tex) =>
            {
                // A widget gone, or a later name that replaced this one before it loaded, keeps
                // what it has.
                if (this != null && mSpriteName == requested)
                {
                    mainTexture = tex;
                }
            });
        }
    }
}
