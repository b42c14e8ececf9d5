/// <summary>
/// Socket states from UnInit (0) through Connecting and Connected to Closing, Closed or Interrupt.
/// </summary>
public enum SocketConnectionState
{
    UnInit = 0,
    Connecting,
    Connected,
    Closing,
    Closed,
    Interrupt,
}

/// <summary>
/// Reasons a socket ended or failed, grouped into client, connect, run and close causes, with Null
/// at 0.
/// </summary>
public enum SocketReason
{
    Null = 0,
    ClientInterrupt,
    ClientClose,
    ConnectFailed,
    ConnectSocketException,
    ConnectException,
    ServerCloseSocket,
    RunSocketException,
    RunException,
    CnCloseException,
    CnClose,
}
