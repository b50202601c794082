/*
 * Checks the PlayerPrefs-backed stores for properties, scores and missions against one contract.
 * Get and Update fail for an absent id. Add refuses a second record with an existing id and does
 * not overwrite it, Update replaces stored fields, and Delete succeeds once and then fails. Before
 * each Delete a test removes one of the record's keys by hand, and Delete must still succeed and
 * clear the remaining keys. The factory test expects ArgumentException when creating a type the
 * factory does not accept and when a factory registers an abstract type.
 */
using System;
using UnityEngine;
using Xunit;

public class DaoRulesTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so Boot here gives each test an empty in-memory
    /// PlayerPrefs, and ids 5, 3 and 8 start out absent.
    /// </summary>
    public DaoRulesTests()
    {
        TestSupport.Boot();
    }

    [Fact]
    public void GamePropertyDaoAddsOnceGetsUpdatesAndDeletesExistingOnly()
    {
        GamePropertyDAO dao = GamePropertyDAOPlayerPrefs.Instance;
        BooleanProperty property = new BooleanProperty("sound", "true") { Id = 5 };
        Assert.Null(dao.Get<BooleanProperty>(5, "", ""));
        Assert.False(dao.Update(property));
        Assert.False(PlayerPrefs.HasKey("GAMEPROPERTY__ID__5"));

        Assert.True(dao.Add(property));
        // The rejected duplicate is named other, and the later check that the stored name is still
        // sound proves Add did not overwrite the record.
        Assert.False(dao.Add(new BooleanProperty("other", "false") { Id = 5 }));
        property.Value = "false";
        Assert.True(dao.Update(property));
        GameProperty stored = dao.Get<BooleanProperty>(5, "", "");
        Assert.Equal("sound", stored.Name);
        Assert.Equal("false", stored.Value);

        // Only the ID key is removed, yet Delete must return true and also clear the VALUE key, so
        // a record still counts as present while any of its other keys remain.
        PlayerPrefs.DeleteKey("GAMEPROPERTY__ID__5");
        Assert.True(((GamePropertyDAOPlayerPrefs)dao).Delete(5));
        Assert.False(PlayerPrefs.HasKey("GAMEPROPERTY__VALUE__5"));
        Assert.False(((GamePropertyDAOPlayerPrefs)dao).Delete(5));
    }

    [Fact]
    public void ScoreDaoAddsOnceGetsUpdatesAndDeletesExistingOnly()
    {
        ScoreDAO dao = ScoreDAOPlayerPrefs.Instance;
        RunScore score = new RunScore { Id = 3, Name = "candy", Value = 4 };
        Assert.Null(dao.Get<RunScore>(3));
        Assert.False(dao.Update(score));

        Assert.True(dao.Add(score));
        Assert.False(dao.Add(new RunScore { Id = 3, Name = "other", Value = 9 }));
        Assert.Equal(4, dao.Get<RunScore>(3).Value);
        score.Value = 6;
        Assert.True(dao.Update(score));
        Assert.Equal(6, dao.Get<RunScore>(3).Value);

        PlayerPrefs.DeleteKey("SCORE__NAME__3");
        Assert.True(dao.Delete(3));
        Assert.Null(dao.Get<RunScore>(3));
        Assert.False(PlayerPrefs.HasKey("SCORE__VALUE__3"));
        Assert.False(dao.Delete(3));
    }

    [Fact]
    public void MissionDaoAddsOnceGetsUpdatesAndDeletesExistingOnly()
    {
        MissionDAO dao = MissionDAOPlayerPrefs.Instance;
        RunScore score = new RunScore();
        // Get is given the same arguments the mission was constructed with.
        object[] args = { 1, 2, "Collect 5 candies", 5, score };
        Mission mission = new MissionScore(1, 2, "Collect 5 candies", 5, score) { Id = 8 };
        Assert.Null(dao.Get<MissionScore>(8, args));
        Assert.False(dao.Update(mission));

        Assert.True(dao.Add(mission));
        // GoalAchieved is true on this duplicate, so the next check that the stored flag is still
        // false shows the rejected Add wrote nothing.
        Assert.False(dao.Add(new MissionScore(3, 3, "other", 1, score) { Id = 8, GoalAchieved = true }));
        Assert.False(dao.Get<MissionScore>(8, args).GoalAchieved);
        mission.GoalAchieved = true;
        Assert.True(dao.Update(mission));
        Mission stored = dao.Get<MissionScore>(8, args);
        Assert.True(stored.GoalAchieved);
        Assert.Equal(2, stored.Priority);

        PlayerPrefs.DeleteKey("MISSION__ID__8");
        Assert.True(((MissionDAOPlayerPrefs)dao).Delete(8));
        Assert.False(PlayerPrefs.HasKey("MISSION__PRIORITY__8"));
        Assert.False(((MissionDAOPlayerPrefs)dao).Delete(8));
    }
}

public class FactoryErrorTests
{
    private class AbstractScoreFactory : Factory<Score>
    {
        public AbstractScoreFactory()
        {
            Register<Score>();
        }
    }

    [Fact]
    public void CreatingAnUnregisteredTypeOrRegisteringAnAbstractOneFails()
    {
        // Create must throw ArgumentException for MissionScore, while Highscore, created with a
        // score id, must come back as that exact type.
        Assert.Throws<ArgumentException>(() => ScoreFactory.Instance.Create<MissionScore>());
        Assert.Throws<ArgumentException>(() => new AbstractScoreFactory());
        Assert.IsType<Highscore>(ScoreFactory.Instance.Create<Highscore>(GameData.ScoreId.LASTSCORE_CANDY));
    }
}
