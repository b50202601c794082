/*
 * On Start, logs a "Pig Start" screen view to Google Analytics twice: by name, then through a hit
 * builder.
 */
using UnityEngine;

public class AnalyticsTracker : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;

    private void Start()
    {
        googleAnalytics.LogScreen("Pig Start");

        googleAnalytics.LogScreen(new AppViewHitBuilder()
                           .SetScreenName("Pig Start"));
    }

    private void Update()
    {

    }
}
