/// <summary>
/// A voice chat message: the chat message it came in, the voice's id on the voice server, and its
/// length in seconds.
/// </summary>
public class SimpleVoiceData
{
    public int msgId;
    public string serverId;
    public int lenghth;
}
