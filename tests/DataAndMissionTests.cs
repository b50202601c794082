/*
 * Checks saved game data and missions. Data changed through the score, mission and property
 * services must survive a reload from the same file, and must be wiped when a scene sets
 * deleteAll. The first mission must be announced, achieved, stored and win the run, and infinite
 * mode must chain missions. The missions screen must page through its entries. Each test loads
 * scenes with the TestSupport helpers, drives them with taps and frames, then reads GameData,
 * PlayerPrefs and the texts on screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

public class SavedDataTests
{
    [Fact]
    public void GameDataCreatesStoresAndFindsItsDataAgainAndDeleteAllWipesItFirst()
    {
        // GetTempFileName creates the file, so it is deleted at once to give Load a path holding
        // no saved data; the first Load then shows the default counts of nine scores and twelve
        // missions.
        string file = Path.GetTempFileName();
        File.Delete(file);
        Load("Menu", file);
        Assert.Equal(9, GameData.Scores.Count);
        Assert.Equal(12, GameData.Missions.Count);
        Assert.False(GamePropertyService.Instance.SoundState);
        GameData data = GameData.Instance;
        ScreenSettings screen = ScreenSettings.Instance;
        // Each change is handed to its service's Update call; reloading the same file below shows
        // the changed values again.
        GameData.Scores[GameData.ScoreId.TOTALSCORE_BALLOON].Value = 7;
        ScoreService.Instance.Update(GameData.Scores[GameData.ScoreId.TOTALSCORE_BALLOON]);
        GameData.Missions[2].GoalAchieved = true;
        MissionService.Instance.Update(GameData.Missions[2]);
        GamePropertyService.Instance.SoundState = true;
        // Loading another level must leave the same GameData and ScreenSettings instances in
        // place.
        Tap("Candy");
        Assert.Equal("Candy", Engine.loadedLevel);
        Assert.Same(data, GameData.Instance);
        Assert.Same(screen, ScreenSettings.Instance);

        Load("Missions", file);
        Assert.Equal(7, Score(GameData.ScoreId.TOTALSCORE_BALLOON));
        Assert.True(GameData.Missions[2].GoalAchieved);
        Assert.True(GamePropertyService.Instance.SoundState);

        // deleteAll is set while the Wiped scene is built, and after LoadLevel returns the score,
        // the mission flag and the sound state written above are back at 0, false and false.
        Boot(file);
        Engine.RegisterScene("Wiped", () =>
        {
            Scenes.Missions();
            Find<GameData>().deleteAll = true;
        });
        Engine.LoadLevel("Wiped");
        Assert.Equal(0, Score(GameData.ScoreId.TOTALSCORE_BALLOON));
        Assert.False(GameData.Missions[2].GoalAchieved);
        Assert.False(GamePropertyService.Instance.SoundState);
        File.Delete(file);
    }
}

public class MissionPlayTests
{
    [Fact]
    public void TheFirstMissionIsAnnouncedAchievedSavedAndWinsTheRun()
    {
        Load("Candy");
        Tap("Start");
        Assert.Contains("Collect 25 candies", Find<GameGUI>().notificationMessage.guiText.text);
        // The run score is set straight to the mission's goal of 25 instead of collecting candies;
        // two frames pass before the achieved flag, the stored value and the message are read.
        GameData.Scores[GameData.ScoreId.LASTSCORE_CANDY].Value = 25;
        Engine.Frame();
        Engine.Frame();
        Assert.True(GameData.Missions[0].GoalAchieved);
        // GameData.Missions counts from 0, while the stored key counts from 1, so index 0 is saved
        // under the key ending in 1.
        Assert.Equal(1, PlayerPrefs.GetInt("MISSION__GOAL_ACHIEVED__1"));
        Assert.Equal("Mission completed: \nCollect 25 candies", Find<GameGUI>().importantMessage.guiText.text);
        Assert.Equal(Player.State.WON, Find<Player>().PlayerState);
        Assert.True(Find<Fireworks>().particleSystem.isPlaying);
        // Eight more seconds are enough for the fireworks to stop.
        Engine.Run(8);
        Assert.False(Find<Fireworks>().particleSystem.isPlaying);
    }

    [Fact]
    public void InInfiniteModeTheNextMissionFollowsInLevelAndPriorityOrderUntilNoneIsLeft()
    {
        Load("Candy");
        Tap("Infinite on");
        Assert.True(GamePropertyService.Instance.InfiniteMode);
        // Index 1 is marked achieved so it is passed over, and index 11 is moved to level 0 and
        // priority 0; the first mission announced is then its "Blow up 150 balloons", not index 0.
        GameData.Missions[1].GoalAchieved = true;
        GameData.Missions[11].Priority = 0;
        GameData.Missions[11].Level = 0;
        Tap("Start");
        Assert.Contains("Blow up 150 balloons", Find<GameGUI>().notificationMessage.guiText.text);
        // The field is emptied so the next check sees only the text of the mission that follows.
        Find<GameGUI>().notificationMessage.Clear();
        GameData.Scores[GameData.ScoreId.LASTSCORE_BALLOON].Value = 150;
        Engine.Run(0.1f);
        // In infinite mode, meeting a goal announces the next mission (index 0 here) and the
        // player keeps RUNNING instead of winning.
        Assert.Equal("Collect 25 candies", Find<GameGUI>().notificationMessage.guiText.text);
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);
        // These are the largest goals of each kind; with them all twelve missions end up achieved
        // and the run still goes on.
        GameData.Scores[GameData.ScoreId.LASTSCORE_CANDY].Value = 350;
        GameData.Scores[GameData.ScoreId.LASTSCORE_PLANE].Value = 100;
        GameData.Scores[GameData.ScoreId.LASTSCORE_BALLOON].Value = 150;
        Engine.Run(0.5f);
        Assert.All(GameData.Missions, m => Assert.True(m.GoalAchieved));
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);

        MissionService.Instance.ResetAll();
        // Index 11, the twelfth mission, is stored under the key ending in 12.
        Assert.Equal(0, PlayerPrefs.GetInt("MISSION__GOAL_ACHIEVED__12"));
    }

    [Fact]
    public void TheSceneStoresItsInfiniteModeOnAwakeAndStartReadsTheStoredOne()
    {
        Load("Candy");
        Tap("Infinite on");
        Tap("Start");
        Assert.True(Find<MissionSettings>().infiniteMode);
        Tap("Pause");
        // Pause, Menu and Candy lead back to a fresh Candy scene, where the stored InfiniteMode
        // reads false although it was true when the first run started.
        Tap("Menu");
        Tap("Candy");
        Assert.False(GamePropertyService.Instance.InfiniteMode);
    }
}

public class MissionsScreenTests
{
    /// <summary>
    /// Texts of every MissionObject in the order FindObjectsOfType gives; the checks compare whole
    /// arrays, so that order has to match the screen order.
    /// </summary>
    private static string[] Descriptions()
    {
        return Object.FindObjectsOfType<MissionObject>().Select(m => m.description.text).ToArray();
    }

    [Fact]
    public void TheMissionsScreenPagesThroughTheMissionsAndGreysOutAchievedOnes()
    {
        Boot();
        Engine.LoadLevel("Menu");
        Engine.Frame();
        // At three missions a page, index 4 is the second entry of page two (indices 3, 4, 5),
        // which is why element [1] is read after Next.
        GameData.Missions[4].GoalAchieved = true;
        MissionService.Instance.Update(GameData.Missions[4]);
        Tap("Missions");
        Assert.Equal(new[] { "Collect 25 candies", "Push 10 paper planes", "Blow up 15 balloons" }, Descriptions());
        // The first page offers no Previous button.
        Assert.Equal(new[] { "Next", "Back" }, Buttons());
        Tap("Next");
        MissionObject achieved = Object.FindObjectsOfType<MissionObject>()[1];
        Assert.Equal("Push 30 paper planes", achieved.description.text);
        Assert.Equal("Goal achieved", achieved.goal.text);
        Assert.Equal(achieved.inactiveColor, achieved.description.color);
        Tap("Previous");
        Assert.Equal("Collect 25 candies", Descriptions()[0]);
    }

    [Fact]
    public void PagesStopAtTheFirstAndTheLastPage()
    {
        Load("Missions");
        MissionsSceneSettings settings = MissionsSceneSettings.Instance;
        // Prev on the first page changes nothing.
        settings.Prev();
        Engine.Frame();
        Assert.Equal("Collect 25 candies", Descriptions()[0]);
        // Three steps from page one reach page four, indices 9 to 11, the last of twelve missions
        // at three a page.
        settings.Next();
        settings.Next();
        settings.Next();
        Engine.Frame();
        Assert.Equal(new[] { "Collect 350 candies", "Push 100 paper planes", "Blow up 150 balloons" }, Descriptions());
        Assert.Equal(new[] { "Previous", "Back" }, Buttons());
        // Next on the last page changes nothing.
        settings.Next();
        Engine.Frame();
        Assert.Equal("Collect 350 candies", Descriptions()[0]);

        Boot();
        Engine.LoadLevel("Missions");
        // Set before the first frame, so the first layout already shows five a page: indices 0-4,
        // 5-9 and 10-11, and two Next taps reach the last page with two missions.
        MissionsSceneSettings.Instance.missionsOnScreen = 5;
        Engine.Frame();
        Tap("Next");
        Tap("Next");
        Assert.Equal(new[] { "Push 100 paper planes", "Blow up 150 balloons" }, Descriptions());
        Assert.Equal(new[] { "Previous", "Back" }, Buttons());
    }
}
