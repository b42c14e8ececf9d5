/*
 * Mediator for the capital war rules dialog, which calls Init once when the dialog opens.
 */
using proto_structs;

public class CapitalWarRuleMediator : Mediator<CapitalWarRuleDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }
}
