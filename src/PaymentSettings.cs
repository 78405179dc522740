using System;

public class PaymentSettings
{
    /// <summary>
    /// The shop id of each pay point.
    /// </summary>
    public static readonly int[] BuyIDs = { 0, 1, 2, 73, 3, 4, 5, 74, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62 };

    public static int GetPayPointFromBuyID(int buyId)
    {
        return Array.IndexOf(BuyIDs, buyId);
    }
}
