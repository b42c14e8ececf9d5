/*
 * Keeps the bandit icon in step with events from the Lua side. A data update applies the show flag
 * it carries and refreshes the badge, and a free-times update refreshes only the badge. On open it
 * asks the Lua manager whether the activity is running and applies that answer when it isn't null.
 */
using proto_structs;

public class OneArmBanditMenuMediator : Mediator<OneArmBanditMenu>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.OneArmBanditDataUpdate, (param) =>
        {
            var isShow = (bool)param;
            View.SetShowState(isShow);
            View.UpdateTips();
        });

        AddListener(EventId.OneArmBanditFreeTimesUpdate, (param) =>
        {
            View.UpdateTips();
        });
    }   

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        var manager = LuaGameManager.instance().GetState().getTable("OneArmBanditDataManager").invoke("Instance", new object[0]) as SLua.LuaTable;

        if (manager != null)
        {
            var isShow = manager.invoke("IsActivityOpening", manager);

            if (isShow != null)
            {
                var isFlag = (bool)isShow;
                View.SetShowState(isFlag);
            }
        }
    }
}
