// Stand-in for the AppsFlyer install and event tracking SDK: not rebuilt; it keeps the key, the currency and the tracked events in memory and sends nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static string devKey { get; private set; }

    public static string currencyCode { get; private set; }

    public static int launches { get; private set; }

    public static readonly List<KeyValuePair<string, string>> events = new List<KeyValuePair<string, string>>();

    public static void setAppsFlyerKey(string key)
    {
        devKey = key;
    }

    public static void trackAppLaunch()
    {
        launches++;
    }

    public static void setCurrencyCode(string code)
    {
        currencyCode = code;
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        events.Add(new KeyValuePair<string, string>(eventName, eventValue));
    }
}
