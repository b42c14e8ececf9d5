/// <summary>
/// A sprite drawn from half of its picture, mirrored for the other half.
/// </summary>
public class SymmetrySprite : UISprite
{
}
