/// <summary>
/// A brush of the map editor: its controls, drawn in the editor's OnGUI, and what it does to a
/// tile it is applied to.
/// </summary>
public abstract class MapEditorPainter
{
    public abstract void OnGUI();

    public abstract void Draw(MapTileVO tile);
}
