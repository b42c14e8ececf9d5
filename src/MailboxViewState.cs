/// <summary>
/// Mailbox view states EDIT_IN (0) and EDIT_OUT (1).
/// </summary>
public enum MailboxViewState
{
    EDIT_IN = 0,
    EDIT_OUT
}
