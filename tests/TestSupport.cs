using UnityEngine;
using Xunit;

// The engine stand-in and PlayerPrefs are shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestSupport
{
    /// <summary>A fresh start: no objects, preferences in memory (or in prefsFile), a 1280x720 screen.</summary>
    public static void Boot(string prefsFile = null, int screenWidth = 1280, int screenHeight = 720)
    {
        Engine.Boot(screenWidth, screenHeight, prefsFile, 7);
        Scenes.RegisterAll();
    }

    /// <summary>Boots, loads the example's scene and runs its first frame.</summary>
    public static void Load(string scene, string prefsFile = null)
    {
        Boot(prefsFile);
        Engine.LoadLevel(scene);
        Engine.Frame();
    }

    public static void Tap(string button)
    {
        Assert.True(Program.Tap(button), button);
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    public static string[] Buttons()
    {
        return Program.ButtonNames();
    }

    public static int Score(GameData.ScoreId id)
    {
        return GameData.Scores[id].Value;
    }
}
