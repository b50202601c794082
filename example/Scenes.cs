/*
 * Builds every scene of the game as plain object trees, one static builder per scene, which
 * RegisterAll hands to Engine.RegisterScene so that Engine.LoadLevel can call it by name. Menu and
 * Missions lay out GUI buttons whose command lists hold components added on those same buttons.
 * The three game scenes share one builder, Game, and differ only in the item maker passed in, the
 * item spacing and their three score ids. Game creates the commands once on one object, hands them
 * to buttons and run settings, and finally lists every GameCommandReceiver in
 * GameSettings.gameComponents. All positions are world units: the camera shows 12.8 by 7.2 around
 * the origin.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scenes, as the host's data: objects, their components and their inspector values.
/// Art is a blank placeholder: a named texture of a size, nothing drawn.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before the first Engine.LoadLevel, because LoadLevel looks the builder up with the
    /// dictionary indexer, so an unregistered name throws. Registering a name twice keeps only the
    /// last builder.
    /// </summary>
    public static void RegisterAll()
    {
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("Candy", Candy);
        Engine.RegisterScene("Balloon", Balloon);
        Engine.RegisterScene("Plane", Plane);
        Engine.RegisterScene("Missions", Missions);
    }

    public static void Menu()
    {
        // Menu gets two playlist clips, a game scene gets one; each clip is 60 seconds long, which
        // at the engine's 0.02 s step is 3000 frames.
        Basics("menu theme", "menu bells");
        GameObject gui = Make("GUI");
        gui.AddComponent<GameGUI>();
        // The four scene buttons form a diamond, with three across at y 1 and Missions centred
        // below; each one holds a single OpenSceneCommand naming its scene.
        Button(gui, "Candy", -3, 1).commands.Add(Open(gui, "Candy"));
        Button(gui, "Balloon", 0, 1).commands.Add(Open(gui, "Balloon"));
        Button(gui, "Plane", 3, 1).commands.Add(Open(gui, "Plane"));
        Button(gui, "Missions", 0, -1).commands.Add(Open(gui, "Missions"));
        // Both sound buttons start active at the same spot (5, -3), so they overlap until one of
        // their hide commands runs.
        GameGUIButton soundOff = Button(gui, "Sound off", 5, -3);
        GameGUIButton soundOn = Button(gui, "Sound on", 5, -3);
        ExecuteOthersCommand turnOff = soundOff.gameObject.AddComponent<ExecuteOthersCommand>();
        // The list starts with turnOff itself, then adds three new components on the soundOff
        // object: a SoundOffCommand, an enable command aimed at soundOn and a disable command
        // aimed at soundOff. The button holds only turnOff.
        turnOff.commands = new List<Command> { turnOff, soundOff.gameObject.AddComponent<SoundOffCommand>(), Show(soundOff, soundOn, true), Show(soundOff, soundOff, false) };
        soundOff.commands.Add(turnOff);
        ExecuteOthersCommand turnOn = soundOn.gameObject.AddComponent<ExecuteOthersCommand>();
        turnOn.commands = new List<Command> { turnOn, soundOn.gameObject.AddComponent<SoundOnCommand>(), Show(soundOn, soundOff, true), Show(soundOn, soundOn, false) };
        soundOn.commands.Add(turnOn);
        // GamePropertySettings gets both sound buttons, the off button as soundChecked and the on
        // button as soundUnchecked.
        GamePropertySettings properties = Make("Properties").AddComponent<GamePropertySettings>();
        properties.soundChecked = soundOff;
        properties.soundUnchecked = soundOn;
        GameObject analytics = Make("Analytics");
        // The tracker and the analytics component sit on the same object, and the tracker's field
        // points at that component.
        analytics.AddComponent<AnalyticsTracker>().googleAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();
    }

    public static void Candy()
    {
        // Engine.Prefab parents this object under the inactive Prefabs holder, so it gets no Awake
        // or Update and acts only as a template. Every candy shares this one AudioSource
        // reference. Its 0.2 s clip keeps isPlaying true for 10 frames after Play.
        AudioSource sound = Engine.Prefab(Make("Candy sound")).AddComponent<AudioSource>();
        sound.clip = new AudioClip("candy", 0.2f);
        // With spacing 1, the rows run y -3, -2, … 3, which is 7 rows with 2 candies each: 14 per
        // set and 56 over the four sets.
        Game("candy", GameData.ScoreId.LASTSCORE_CANDY, GameData.ScoreId.TOTALSCORE_CANDY, GameData.ScoreId.HIGHSCORE_CANDY,
            (set, x, y) => Item<Reward>(set, "Candy", x, y, 0.4f, 0.4f).soundPrefab = sound, 1);
    }

    public static void Balloon()
    {
        // The same inactive-template pattern as the candy sound: each balloon's explosionPrefab
        // points at this single object.
        ExplosionParticle explosion = Engine.Prefab(Make("Explosion")).AddComponent<ExplosionParticle>();
        Game("balloon", GameData.ScoreId.LASTSCORE_BALLOON, GameData.ScoreId.TOTALSCORE_BALLOON, GameData.ScoreId.HIGHSCORE_BALLOON,
            (set, x, y) => Item<Explosive>(set, "Balloon", x, y, 0.5f, 0.5f).explosionPrefab = explosion, 1);
    }

    public static void Plane()
    {
        // The two tilt objects are roots carrying only a rotation of +20 and -20 degrees on z;
        // each plane's Rotating swings between them.
        Transform tiltUp = Make("Tilt up").transform;
        tiltUp.localEulerAngles = new Vector3(0, 0, 20);
        Transform tiltDown = Make("Tilt down").transform;
        tiltDown.localEulerAngles = new Vector3(0, 0, -20);
        // Spacing 1.5 gives rows at y -3, -1.5, 0, 1.5 and 3: 5 rows, 10 planes per set and 40 in
        // all.
        Game("paper plane", GameData.ScoreId.LASTSCORE_PLANE, GameData.ScoreId.TOTALSCORE_PLANE, GameData.ScoreId.HIGHSCORE_PLANE,
            (set, x, y) =>
            {
                // global:: is needed because inside Scenes the plain name Plane refers to this
                // builder method.
                global::Plane plane = Item<global::Plane>(set, "Paper plane", x, y, 1, 0.6f);
                plane.transform.localEulerAngles = new Vector3(0, 0, 15);
                plane.fallingDirection = new Vector3(3, -8, 0);
                plane.gameObject.AddComponent<AudioSource>();
                plane.push = new AudioClip("push", 0.3f);
                // Floating and Rotating are read, never added, so the Plane component must bring
                // them; if it doesn't, GetComponent returns null and the next line throws.
                Floating floating = plane.GetComponent<Floating>();
                floating.range = new Vector2(0.2f, 0.2f);
                floating.speed = 0.5f;
                Rotating rotating = plane.GetComponent<Rotating>();
                rotating.from = tiltUp;
                rotating.to = tiltDown;
                rotating.speed = 20;
            }, 1.5f);
    }

    public static void Missions()
    {
        Basics("menu theme");
        GameObject gui = Make("GUI");
        gui.AddComponent<GameGUI>();
        MissionsSceneSettings settings = Make("Missions").AddComponent<MissionsSceneSettings>();
        // The mission template sits at (0, 2) under the inactive Prefabs holder; its description,
        // goal and background are children, created afterwards with the template as their parent.
        MissionObject mission = Engine.Prefab(Make("Mission", null, 0, 2)).AddComponent<MissionObject>();
        mission.description = Make("Description", mission.transform).AddComponent<GUIText>();
        mission.goal = Make("Goal", mission.transform).AddComponent<GUIText>();
        mission.background = Make("Background", mission.transform).AddComponent<GUITexture>();
        // The background texture is 800 by 100 and is then stretched to 1.2 times its height.
        mission.background.texture = new Texture2D(800, 100) { name = "mission background" };
        mission.background.transform.localScale = new Vector3(1, 1.2f, 1);
        mission.activeColor = Color.white;
        mission.inactiveColor = new Color(0.5f, 0.5f, 0.5f);
        settings.missionPrefab = mission;
        settings.previousButton = Button(gui, "Previous", -5, -3);
        // Previous and Next each hold one command, added on their own object; Back reopens Menu.
        settings.previousButton.commands.Add(settings.previousButton.gameObject.AddComponent<MissionScenePrev>());
        settings.nextButton = Button(gui, "Next", 5, -3);
        settings.nextButton.commands.Add(settings.nextButton.gameObject.AddComponent<MissionSceneNext>());
        Button(gui, "Back", 0, -3).commands.Add(Open(gui, "Menu"));
    }

    /// <summary>
    /// Called once for each item slot with the set to parent it under and the slot's world x and y.
    /// </summary>
    private delegate void ItemMaker(GameObject set, float x, float y);

    /// <summary>A game scene: its own item kind in four sets of two columns, and its own scores.</summary>
    private static void Game(string title, GameData.ScoreId run, GameData.ScoreId total, GameData.ScoreId high, ItemMaker makeItem, float itemSpacing)
    {
        // Every game scene plays a single track, the game theme.
        Basics("game theme");

        // All nine game commands live on this one object; GameSettings, the buttons and the run
        // settings reference these same instances rather than copies.
        GameObject commands = Make("Game commands");
        GameSettings settings = Make("Game settings").AddComponent<GameSettings>();
        settings.startGame = commands.AddComponent<StartGameCommand>();
        settings.pauseGame = commands.AddComponent<PauseGameCommand>();
        settings.pauseNewGame = commands.AddComponent<PauseNewGameCommand>();
        settings.resumeGame = commands.AddComponent<ResumeGameCommand>();
        settings.resumeNewGame = commands.AddComponent<ResumeNewGameCommand>();
        settings.stopGame = commands.AddComponent<StopGameCommand>();
        settings.resetGame = commands.AddComponent<ResetGameCommand>();
        settings.gameOver = commands.AddComponent<GameOverCommand>();
        settings.winGame = commands.AddComponent<WinGameCommand>();
        settings.gameComponents = new List<GameCommandReceiver>();

        // The player's own collider keeps the default 1 by 1 box, and its audio source carries a
        // 0.3 s climb clip at volume 0.8.
        GameObject playerObject = Make("Player", null, -4, 0);
        playerObject.tag = "Player";
        playerObject.AddComponent<Collider2D>();
        playerObject.AddComponent<AudioSource>().clip = new AudioClip("climb", 0.3f);
        playerObject.GetComponent<AudioSource>().volume = 0.8f;
        playerObject.AddComponent<Audible>();
        Player player = playerObject.AddComponent<Player>();
        // The x range of ±10 reaches past the view's ±6.4, while the y range of ±3 stays inside
        // the view's ±3.6.
        player.boundaries = new PlayerBoundary { min = new Vector2(-10, -3), max = new Vector2(10, 3) };
        player.rotation = new PlayerRotation();
        player.maxRisingSpeed = 4;
        player.maxFallingSpeed = 3;
        // The model sits at the player's own position, (-4, 0), and is the object that shows the
        // pig sprite.
        GameObject model = Make("Model", playerObject.transform, -4, 0);
        model.AddComponent<SpriteRenderer>().sprite = Art("pig", 100, 100);
        model.AddComponent<PlayerComponent>().player = player;
        // The pin is 0.6 to the right of the model, with a 0.2 by 0.2 trigger box. Because it is a
        // trigger, the engine reports its overlaps as trigger messages rather than collisions.
        GameObject pin = Make("Pin", model.transform, -3.4f, 0);
        pin.AddComponent<Collider2D>().isTrigger = true;
        pin.GetComponent<Collider2D>().size = new Vector2(0.2f, 0.2f);
        Make("Input").AddComponent<InputSettings>().player = player;

        GameObject gui = Make("GUI");
        GameGUI gameGUI = gui.AddComponent<GameGUI>();
        // Only the runtime message is built with keepLastMessage off; the important message and
        // the notification keep theirs.
        gameGUI.runtimeMessage = Message(gui, "Runtime message", false);
        gameGUI.importantMessage = Message(gui, "Important message", true);
        gameGUI.notificationMessage = Message(gui, "Notification", true);
        // Only Start and Infinite on begin active. Resume and Restart share Start's spot at (0,
        // 0), and the two infinite buttons share (5, -3), so only one of each group should be
        // visible at a time.
        GameGUIButton start = Button(gui, "Start", 0, 0);
        GameGUIButton pause = Button(gui, "Pause", 5.5f, 3, false);
        GameGUIButton resume = Button(gui, "Resume", 0, 0, false);
        GameGUIButton restart = Button(gui, "Restart", 0, 0, false);
        GameGUIButton menu = Button(gui, "Menu", 0, -1.5f, false);
        GameGUIButton infiniteOn = Button(gui, "Infinite on", 5, -3);
        GameGUIButton infiniteOff = Button(gui, "Infinite off", 5, -3, false);
        // Each list puts the game command first, followed by hide and show commands that the Show
        // helper adds as new components on the pressed button.
        start.commands.AddRange(new Command[] { settings.startGame, Show(start, start, false), Show(start, pause, true) });
        pause.commands.AddRange(new Command[] { settings.pauseGame, Show(pause, pause, false), Show(pause, resume, true), Show(pause, menu, true) });
        resume.commands.AddRange(new Command[] { settings.resumeGame, Show(resume, resume, false), Show(resume, menu, false), Show(resume, pause, true) });
        // Restart puts resetGame ahead of startGame, then hides itself and Menu and shows Pause.
        restart.commands.AddRange(new Command[] { settings.resetGame, settings.startGame, Show(restart, restart, false), Show(restart, menu, false), Show(restart, pause, true) });
        menu.commands.Add(Open(menu.gameObject, "Menu"));
        // Infinite on sets propertyValue to true; the command on Infinite off is left at its
        // default value.
        SetInfiniteModeCommand setInfinite = infiniteOn.gameObject.AddComponent<SetInfiniteModeCommand>();
        setInfinite.propertyValue = true;
        infiniteOn.commands.AddRange(new Command[] { setInfinite, Show(infiniteOn, infiniteOn, false), Show(infiniteOn, infiniteOff, true) });
        infiniteOff.commands.AddRange(new Command[] { infiniteOff.gameObject.AddComponent<SetInfiniteModeCommand>(), Show(infiniteOff, infiniteOff, false), Show(infiniteOff, infiniteOn, true) });

        GameObject runObject = Make("Run");
        RunSettings runSettings = runObject.AddComponent<RunSettings>();
        AddMessageCommand gameOverMessage = runObject.AddComponent<AddMessageCommand>();
        gameOverMessage.messageField = gameGUI.importantMessage;
        // The text is looked up with GameData.Lang while the scene is being built, so it reflects
        // the language as it was when this scene was loaded.
        gameOverMessage.message = Languages.GameOver[GameData.Lang];
        ClearMessageFieldCommand clearRuntime = runObject.AddComponent<ClearMessageFieldCommand>();
        clearRuntime.messageField = gameGUI.runtimeMessage;
        // When the game stops, the runtime message is cleared and Pause is hidden by a command
        // held on the run object; commandsAfterGameStopped then issues stopGame.
        runSettings.commandsOnGameStopping = new List<Command> { clearRuntime, Show(runObject, pause, false) };
        runSettings.commandsOnGameOver = new List<Command> { gameOverMessage };
        runSettings.commandsOnGameWon = new List<Command>();
        runSettings.commandsAfterGameStopped = new List<Command> { settings.stopGame };
        runSettings.commandsOnGameOverAfterGameStopped = new List<Command> { Show(runObject, restart, true), Show(runObject, menu, true) };
        // Game won and game over share one list instance, so any command added to either list
        // shows up in both.
        runSettings.commandsOnGameWonAfterGameStopped = runSettings.commandsOnGameOverAfterGameStopped;
        runObject.AddComponent<MissionSettings>().afterGoalAchieved = settings.winGame;
        runObject.AddComponent<ScoreSettings>();

        GameObject background = Make("Background", null, 0, 0);
        // 12.8 by 7.2 fills the camera: orthographicSize 3.6 gives a view 7.2 tall, and 1280 by
        // 720 is 16:9, so 7.2 × 16 / 9 = 12.8 wide.
        background.transform.localScale = new Vector3(12.8f, 7.2f, 1);
        ScrollableMesh mesh = background.AddComponent<ScrollableMesh>();
        mesh.speedCoefficient = 0.5f;
        // Nothing here adds a MeshRenderer; the line depends on ScrollableMesh bringing one, or
        // GetComponent returns null and the assignment throws.
        background.GetComponent<MeshRenderer>().sharedMaterial = new Material { name = "sky" };

        GameObject sets = Make("Item sets");
        ScrollableItemSets scrollable = sets.AddComponent<ScrollableItemSets>();
        List<GameCommandReceiver> items = new List<GameCommandReceiver>();
        // Sets 1 to 4 all start at x 8. Their two columns at x 8 and 12 begin beyond the view's
        // right edge at 6.4.
        for (int s = 0; s < 4; s++)
        {
            GameObject set = Make("Item set " + (s + 1), sets.transform, 8, 0);
            set.AddComponent<ItemSet>();
            for (float y = -3; y <= 3; y += itemSpacing)
            {
                // The row offsets stagger the four sets: s % 2 moves the left column and s / 2
                // (integer division) moves the right one. Set 0 is shifted by (0, 0), set 1 by
                // (0.25, 0), set 2 by (0, 0.25) and set 3 by (0.25, 0.25).
                makeItem(set, 8, y + 0.25f * (s % 2));
                makeItem(set, 12, y + 0.25f * (s / 2));
            }
            // Items are gathered only after a set is filled, so every item made above is included.
            items.AddRange(set.GetComponentsInChildren<Item>());
        }
        // Every item gets the scene's three score ids here, so the item makers don't need to know
        // them.
        foreach (Item item in items)
        {
            item.scoreId = run;
            item.totalScoreId = total;
            item.highscoreId = high;
        }

        GameObject scores = Make("Scores");
        scores.AddComponent<Scores>();
        // Each score line ends with the scene's title, for example prefix "Best" and suffix
        // "candy"; the lines sit at y 3.2, 2.8 and 2.4.
        ScoreLine(scores, "Run", "Score", title, run, 3.2f);
        ScoreLine(scores, "Total", "Total", title, total, 2.8f);
        ScoreLine(scores, "High", "Best", title, high, 2.4f);
        // The icon at x -6 sits just left of the Run line, which is at x -5 and the same height.
        GameObject icon = Make("Score icon", scores.transform, -6, 3.2f);
        icon.AddComponent<SpriteRenderer>().sprite = Art(title + " icon", 32, 32);
        icon.AddComponent<GameGuiIcon>().thisSpriteRenderer = icon.GetComponent<SpriteRenderer>();
        GameObject label = Make("Title", gui.transform, 0, 3);
        label.AddComponent<GameGUIText>();
        label.GetComponent<GUIText>().text = title;
        label.GetComponent<GUIText>().fontSize = 40;

        GameObject overlay = Make("Overlay");
        overlay.AddComponent<Overlay>();
        // The overlay's SpriteRenderer is read without being added here, so it has to come with
        // the Overlay component.
        overlay.GetComponent<SpriteRenderer>().sprite = Art("overlay", 1280, 720);
        Fireworks fireworks = Make("Fireworks").AddComponent<Fireworks>();

        // These seven receivers, followed by every item, make up the full list that GameSettings
        // holds as gameComponents.
        settings.gameComponents.AddRange(new GameCommandReceiver[] { player, runSettings, scrollable, mesh, scores.GetComponent<Scores>(), overlay.GetComponent<Overlay>(), fireworks });
        settings.gameComponents.AddRange(items);
    }

    /// <summary>What every scene has: the saved data, the screen, the music and the main camera.</summary>
    private static void Basics(params string[] playlist)
    {
        // Every scene builds its own GameData, screen settings, sound settings and camera; nothing
        // here is kept across loads.
        Make("Game data").AddComponent<GameData>();
        ScreenSettings screen = Make("Screen settings").AddComponent<ScreenSettings>();
        // The optimal size of 1280 by 720 matches the screen size that Program boots with.
        screen.optimalWidth = 1280;
        screen.optimalHeight = 720;
        SoundSettings sound = Make("Sound settings").AddComponent<SoundSettings>();
        sound.playlist = new List<AudioClip>();
        foreach (string clip in playlist)
        {
            // Each name becomes a 60-second clip with nothing in it.
            sound.playlist.Add(new AudioClip(clip, 60));
        }
        GameObject camera = Make("Main Camera", null, 0, 0);
        // The camera sits at z -10, in front of the z 0 plane where Make places everything.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 3.6f;
    }

    private static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject gameObject = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates whatever the
        // parent is; for example, the pin at -3.4 ends up 0.6 from the model at -4.
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// The sprite wraps a blank texture of the given size that carries only a name.
    /// </summary>
    private static Sprite Art(string name, int width, int height)
    {
        return new Sprite(new Texture2D(width, height) { name = name });
    }

    /// <summary>
    /// A single skin instance is shared by every button in every scene.
    /// </summary>
    private static readonly GUISkin skin = new GUISkin();

    private static GameGUIButton Button(GameObject gui, string name, float x, float y, bool active = true)
    {
        GameObject gameObject = Make(name, gui.transform, x, y);
        GameGUIButton button = gameObject.AddComponent<GameGUIButton>();
        // The SpriteRenderer is read without being added, so GameGUIButton has to bring it; every
        // button's art is 160 by 64.
        gameObject.GetComponent<SpriteRenderer>().sprite = Art(name, 160, 64);
        button.skin = skin;
        button.commands = new List<Command>();
        // Inactive buttons get no Awake, Update or OnGUI from the engine until something activates
        // them, and from the start any of them can be the target of a Show command.
        gameObject.SetActive(active);
        return button;
    }

    /// <summary>
    /// Each call adds a new Enable or Disable command component on the holder, so a button collects
    /// one component for each Show in its list.
    /// </summary>
    private static Command Show(GameObject holder, GameGUIButton target, bool show)
    {
        if (show)
        {
            EnableGameObjectCommand enable = holder.AddComponent<EnableGameObjectCommand>();
            enable.otherGameObject = target.transform;
            return enable;
        }
        DisableGameObjectCommand disable = holder.AddComponent<DisableGameObjectCommand>();
        disable.otherGameObject = target.transform;
        return disable;
    }

    private static Command Show(GameGUIButton holder, GameGUIButton target, bool show)
    {
        return Show(holder.gameObject, target, show);
    }

    /// <summary>
    /// The OpenSceneCommand is added to the holder's object and stores only the name of the scene
    /// to open.
    /// </summary>
    private static Command Open(GameObject holder, string scene)
    {
        OpenSceneCommand open = holder.AddComponent<OpenSceneCommand>();
        open.scene = scene;
        return open;
    }

    private static MessageField Message(GameObject gui, string name, bool keepLastMessage)
    {
        MessageField field = Make(name, gui.transform).AddComponent<MessageField>();
        field.keepLastMessage = keepLastMessage;
        // The font size is set on a GUIText that MessageField is expected to bring; it is not
        // added here.
        field.GetComponent<GUIText>().fontSize = 28;
        return field;
    }

    /// <summary>
    /// Adds the GUIText before the ScoreText, with font size 24, at x -5 and the given height.
    /// </summary>
    private static void ScoreLine(GameObject scores, string name, string prefix, string suffix, GameData.ScoreId scoreId, float y)
    {
        GameObject line = Make(name, scores.transform, -5, y);
        line.AddComponent<GUIText>().fontSize = 24;
        ScoreText text = line.AddComponent<ScoreText>();
        text.prefix = prefix;
        text.suffix = suffix;
        text.scoreId = scoreId;
    }

    private static T Item<T>(GameObject set, string name, float x, float y, float width, float height) where T : Item
    {
        GameObject gameObject = Make(name, set.transform, x, y);
        gameObject.AddComponent<Collider2D>().size = new Vector2(width, height);
        // Each item's box size is given in the object's scale, so candy is 0.4 by 0.4, a balloon
        // 0.5 by 0.5 and a plane 1 by 0.6.
        return gameObject.AddComponent<T>();
    }
}
