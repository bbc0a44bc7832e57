// Stand-in for the analytics service (not rebuilt): prints each event.
using UnityEngine;

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName)
    {
        Debug.Log("Analytics: " + eventName);
    }

    public static void logLevelStarted(string eventName, string level)
    {
        Debug.Log("Analytics: logLevelStarted (" + eventName + ", " + level + ")");
    }

    public static void logLevelCompleted(string eventName, string level)
    {
        Debug.Log("Analytics: logLevelCompleted (" + eventName + ", " + level + ")");
    }

    public static void logLevelFailed(string eventName, string level)
    {
        Debug.Log("Analytics: logLevelFailed (" + eventName + ", " + level + ")");
    }
}
