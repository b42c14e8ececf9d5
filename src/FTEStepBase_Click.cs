/// <summary>
/// Base of the steps that wait for a tap; WAIT_TYPE names the NGUI message they wait for.
/// </summary>
public abstract class FTEStepBase_Click : FTEStepBase
{
    public enum WAIT_TYPE
    {
        ON_CLICK,
    }
}
