/// <summary>
/// One offer in the black-market shop list: its mystery_shop row, the ware as a drop item, and
/// whether it was bought since the offer was made.
/// </summary>
public class BlackMarketItemVO
{
    public GDSKit.mystery_shop gds;
    public DropItemVO dropItemVo;
    public bool bought;
}
