/*
 * Persistent singleton that sets up the game's shared records. On the kept instance, Awake
 * optionally wipes PlayerPrefs, then obtains two boolean properties, nine scores and twelve
 * missions from their services and stores them in static fields read through static getters.
 * Scores come in threes per game (run, total, highscore), with each highscore tied to its game's
 * run score and every mission tied to a run score. The score dictionary therefore has to be filled
 * before the missions are built.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameData : MonoBehaviour
{
    /// <summary>
    /// Header draws these lines by their order value, so the inspector reads "Caution: removes all
    /// keys and values", then "from the preferences !", then "Use it for testing only!".
    /// </summary>
    [Header("Use it for testing only!", order = 3)]
    [Header("Caution: removes all keys and values", order = 1)]
    [Header("from the preferences !", order = 2)]
    public bool deleteAll;

    /// <summary>
    /// Values start at 1 and so run 1 to 9, the same numbers Awake passes as score ids, e.g.
    /// HIGHSCORE_BALLOON is 6.
    /// </summary>
    public enum ScoreId
    {
        LASTSCORE_CANDY = 1,
        TOTALSCORE_CANDY,
        HIGHSCORE_CANDY,
        LASTSCORE_BALLOON,
        TOTALSCORE_BALLOON,
        HIGHSCORE_BALLOON,
        LASTSCORE_PLANE,
        TOTALSCORE_PLANE,
        HIGHSCORE_PLANE
    }
    
    /// <summary>
    /// Fixed to ENG, the only value of Languages.Language.
    /// </summary>
    public static readonly Languages.Language Lang = Languages.Language.ENG;

    private static Dictionary<ScoreId, Score> scores;
    private static List<Mission> missions;
    private static BooleanProperty soundStateProperty;
    private static BooleanProperty infiniteModeProperty;

    private static GameData instance;


    public static GameData Instance
    {
        get
        {
            // Lazy lookup for callers that run before Awake; it stays null while no GameData
            // exists in the loaded scenes.
            if(instance == null)
            {
                instance = FindObjectOfType<GameData>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Keeps the first instance across scene loads. Destroy only takes effect at the end of the
    /// frame, so a duplicate returns at once and leaves the static data as it is.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            DontDestroyOnLoad(transform.gameObject);
        }
        else if (this != instance)
        {
            Destroy(transform.gameObject);
            return;
        }

        // Wipes every stored key before the lookups below, so each property, score and mission is
        // read from empty preferences; the flag is cleared on this component only.
        if (deleteAll)         
        {
            PlayerPrefs.DeleteAll();
            deleteAll = false;
        }

        // Property ids 1 and 2 in the property table, each with the default value "false" as text;
        // the result is cast to BooleanProperty.
        soundStateProperty = (BooleanProperty)GamePropertyService.Instance.GetOrCreate<BooleanProperty>(1, "soundstate", "false");
        infiniteModeProperty = (BooleanProperty)GamePropertyService.Instance.GetOrCreate<BooleanProperty>(2, "infinitemode", "false");

        // The collections are static and built by the kept instance. The accessors below return null
        // until the first Awake has run.
        scores = new Dictionary<ScoreId, Score>();

        // Ids 1 to 9 are unique in the score table; a repeated ScoreId key here would make
        // Dictionary.Add throw.
        scores.Add(ScoreId.LASTSCORE_CANDY, ScoreService.Instance.GetOrCreate<RunScore>(1, "candy"));
        scores.Add(ScoreId.TOTALSCORE_CANDY, ScoreService.Instance.GetOrCreate<TotalScore>(2, "candy total"));
        // Each highscore also gets the ScoreId of the same game's run score.
        scores.Add(ScoreId.HIGHSCORE_CANDY, ScoreService.Instance.GetOrCreate<Highscore>(3, "candy highscore", ScoreId.LASTSCORE_CANDY));

        scores.Add(ScoreId.LASTSCORE_BALLOON, ScoreService.Instance.GetOrCreate<RunScore>(4, "balloon"));
        scores.Add(ScoreId.TOTALSCORE_BALLOON, ScoreService.Instance.GetOrCreate<TotalScore>(5, "balloon total"));
        scores.Add(ScoreId.HIGHSCORE_BALLOON, ScoreService.Instance.GetOrCreate<Highscore>(6, "balloon highscore", ScoreId.LASTSCORE_BALLOON));

        scores.Add(ScoreId.LASTSCORE_PLANE, ScoreService.Instance.GetOrCreate<RunScore>(7, "paper plane"));
        scores.Add(ScoreId.TOTALSCORE_PLANE, ScoreService.Instance.GetOrCreate<TotalScore>(8, "paper plane total"));
        scores.Add(ScoreId.HIGHSCORE_PLANE, ScoreService.Instance.GetOrCreate<Highscore>(9, "paper plane highscore", ScoreId.LASTSCORE_PLANE));

        // Mission ids run 1 to 12, with a third argument equal to the id and a second fixed at 1.
        // The games cycle candy, plane, balloon, and each goal number matches the one in its text,
        // e.g. mission 4 wants 100 candies.
        missions = new List<Mission>();
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(1, 1, 1, "Collect 25 candies", 25, scores[ScoreId.LASTSCORE_CANDY]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(2, 1, 2, "Push 10 paper planes", 10, scores[ScoreId.LASTSCORE_PLANE]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(3, 1, 3, "Blow up 15 balloons", 15, scores[ScoreId.LASTSCORE_BALLOON]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(4, 1, 4, "Collect 100 candies", 100, scores[ScoreId.LASTSCORE_CANDY]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(5, 1, 5, "Push 30 paper planes", 30, scores[ScoreId.LASTSCORE_PLANE]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(6, 1, 6, "Blow up 70 balloons", 70, scores[ScoreId.LASTSCORE_BALLOON]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(7, 1, 7, "Collect 200 candies", 200, scores[ScoreId.LASTSCORE_CANDY]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(8, 1, 8, "Push 60 paper planes", 60, scores[ScoreId.LASTSCORE_PLANE]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(9, 1, 9, "Blow up 120 balloons", 120, scores[ScoreId.LASTSCORE_BALLOON]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(10, 1, 10, "Collect 350 candies", 350, scores[ScoreId.LASTSCORE_CANDY]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(11, 1, 11, "Push 100 paper planes", 100, scores[ScoreId.LASTSCORE_PLANE]));
        missions.Add(MissionService.Instance.GetOrCreate<MissionScore>(12, 1, 12, "Blow up 150 balloons", 150, scores[ScoreId.LASTSCORE_BALLOON]));
    }

    public static Dictionary<ScoreId,Score> Scores
    {
        get
        {
            return scores;
        }
    }

    public static List<Mission> Missions
    {
        get
        {
            return missions;
        }
    }

    public static BooleanProperty SoundStateProperty
    {
        get
        {
            return soundStateProperty;
        }
    }

    public static BooleanProperty InfiniteModeProperty
    {
        get
        {
            return infiniteModeProperty;
        }
    }
}
