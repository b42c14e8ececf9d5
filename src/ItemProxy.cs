/// <summary>
/// The item kinds the buffs treat apart, numbered as the item table's item_type (and
/// proto_structs.PlayerItemType): protection (defense) items and castle skins.
/// </summary>
public class ItemProxy
{
    public enum ItemType
    {
        IT_PROTECTOR = 5,
        IT_CASTLE_SKIN = 26,
    }
}
