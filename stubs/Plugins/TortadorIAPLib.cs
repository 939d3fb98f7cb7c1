// Stand-in of the iOS in-app purchase plug-in (TortadorIAPLib): purchases are not available, so no purchase
// starts and nothing is ever paid; the calls are remembered for a test to look at.
using System.Collections.Generic;

public static class TortadorIAPLib
{
    public static readonly List<string> Requested = new List<string>();
    public static readonly List<string> Finished = new List<string>();
    public static string UnlegalCountryText { get; private set; }
    public static int RestoreCount { get; private set; }

    public static bool _CanPurchase() { return false; }

    // Asks the store to buy the product; there is no store, so nothing is bought.
    public static void _BuyIAP(string productIdentifier) { Requested.Add(productIdentifier); }

    public static void _Restore() { RestoreCount++; }

    // Tells the store the purchase was delivered and can be closed.
    public static void _PurchaseSucceed(string productIdentifier, string serialNumber) { Finished.Add(productIdentifier + ":" + serialNumber); }

    public static void _InitUnlegalCountry(string text) { UnlegalCountryText = text; }
}
