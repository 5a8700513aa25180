// Stand-in for the TalkingData analytics SDK: not rebuilt; it keeps the session state and the tracked events in memory and sends nothing.
using System.Collections.Generic;

public static class TalkingDataPlugin
{
    public static bool exceptionReportEnabled { get; private set; }

    public static bool sessionStarted { get; private set; }

    /// <summary>The tracked events in order: the event id, its label and its parameters.</summary>
    public static readonly List<KeyValuePair<string, KeyValuePair<string, Dictionary<string, object>>>> events = new List<KeyValuePair<string, KeyValuePair<string, Dictionary<string, object>>>>();

    public static void SetExceptionReportEnabled(bool enabled)
    {
        exceptionReportEnabled = enabled;
    }

    public static void SessionStarted(string appId, string channelId)
    {
        sessionStarted = true;
    }

    public static void SessionStoped()
    {
        sessionStarted = false;
    }

    public static void TrackEventWithParameters(string eventId, string eventLabel, Dictionary<string, object> parameters)
    {
        events.Add(new KeyValuePair<string, KeyValuePair<string, Dictionary<string, object>>>(eventId, new KeyValuePair<string, Dictionary<string, object>>(eventLabel, parameters)));
    }
}
