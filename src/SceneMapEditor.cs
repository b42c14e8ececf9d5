/// <summary>
/// The map editor's scene; it holds nothing of its own.
/// </summary>
public class SceneMapEditor : SceneBase
{
}
