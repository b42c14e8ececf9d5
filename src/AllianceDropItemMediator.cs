/// <summary>
/// Asks for the items the alliance's bosses dropped and lists them; share sends them out among the
/// members and closes once the server agrees.
/// </summary>
public class AllianceDropItemMediator : Mediator<AllianceDropItemDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.alliance_boss.drop.title"), DI18n.T("dialog.alliance_boss.drop.desc"), DI18n.T("button.distribute"));
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_POST_BOSS_SUMMON_DISTRIBUTE_ITEMS, () => View.CloseSelf());
        AddListener(EventId.AllianceBossDropItemRecv, OnDropItems);
        ScreenRequests.SendEmpty(common.RequestId.H_GET_BOSS_SUMMON_DROP_ITEMS);
    }

    void OnDropItems(object param)
    {
        var items = ((proto_structs.RpBossDropItems)param).items;
        var rows = UIGridItems.Fill<DropItem>(View.bossGrid, "DropItem", items.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(DropItemVO.CreatDropItemVO(items[i].type, items[i].name, (int)items[i].num));
        }
    }
}
