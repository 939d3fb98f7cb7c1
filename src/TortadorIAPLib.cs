/// <summary>
/// The in-app purchase bridge of the iOS build (Apple's store). No store is reachable here, so
/// purchases are never possible and nothing is ever bought.
/// </summary>
public class TortadorIAPLib
{
    private static string s_unlegalCountryTip = "";

    public static bool _CanPurchase()
    {
        return false;
    }

    public static void _BuyIAP(string productId)
    {
        CDebug.LogWarning("in-app purchase unavailable: " + productId);
    }

    /// <summary>Tells the store a purchase was delivered, so it can finish the transaction.</summary>
    public static void _PurchaseSucceed(string productId, string serialNumber)
    {
    }

    public static void _Restore()
    {
    }

    /// <summary>Text shown where purchases are not allowed.</summary>
    public static void _InitUnlegalCountry(string tip)
    {
        s_unlegalCountryTip = tip ?? "";
    }
}
