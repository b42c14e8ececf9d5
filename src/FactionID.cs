/// <summary>
/// The side a battle's winner_faction_id names: 0 is the attacker, 1 the defender.
/// </summary>
public enum FactionID
{
    FactionID_Defender = 1,
}
