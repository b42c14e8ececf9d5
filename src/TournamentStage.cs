/// <summary>
/// UNKNOWN is -1, so RUNNING, the first member after it, is 0.
/// </summary>
public enum TournamentStage
{
	UNKNOWN = -1,
	RUNNING,
	NOT_START,
	NOT_VISIBLE,
	CLOSED,
}
