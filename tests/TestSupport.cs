using UnityEngine;
using Xunit;

// The engine stand-in and PlayerPrefs are shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestSupport
{
    /// <summary>A fresh start: no objects, preferences in memory, a 1280x720 screen.</summary>
    public static void Boot()
    {
        Engine.Boot(1280, 720, null, 7);
    }
}
