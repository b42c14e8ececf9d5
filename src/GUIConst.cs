/// <summary>
/// Holds one shared constant, the name given to grid-list drag content.
/// </summary>
public static class GUIConst {
    public const string GridListDragContentName = "DragContent";
}
