using UnityEngine;

/// <summary>
/// An exchange of coins for glory: what it costs and what it gives.
/// </summary>
public class GloryExchangeItem : MonoBehaviour
{
    public UILabel lblCost;
    public UILabel lblGlory;

    public void SetData(GDSKit.glory_exchange exchange)
    {
        lblCost.text = exchange.coin_cost.ToString();
        lblGlory.text = exchange.glory_amount.ToString();
    }
}
