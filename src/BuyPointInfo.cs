/*
 * Holds the texts, daily purchase counts and two callbacks that a point-purchase prompt needs, one
 * returning a cost for an int and one running the purchase; it contains no logic.
 */
using System;

public class BuyPointInfo
{
    public string strTitle;
    public string strBuyTimes;
    public string strNextVip;
    public string strMsg;
    public string strBuyResult;
    public string strIncreaseVipDesc;
    public string strBuy;
    public int maxBuyTimes;
    public int buyTimesToday;
    public string VipField;
    public Func<int, int> CallbackGetCost;
    public Action CallbackBuyPoint;
}
