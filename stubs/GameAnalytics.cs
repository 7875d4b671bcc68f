// Stand-in for the GameAnalytics plug-in (GameAnalyticsSDK): design events are logged, not sent.
using UnityEngine;

namespace GameAnalyticsSDK;

public class GameAnalytics
{
    public static void NewDesignEvent(string eventName)
    {
        Debug.Log("GameAnalytics design event: " + eventName);
    }
}
