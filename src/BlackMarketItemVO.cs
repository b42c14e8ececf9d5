/// <summary>
/// One offer in the black-market shop list.
/// </summary>
public class BlackMarketItemVO
{
}
