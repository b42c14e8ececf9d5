using GamePlatform;

/// <summary>
/// A product on sale: its row of the payment table and, where the store lists it, the store's
/// product with the price in the store's currency.
/// </summary>
public class ProductInfo
{
    public GDSKit.payment gds;
    public PlatformProductInfo productItem;

    /// <summary>
    /// The store's price text, or the table's price where the store lists none.
    /// </summary>
    public string PriceStr
    {
        get { return productItem != null ? productItem.PriceStr : gds.price_rmb.ToString(); }
    }
}
