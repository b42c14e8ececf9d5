/// <summary>
/// Tells what unlocks a locked building plot.
/// </summary>
public class UnlockDialog : PlainDialog
{
}
