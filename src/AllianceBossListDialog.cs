/// <summary>
/// What the alliance boss dialogs share: a plain dialog with a list of bosses.
/// </summary>
public class AllianceBossListDialog : PlainDialog
{
    public UIGrid bossGrid;

    public void SetMonsters(System.Collections.Generic.List<int> monsterIds)
    {
        var rows = UIGridItems.Fill<AllianceMonsterItem>(bossGrid, "AllianceMonsterItem", monsterIds.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(monsterIds[i]);
        }
    }
}
