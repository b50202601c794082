// Stand-in for the analytics plug-in. No analytics server can be reached, so each hit is written to
// the log with its screen name instead of being sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen hit: " + title);
    }

    public void LogScreen(AppViewHitBuilder builder)
    {
        LogScreen(builder.ScreenName);
    }
}

/// <summary>
/// Stand-in for the analytics plug-in's screen hit builder.
/// </summary>
public class AppViewHitBuilder
{
    public string ScreenName { get; private set; }

    public AppViewHitBuilder SetScreenName(string screenName)
    {
        ScreenName = screenName;
        return this;
    }
}
