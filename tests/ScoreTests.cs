/*
 * Checks how items and scores work together. Candies flown through add to the run, total and high
 * scores and are saved. Balloons explode, and end the run only when they touch the player. Planes
 * fall away when hit. The score texts come and go with a run, the high score rises only when
 * beaten, and the score service resets each kind of score on its own. Results are read from
 * GameData.Scores and PlayerPrefs after simulated time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

public class ItemContactTests
{
    [Fact]
    public void FlyingThroughCandiesScoresSavesHidesThemAndPlaysTheirSound()
    {
        Load("Candy");
        Tap("Start");
        Engine.Run(4);
        int run = Score(GameData.ScoreId.LASTSCORE_CANDY);
        // After four seconds the run holds 1 to 10 candies, and the total, the high score and the
        // stored key ending in 3 all hold that same number.
        Assert.InRange(run, 1, 10);
        Assert.Equal(run, Score(GameData.ScoreId.TOTALSCORE_CANDY));
        Assert.Equal(run, Score(GameData.ScoreId.HIGHSCORE_CANDY));
        Assert.Equal(run, PlayerPrefs.GetInt("SCORE__VALUE__3"));
        // A taken candy is hidden, and a copy of the candy sound is in the scene.
        Assert.Contains(Object.FindObjectsOfType<ItemSet>().SelectMany(s => s.Items), i => !i.gameObject.activeSelf);
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.name == "Candy sound(Clone)");
    }

    /// <summary>
    /// Half a second into a run, the first item of type T is placed at the player's position plus
    /// (dx, dy), and one frame lets the contact take effect.
    /// </summary>
    private static T ItemOnThePlayer<T>(string scene, float dx, float dy) where T : Item
    {
        Load(scene);
        Tap("Start");
        Engine.Run(0.5f);
        T item = Find<T>();
        item.transform.position = Find<Player>().transform.position + new Vector3(dx, dy, 0);
        Engine.Frame();
        return item;
    }

    [Fact]
    public void ABalloonTouchingThePlayerExplodesAndEndsTheRun()
    {
        // At (-0.3, 0.4) from the player the balloon counts as touching it: it is hidden, the
        // player is OVER and the balloon scores 1.
        Explosive balloon = ItemOnThePlayer<Explosive>("Balloon", -0.3f, 0.4f);
        Assert.False(balloon.gameObject.activeSelf);
        Assert.Equal(Player.State.OVER, Find<Player>().PlayerState);
        Assert.Equal(1, Score(GameData.ScoreId.LASTSCORE_BALLOON));
        Assert.True(Find<ExplosionParticle>().particleSystem.isPlaying);
        // The explosion is on pauseGame's receiver list, which is how it pauses with the game in
        // the next test.
        Assert.Contains(Find<ExplosionParticle>(), GameSettings.Instance.pauseGame.receivers);
    }

    [Fact]
    public void ABalloonHitByAnythingElseExplodesAndScoresWithoutEndingTheRunAndItsExplosionPausesWithTheGame()
    {
        // At 0.9 to the right the balloon still explodes and scores 1, but the player keeps
        // RUNNING.
        Explosive balloon = ItemOnThePlayer<Explosive>("Balloon", 0.9f, 0);
        Assert.False(balloon.gameObject.activeSelf);
        Assert.Equal(Player.State.RUNNING, Find<Player>().PlayerState);
        Assert.Equal(1, Score(GameData.ScoreId.LASTSCORE_BALLOON));
        ParticleSystem explosion = Find<ExplosionParticle>().particleSystem;
        Tap("Pause");
        Assert.True(explosion.isPaused);
        Tap("Resume");
        Assert.True(explosion.isPlaying);
    }

    [Fact]
    public void APlaneHitFallsAwayAlongItsArcWithItsPushSoundAndStopsFloating()
    {
        // global:: picks the game's Plane in the global namespace rather than a Plane imported
        // with UnityEngine.
        global::Plane plane = ItemOnThePlayer<global::Plane>("Plane", 0.2f, 0);
        Vector3 hit = plane.transform.position;
        Quaternion angle = plane.transform.rotation;
        Assert.Equal(1, Score(GameData.ScoreId.LASTSCORE_PLANE));
        Assert.True(plane.audio.isPlaying);
        Engine.Run(2);
        Assert.True(plane.transform.position.y < hit.y - 2);
        Assert.True(plane.transform.position.x > hit.x);
        // The hit plane ends up more than 2 lower and further right, with its rotation unchanged
        // from the moment of the hit.
        Assert.Equal(angle, plane.transform.rotation);
    }
}

public class ScoreTests
{
    [Fact]
    public void ScoresShowOnStartAndHideOnStopAndTheTextsShowEachScore()
    {
        Load("Candy");
        // No score text exists before Start.
        Assert.Null(Find<ScoreText>());
        Tap("Start");
        Engine.Run(4);
        ScoreText[] texts = Object.FindObjectsOfType<ScoreText>();
        // The text reads "Score", tab, the number, tab, "candy"; element [2] shows the high score
        // as "Best".
        Assert.Equal("Score\t" + Score(GameData.ScoreId.LASTSCORE_CANDY) + "\tcandy", texts[0].guiText.text);
        Assert.Equal("Best\t" + Score(GameData.ScoreId.HIGHSCORE_CANDY) + "\tcandy", texts[2].guiText.text);
        // stopGame removes the texts, and resetGame brings them back with the run score at 0.
        GameSettings.Instance.stopGame.Execute();
        Assert.Null(Find<ScoreText>());
        GameSettings.Instance.resetGame.Execute();
        Assert.NotNull(Find<ScoreText>());
        Assert.Equal(0, Score(GameData.ScoreId.LASTSCORE_CANDY));
    }

    [Fact]
    public void TheHighScoreMovesOnlyWhenTheRunBeatsIt()
    {
        Load("Candy");
        Score run = GameData.Scores[GameData.ScoreId.LASTSCORE_CANDY];
        Score high = GameData.Scores[GameData.ScoreId.HIGHSCORE_CANDY];
        high.Value = 3;
        run.Value = 3;
        // While the run score only equals the high score of 3, Increase returns false and 3 stays;
        // once the run is 4 it returns true and the high score reads 4.
        Assert.False(high.Increase(1));
        Assert.Equal(3, high.Value);
        run.Value = 4;
        Assert.True(high.Increase(1));
        Assert.Equal(4, high.Value);
    }

    [Fact]
    public void ScoreServiceResetsEachKindByItsExactType()
    {
        Load("Menu");
        foreach (Score score in GameData.Scores.Values)
        {
            // Every score starts at 5, so each reset below shows which kinds it zeroed: run only,
            // then high only, then total, then all, including the stored key ending in 3.
            score.Value = 5;
        }
        ScoreService.Instance.ResetRunScores();
        Assert.Equal(new[] { 0, 5, 5 }, new[] { Score(GameData.ScoreId.LASTSCORE_PLANE), Score(GameData.ScoreId.TOTALSCORE_PLANE), Score(GameData.ScoreId.HIGHSCORE_PLANE) });
        ScoreService.Instance.ResetHighscores();
        Assert.Equal(new[] { 0, 5, 0 }, new[] { Score(GameData.ScoreId.LASTSCORE_PLANE), Score(GameData.ScoreId.TOTALSCORE_PLANE), Score(GameData.ScoreId.HIGHSCORE_PLANE) });
        ScoreService.Instance.ResetTotalScores();
        Assert.Equal(0, Score(GameData.ScoreId.TOTALSCORE_BALLOON));
        GameData.Scores[GameData.ScoreId.HIGHSCORE_CANDY].Value = 5;
        ScoreService.Instance.ResetAll();
        Assert.All(GameData.Scores.Values, s => Assert.Equal(0, s.Value));
        Assert.Equal(0, PlayerPrefs.GetInt("SCORE__VALUE__3"));
    }
}
