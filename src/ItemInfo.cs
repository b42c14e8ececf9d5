/// <summary>
/// Item enums: where items are listed, which operation applies, which currency prices them, and
/// categories starting at 1.
/// </summary>
public enum ItemFilterType
{
    Inventory,
    Store,
    AllianceShop,
    MysteryShop,
    ArenaShop,
}

public enum ItemOperationType
{
    Buy = 0,
    Use, 
    Advance,
}

public enum ItemPriceType
{
    None = 0,
    Gold, 
    Contribution,
    GrowthPoint,
    ArenaIntegral,
    Soul,
}

public enum ItemSort
{
	general = 1,
	resource = 2,
	speedup = 3,
	war = 4,
	chest = 5
}
