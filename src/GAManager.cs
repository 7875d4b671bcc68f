/*
 * Forwards a named design event to GameAnalytics unchanged.
 */
using GameAnalyticsSDK;

public class GAManager
{
    public static void LogDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
