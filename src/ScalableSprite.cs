/// <summary>
/// A sprite whose border parts keep their size while its middle stretches with the widget.
/// </summary>
public class ScalableSprite : UISprite
{
}
