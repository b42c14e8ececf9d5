/*
 * Turns the strongholds in the reply into a list of boss ids for the dialog. A null or other-typed
 * parameter shows an empty list.
 */
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with the alliance's summoned bosses (RpBossSummonStrongHoldList): lists them; OK closes.
/// </summary>
public class AllianceMonsterListMediator : Mediator<AllianceMonsterListDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var list = param as RpBossSummonStrongHoldList;
        View.SetTexts(DI18n.T("dialog.alliance_boss.list.title"), DI18n.T("dialog.alliance_boss.list.desc"), DI18n.T("button.confirm"));
        var ids = new List<int>();
        if (list != null)
        {
            foreach (BossSummonStrongHold hold in list.strongHoldList)
            {
                // monsterId arrives as a string, and int.Parse throws on text that is not a whole
                // number.
                ids.Add(int.Parse(hold.monsterId));
            }
        }
        View.SetMonsters(ids);
        View.hdlOk = () => View.CloseSelf();
    }
}
