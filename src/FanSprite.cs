using UnityEngine;

/// <summary>
/// A sprite shown as a fan: fillRate is the share of the full circle shown, from 0 to 1.
/// </summary>
public class FanSprite : UISprite
{
    float mFillRate = 1f;

    public float fillRate
    {
        get { return mFillRate; }
        set { mFillRate = Mathf.Clamp01(value); }
    }
}
