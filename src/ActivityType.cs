/// <summary>
/// Numbers the activity kinds from 0 to 25 without gaps. NONE is 0, so a default or unset
/// ActivityType value means NONE rather than a real activity.
/// </summary>
public enum ActivityType
{
    NONE = 0,
    PlainText = 1,
    SevenGoal = 2,
    SumRecharge = 3,
    LoopCharge = 4,
    ContinuousCharge = 5,
    SumExpense = 6,
    TimeLimitPurchase = 7,
    FirstPay = 8,
    PayMent = 9,
    GrowthFund = 10,
    SevenDay = 11,
    LoginReward = 12,
    PlayerLevelRank = 13,
    PlayerPowerRank = 14,
    AlliancePowerRank = 15,
    GameLevelRank = 16,
    LevelGift = 17,
    SuperLuckydraw = 18,
    OnlineTime = 19,
    SuperPve = 20,
    Arena = 21,
    TapResource = 22,
    Treasure = 23,
    MysteryShop = 24,
    BindPhone = 25,
}
