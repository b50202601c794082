/*
 * Covers sound, screen layout, message fields, commands, effects, analytics and rounding. Sound
 * covers the menu playlist, the saved mute state and volume scaling. Layout covers buttons and
 * fonts scaled to a 1024 by 768 screen and the pause overlay. The message checks cover queued
 * fields and how they are cleared. The rest covers sound buttons that swap themselves, plane
 * effects that stop while paused, the menu's analytics line on standard output, and
 * MathFunctions.Round. Each test builds a scene through TestSupport and reads the components found
 * in it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestSupport;

public class SoundTests
{
    [Fact]
    public void ThePlaylistPlaysInTurnAndTheSavedMuteIsShownOnTheNextMenu()
    {
        Load("Menu");
        AudioSource music = Find<SoundSettings>().audio;
        Assert.Equal("menu theme", music.clip.name);
        // The menu starts with "menu theme" at 0.8; sixty seconds later "menu bells" plays, and
        // sixty more wrap back to "menu theme".
        Assert.Equal(0.8f, music.volume);
        Engine.Run(60);
        Assert.Equal("menu bells", music.clip.name);
        Engine.Run(60);
        Assert.Equal("menu theme", music.clip.name);

        // A stored sound state of true shows up on the next menu as a "Sound on" button with the
        // audio listener paused, so true stands for muted.
        GamePropertyService.Instance.SoundState = true;
        Engine.LoadLevel("Menu");
        Engine.Frame();
        Assert.Equal(new[] { "Candy", "Balloon", "Plane", "Missions", "Sound on" }, Buttons());
        Assert.True(AudioListener.pause);
        Tap("Sound on");
        Assert.False(AudioListener.pause);
        // The stored value is the string "false", read with GetString rather than GetInt.
        Assert.Equal("false", PlayerPrefs.GetString("GAMEPROPERTY__VALUE__1"));
    }

    [Fact]
    public void AudibleScalesItsSourceByTheSoundVolume()
    {
        Boot();
        Engine.LoadLevel("Candy");
        // The volume is set before the first frame, and the player's source then reads 0.4.
        SoundSettings.Instance.soundVolume = 0.5f;
        Engine.Frame();
        Assert.Equal(0.4f, Find<Player>().audio.volume);
    }
}

public class ButtonAndLayoutTests
{
    [Fact]
    public void ButtonsScaleWithTheScreenRunTheirCommandsAndTheOverlayCoversAnyPause()
    {
        // A null file and a 1024 by 768 screen, instead of the default size.
        Boot(null, 1024, 768);
        Engine.LoadLevel("Candy");
        GameGUIButton pause = Array.Find(Find<GameGUI>().GetComponentsInChildren<GameGUIButton>(true), b => b.name == "Pause");
        // The pause button's text is pointed at the Title text, and later its skin's textField
        // carries the same font size of 32.
        pause.text = GameObjectNamed<GameGUIText>("Title");
        Engine.Frame();
        // At this screen size the scale is 0.8, with the title font at 32 and the first button 128
        // wide.
        Assert.Equal(0.8f, ScreenSettings.Instance.DefaultScale, 3);
        Assert.Equal(32, GameObjectNamed<GUIText>("Title").fontSize);
        Assert.Equal(128, Engine.buttons[0].rect.width, 3);
        SpriteRenderer overlay = Find<Overlay>().GetComponent<SpriteRenderer>();
        // The overlay covers the scene before the run has started.
        Assert.True(overlay.enabled);

        // A tap at the centre, half of 1024 by 768, starts the run: the overlay goes off and the
        // screen shows Pause and Infinite on.
        Engine.Tap(new Vector2(512, 384));
        Engine.Run(0.04f);
        Assert.False(overlay.enabled);
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);
        Assert.Equal(new[] { "Pause", "Infinite on" }, Buttons());
        Assert.Equal(32, pause.skin.textField.fontSize);
        // A second tap at the centre leaves the run going.
        Engine.Tap(new Vector2(512, 384));
        Engine.Frame();
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);
        // Texts and icons drawn during the run are scaled too: the Run text is 19 and the score
        // icon 25.6 wide.
        Assert.Equal(19, GameObjectNamed<GUIText>("Run").fontSize);
        Assert.Equal(25.6f, GameObjectNamed<GUITexture>("Score icon").pixelInset.width, 3);
        Tap("Pause");
        Assert.True(overlay.enabled);
    }

    private static T GameObjectNamed<T>(string name) where T : Component
    {
        // Gives the first component of type T on an object with that name, or null if there is
        // none.
        return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), c => c.name == name);
    }
}

public class MessageFieldTests
{
    private static GameGUI LoadedGui()
    {
        Load("Candy");
        return Find<GameGUI>();
    }

    [Fact]
    public void MessagesShowOneAtATimeAndOnlyAKeptFieldKeepsTheLast()
    {
        GameGUI gui = LoadedGui();
        gui.runtimeMessage.Add("one");
        gui.runtimeMessage.UpdateObserver("two");
        // "one" and "two" queue on the runtime field, while the command puts "Game over!" on the
        // important field.
        Find<AddMessageCommand>().Execute();
        Engine.Frame();
        Assert.Equal("one", gui.runtimeMessage.guiText.text);
        Assert.Equal("Game over!", gui.importantMessage.guiText.text);
        // Each message stays three seconds: "one" is still there at 2.9 and "two" at 3.1; three
        // seconds later the runtime field is empty, but the important field still shows "Game
        // over!".
        Engine.Run(2.9f);
        Assert.Equal("one", gui.runtimeMessage.guiText.text);
        Engine.Run(0.2f);
        Assert.Equal("two", gui.runtimeMessage.guiText.text);
        Engine.Run(3);
        Assert.Equal(string.Empty, gui.runtimeMessage.guiText.text);
        Assert.Equal("Game over!", gui.importantMessage.guiText.text);
    }

    [Fact]
    public void ClearEmptiesTheQueueAtOnceAndClearOneSkipsToTheNextMessage()
    {
        GameGUI gui = LoadedGui();
        gui.importantMessage.Add("one");
        gui.importantMessage.Add("two");
        gui.importantMessage.Add("three");
        Engine.Frame();
        // ClearOne drops the shown "one", so "two" follows on the next frame.
        gui.importantMessage.ClearOne();
        Engine.Frame();
        Assert.Equal("two", gui.importantMessage.guiText.text);
        Find<ClearMessageFieldCommand>().messageField = gui.importantMessage;
        // The clear command empties the whole queue: four seconds later "three" has still not
        // appeared.
        Find<ClearMessageFieldCommand>().Execute();
        Engine.Frame();
        Assert.Equal(string.Empty, gui.importantMessage.guiText.text);
        Engine.Run(4);
        Assert.Equal(string.Empty, gui.importantMessage.guiText.text);
    }

    [Fact]
    public void AClearAfterIdleSecondsStillBlanksTheFieldOnTheNextFrame()
    {
        GameGUI gui = LoadedGui();
        // Six idle seconds pass before the message is added, and clearing it a second later still
        // blanks the field on the next frame.
        Engine.Run(6);
        gui.runtimeMessage.Add("Hello");
        Engine.Run(1);
        gui.runtimeMessage.Clear();
        Engine.Frame();
        Assert.Equal(string.Empty, gui.runtimeMessage.guiText.text);
    }
}

public class CommandTests
{
    [Fact]
    public void SoundButtonsRunTheirOtherCommandsToSwapThemselvesAndOpenSceneLoadsTheMissions()
    {
        Load("Menu");
        // Sound off mutes the game, swaps itself for Sound on and stores true.
        Tap("Sound off");
        Assert.Equal(SoundSettings.State.MUTE, SoundSettings.Instance.SoundState);
        Assert.Equal(new[] { "Candy", "Balloon", "Plane", "Missions", "Sound on" }, Buttons());
        Assert.True(GamePropertyService.Instance.SoundState);
        // Missions loads the Missions scene, which holds a MissionsSceneSettings.
        Tap("Missions");
        Assert.Equal("Missions", Engine.loadedLevel);
        Assert.NotNull(Find<MissionsSceneSettings>());
    }
}

public class EffectTests
{
    [Fact]
    public void FloatingAndRotatingPlanesAnimateAndHoldStillWhilePaused()
    {
        Load("Plane");
        Tap("Start");
        global::Plane plane = Find<global::Plane>();
        Vector3 position = plane.transform.localPosition;
        Quaternion rotation = plane.transform.rotation;
        // Unpaused, half a second moves and turns the plane; paused, the same time leaves both
        // exactly as they were.
        Engine.Run(0.5f);
        Assert.NotEqual(position, plane.transform.localPosition);
        Assert.NotEqual(rotation, plane.transform.rotation);
        Tap("Pause");
        position = plane.transform.localPosition;
        rotation = plane.transform.rotation;
        Engine.Run(0.5f);
        Assert.Equal(position, plane.transform.localPosition);
        Assert.Equal(rotation, plane.transform.rotation);
    }
}

public class AnalyticsTests
{
    [Fact]
    public void TheMenuReportsItsScreenToTheLog()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Output is captured because the menu's analytics line is logged with Debug.Log, which
        // writes to the console here.
        Console.SetOut(log);
        try
        {
            Load("Menu");
        }
        finally
        {
            // Standard output is restored even if Load throws, so a failure does not leave later
            // output captured.
            Console.SetOut(console);
        }
        Assert.Contains("Analytics screen hit: Pig Start", log.ToString());
    }
}

public class MathFunctionsTests
{
    [Fact]
    public void RoundKeepsTheGivenNumberOfDecimalPlaces()
    {
        Assert.Equal(3.14f, MathFunctions.Round(3.14159f, 2));
        // A negative place count rounds to the left of the point: 1234 with -2 gives 1200.
        Assert.Equal(1200f, MathFunctions.Round(1234, -2));
    }
}
