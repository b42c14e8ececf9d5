/// <summary>
/// Contract for a pipe that connects, closes, reports whether it is closed and is told when it is
/// filled.
/// </summary>
public interface IStoragePipe
{
    void Connect();

    void Close();

    bool IsClosed { get; }

    void OnPipeFilled();
}
