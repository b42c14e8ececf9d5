/// <summary>
/// Declares the callback a drop target receives with the dragged item and a parameter.
/// </summary>
public interface IDroppable
{
    void Dropped(IDraggable go, object param);
}
