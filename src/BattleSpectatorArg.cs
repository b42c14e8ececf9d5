using System.Collections.Generic;
using proto_structs;

/// <summary>
/// What a battle playback is started with (BattleSpectatorPlayback): its rounds in order, the
/// squads of each side that were absent, whether the playback controls show at the end and
/// whether the playback leaves by itself when done.
/// </summary>
public class BattleSpectatorArg
{
    public List<Battle> BattleList;
    public int AbsentAttackerNum;
    public int AbsentDefenderNum;
    public bool showBattleCtrlWhenPlayBack;
    public bool autoExit = true;
}
