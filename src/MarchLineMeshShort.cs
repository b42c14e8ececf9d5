/// <summary>
/// Start-and-end-only line variant that adds nothing to MarchLineMeshBase.
/// </summary>
public class MarchLineMeshShort : MarchLineMeshBase
{
}
