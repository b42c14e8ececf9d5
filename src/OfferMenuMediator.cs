/// <summary>
/// Mediator for OfferMenu that only passes registration and opening on to the base class.
/// </summary>
public class OfferMenuMediator : Mediator<OfferMenu> {

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
    }
}
