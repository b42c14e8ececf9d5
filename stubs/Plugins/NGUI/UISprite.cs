// Stand-in for NGUI's sprites: UIBasicSprite (flip and fill amount), UISprite (sprite name and atlas,
// greyed or not), UITexture (a widget showing a texture, kept in mainTexture). Values are kept; nothing is drawn.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Flip mFlip = Flip.Nothing;
    [SerializeField] protected float mFillAmount = 1f;

    public Flip flip { get { return mFlip; } set { mFlip = value; } }

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    // Shows the sprite in grey instead of its colours.
    public bool isGreyColor;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}
