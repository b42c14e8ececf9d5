/*
 * Holds a key, silver, food and wood amounts, and two flags marking the values as a percent or a
 * rate.
 */
using System;

public struct ResourceStat
{
    public string key;
    public UInt64 silver; 
    public UInt64 food;
    public UInt64 wood;
    public bool isPercent;
    public bool isRate;

    public ResourceStat(string key, UInt64 silver, UInt64 food, UInt64 wood, bool isPercent, bool isRate)
    {
        this.key = key;
        this.silver = silver;
        this.food = food;
        this.wood = wood;
        this.isPercent = isPercent;
        this.isRate = isRate;
    }
}
