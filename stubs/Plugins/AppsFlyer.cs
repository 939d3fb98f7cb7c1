// Stand-in of the AppsFlyer attribution SDK: keeps its settings and records the events tracked, in order, in
// TrackedEvents; nothing is sent. There is no install attribution, so no conversion data ever arrives.
using System.Collections.Generic;

public class AppsFlyer
{
    public static class AFEvent
    {
        public const string AF_PURCHASE = "af_purchase";
    }

    public static string DevKey { get; private set; }
    public static string AppID { get; private set; }
    public static string CurrencyCode { get; private set; }
    public static string CustomerUserID { get; private set; }
    public static bool IsDebug { get; private set; }
    public static int AppLaunches { get; private set; }

    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> TrackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void setAppsFlyerKey(string key) { DevKey = key; }
    public static void setAppID(string appID) { AppID = appID; }
    public static void setIsDebug(bool isDebug) { IsDebug = isDebug; }
    public static void setCurrencyCode(string currencyCode) { CurrencyCode = currencyCode; }
    public static void setCustomerUserID(string customerUserID) { CustomerUserID = customerUserID; }

    public static void trackAppLaunch() { AppLaunches++; }

    // Conversion data would be sent to the named object; there is none.
    public static void loadConversionData(string callbackObject) { }
    public static void getConversionData() { }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        TrackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName,
            eventValues != null ? new Dictionary<string, string>(eventValues) : new Dictionary<string, string>()));
    }
}
