/// <summary>
/// Vote dialog kinds: now (0) or prior (1).
/// </summary>
public enum VoteDialogType
{
    now = 0,
    prior,
}
