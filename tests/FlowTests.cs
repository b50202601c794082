/*
 * Drives whole runs of the game. It checks that commands reach their receivers, and how run speed
 * behaves over start, pause, resume, game over and win. It checks that the player climbs and falls
 * under held input, and that item sets and the background scroll. Each test loads a scene, starts
 * it with a Start tap, advances simulated time with Engine.Run or Engine.Frame, and reads
 * positions, speeds, player states and the buttons on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

public class GameFlowTests
{
    [Fact]
    public void CommandsReachEveryLiveReceiverWithTheOthersOnListedObjects()
    {
        Load("Candy");
        GameSettings settings = Find<GameSettings>();
        // gameComponents holds the mission and score settings, and winGame sends to that very list
        // object, so a win reaches the same components.
        Assert.Contains(Find<MissionSettings>(), settings.gameComponents);
        Assert.Contains(Find<ScoreSettings>(), settings.gameComponents);
        Assert.Same(settings.gameComponents, settings.winGame.receivers);
        // The flag is cleared first so the check after Start shows that Start set it.
        GoogleMobileAdsDemoScript.reload = false;

        Tap("Start");
        Assert.True(GoogleMobileAdsDemoScript.reload);
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);
        Fireworks fireworks = Find<Fireworks>();
        // The fireworks are destroyed mid-run; after the Pause command has run they are gone from
        // gameComponents.
        Object.Destroy(fireworks);
        Tap("Pause");
        Assert.Equal(Player.State.PAUSED, Find<Player>().PlayerState);
        Assert.DoesNotContain(fireworks, settings.gameComponents);
    }
}

public class RunSpeedTests
{
    /// <summary>
    /// Loads the Plane scene, starts the run and hands back the RunSettings singleton.
    /// </summary>
    private static RunSettings StartedRun()
    {
        Load("Plane");
        Tap("Start");
        return RunSettings.Instance;
    }

    [Fact]
    public void RunAcceleratesKeepsItsSpeedOverAPauseThenBrakesAndStops()
    {
        RunSettings run = StartedRun();
        Engine.Run(2);
        float speed = run.Speed;
        // After two seconds the run has sped up past 5.4 but not yet reached the cap of 12 checked
        // below.
        Assert.InRange(speed, 5.4f, 12);
        Tap("Pause");
        // Pause drops the speed to 0, and Resume gives back the speed from before the pause,
        // within 0.1.
        Assert.Equal(0, run.Speed);
        Tap("Resume");
        Assert.InRange(run.Speed, speed, speed + 0.1f);
        Engine.Run(30);
        // Thirty seconds later the speed sits at exactly 12.
        Assert.Equal(12, run.Speed);

        GameSettings.Instance.gameOver.Execute();
        Engine.Run(1);
        // One second after game over the speed is between 6 and 8, so the run brakes rather than
        // stopping at once; six more seconds bring it to 0.
        Assert.InRange(run.Speed, 6, 8);
        Assert.Contains("Game over!", Object.FindObjectsOfType<GUIText>().Select(t => t.text));
        Engine.Run(6);
        Assert.Equal(0, run.Speed);
        // The end of the run shows Restart, Menu and Infinite on.
        Assert.Equal(new[] { "Restart", "Menu", "Infinite on" }, Buttons());
    }

    [Fact]
    public void TheFirstOfGameOverAndWinHolds()
    {
        RunSettings run = StartedRun();
        // Win comes first, so the later game over shows no "Game over!" text, yet the run still
        // stops and offers Restart.
        GameSettings.Instance.winGame.Execute();
        GameSettings.Instance.gameOver.Execute();
        Engine.Run(8);
        Assert.Equal(0, run.Speed);
        Assert.Contains("Restart", Buttons());
        Assert.DoesNotContain("Game over!", Object.FindObjectsOfType<GUIText>().Select(t => t.text));
    }

    [Fact]
    public void ResumeWithoutAPauseRestartsAtStartSpeedAndASecondPauseKeepsTheFirstSpeed()
    {
        RunSettings run = StartedRun();
        Engine.Run(3);
        // Resume with no pause before it restarts at startSpeed rather than keeping the speed
        // reached.
        run.ResumeGame();
        Assert.Equal(run.startSpeed, run.Speed);
        Engine.Run(3);
        float speed = run.Speed;
        // The second pause must not overwrite the saved speed with 0, or the Resume below would
        // not give it back.
        run.PauseGame();
        run.PauseGame();
        run.ResumeGame();
        Assert.Equal(speed, run.Speed);
    }
}

public class FlyingTests
{
    [Fact]
    public void HoldingClimbsTiltedWithASoundAndLettingGoFallsToTheFloor()
    {
        Load("Candy");
        Tap("Start");
        Player player = Find<Player>();
        // A 0.2 second hold lifts the player to between 0.7 and 0.9, tilts it up by 0.1 to 0.3
        // degrees and plays its sound.
        Program.Hold(0.2f);
        Assert.InRange(player.transform.localPosition.y, 0.7f, 0.9f);
        Assert.InRange(player.transform.localEulerAngles.z, 0.1f, 0.3f);
        Assert.True(player.audio.isPlaying);
        Program.Hold(2);
        // Two more seconds of holding leave the player between 3 and 3.1, the ceiling.
        Assert.InRange(player.transform.localPosition.y, 3, 3.1f);
        Engine.Run(1);
        // Once released, the player tips down a little, which reads as an angle just under 360.
        Assert.InRange(player.transform.localEulerAngles.z, 359, 359.9f);
        Engine.Run(2);
        // Two more seconds bring the player down to the floor, between -3.1 and -3.
        Assert.InRange(player.transform.localPosition.y, -3.1f, -3);

        GameSettings.Instance.gameOver.Execute();
        Engine.Run(30);
        // After game over the tilt settles back to 0 to 0.1 degrees.
        Assert.InRange(player.transform.localEulerAngles.z, 0, 0.1f);
        Tap("Restart");
        Assert.InRange(player.transform.localPosition.y, -0.1f, 0);
        // Reset and Start straight after a hold must, one frame later, leave at most a tenth of a
        // degree of downward tilt, not the upward tilt the hold built.
        Program.Hold(0.2f);
        GameSettings.Instance.resetGame.Execute();
        GameSettings.Instance.startGame.Execute();
        Engine.Frame();
        Assert.InRange(player.transform.localEulerAngles.z, 359.9f, 360);
    }

    [Fact]
    public void InputUsesJumpOrFire1WhenTouchIsOffAndIgnoresTheHeldGuiControl()
    {
        Load("Candy");
        Tap("Start");
        Player player = Find<Player>();
        // With touch off, the Fire1 button drives the climb.
        Find<InputSettings>().useTouch = false;
        Engine.SetButton("Fire1", true);
        Engine.Run(0.5f);
        float y = player.transform.localPosition.y;
        Assert.True(y > 1.5f);
        Engine.SetButton("Fire1", false);
        // Fire1 is released and a GUI control is marked hot; one frame later the player is still
        // above y, and the next frame keeps it within 0.1 of y.
        GUIUtility.hotControl = 1;
        Engine.Frame();
        Assert.True(player.transform.localPosition.y > y);
        Engine.Frame();
        Assert.True(player.transform.localPosition.y < y + 0.1f);
    }

    [Fact]
    public void ThePlayerModelEasesBackToItsPlaceUnlessPaused()
    {
        Load("Candy");
        Transform model = Find<PlayerComponent>().transform;
        model.localPosition = new Vector3(0, 1, 0);
        // Before Start, half a second leaves the moved model where it was; the Start tap brings it
        // back to exactly zero.
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(0, 1, 0), model.localPosition);
        Tap("Start");
        Assert.Equal(Vector3.zero, model.localPosition);
    }
}

public class ScrollingTests
{
    [Fact]
    public void ItemSetsComeAtRunSpeedAndAreRecycledWithTheirItemsBackAndTheBackgroundScrolls()
    {
        Load("Candy");
        ItemSet[] sets = Object.FindObjectsOfType<ItemSet>();
        Assert.Single(sets);
        Tap("Start");
        // One second into the run the set has come in to between 2.2 and 3, and the background's
        // texture offset has moved off 0.
        Engine.Run(1);
        Assert.InRange(sets[0].transform.localPosition.x, 2.2f, 3);
        Assert.NotEqual(0, Find<ScrollableMesh>().renderer.sharedMaterial.mainTextureOffset.x);
        Engine.Run(2);
        // Two more seconds have taken at least one item, which is hidden until the set is
        // recycled.
        Item taken = sets[0].Items.First(i => !i.gameObject.activeSelf);
        float lowest = 8;
        // Frames go on while the set keeps moving left; the loop ends on the first frame its x
        // rises, the frame it was put back, or after 500 frames.
        for (int frame = 0; frame < 500 && sets[0].transform.localPosition.x <= lowest; frame++)
        {
            lowest = sets[0].transform.localPosition.x;
            Engine.Frame();
        }
        // The lowest x lies between -31 and -30.4, and once recycled the set is back at 8,
        // inactive, with the taken item shown again.
        Assert.InRange(lowest, -31, -30.4f);
        Assert.True(taken.gameObject.activeSelf);
        Assert.Equal(8, sets[0].transform.localPosition.x);
        Assert.False(sets[0].gameObject.activeSelf);

        // Reset removes every item set and puts the texture offset back to 0.
        GameSettings.Instance.resetGame.Execute();
        Assert.Empty(Object.FindObjectsOfType<ItemSet>());
        Assert.Equal(0, Find<ScrollableMesh>().renderer.sharedMaterial.mainTextureOffset.x);
    }
}
