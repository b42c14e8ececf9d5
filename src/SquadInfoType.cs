/// <summary>
/// Squad info kinds and squad troop-edit view states, both starting at 0.
/// </summary>
public enum SquadInfoType
{
    AllianceBoss = 0,
    Pve,
    SuperPve,
    BossPve,
    GameLevel,
}

public enum SquadViewState
{
    EDIT_TROOPS_IN = 0,
    EDIT_TROOPS_OUT
}
