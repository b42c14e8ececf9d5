/// <summary>
/// Full-path line variant that adds nothing to MarchLineMeshBase.
/// </summary>
public class MarchLineMeshLong : MarchLineMeshBase
{
}
