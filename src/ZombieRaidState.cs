/// <summary>
/// Raid states Wait and Raid, plus a larger set that adds None, CreatZombie and ZombieDie.
/// </summary>
public enum ZombieRaidState
{
    Wait = 0,
    Raid,
}

public enum ZombieRaidStateFte
{
    None = 0,
    CreatZombie,
    ZombieDie,
    Wait,
    Raid,
}
