/// <summary>
/// The kinds of alert the platform SDKs raise before the game's own dialogs exist; the platform's
/// alert takes the kind as a number.
/// </summary>
public class ConfirmationDialogProxy
{
    public enum ConfirmationType
    {
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,
        Type5 = 5,
    }
}
