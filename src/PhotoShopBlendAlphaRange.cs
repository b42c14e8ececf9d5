using UnityEngine;

/// <summary>
/// A camera image effect that blends a tinted overlay over the picture within an alpha range;
/// the city turns it on to show damage. Its drawing is the renderer's part.
/// </summary>
public class PhotoShopBlendAlphaRange : MonoBehaviour
{
}
