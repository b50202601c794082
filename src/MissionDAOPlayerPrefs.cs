/*
 * Lazily created singleton that stores missions in PlayerPrefs as five keys per record (id,
 * goal-achieved flag, description, level and priority), each a column prefix plus the mission id.
 * The id key marks a record as present: Add writes only when it is missing, Get and Update act
 * only when it exists, and Delete removes whichever keys exist. Get builds the mission through
 * MissionFactory before filling its fields.
 */
using UnityEngine;

public class MissionDAOPlayerPrefs : DAOPlayerPrefs, MissionDAO
{
    protected string columnId;
    protected string columnGoalAchieved;
    protected string columnDescription;
    protected string columnLevel;
    protected string columnPriority;

    private static MissionDAO instance;


    private MissionDAOPlayerPrefs()
    {
        this.tableName = "MISSION";
        this.columnId = this.GenerateKey("ID");
        this.columnGoalAchieved = this.GenerateKey("GOAL_ACHIEVED");
        this.columnDescription = this.GenerateKey("DESCRIPTION");
        this.columnLevel = this.GenerateKey("LEVEL");
        // With id 3 the priority key is "MISSION__PRIORITY__3".
        this.columnPriority = this.GenerateKey("PRIORITY");
    }

    public static MissionDAO Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new MissionDAOPlayerPrefs();
            }
            return instance;
        }
    }

    public bool Add(Mission mission)
    {
        string key = columnId + mission.Id;
        // A duplicate id returns false and leaves the stored record untouched.
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, mission.Id);

            key = columnGoalAchieved + mission.Id;
            // Stored as 1 or 0 through GetInt.
            PlayerPrefs.SetInt(key, GetInt(mission.GoalAchieved));

            key = columnDescription + mission.Id;
            PlayerPrefs.SetString(key, mission.Description);

            key = columnLevel + mission.Id;
            PlayerPrefs.SetInt(key, mission.Level);

            key = columnPriority + mission.Id;
            PlayerPrefs.SetInt(key, mission.Priority);
            return true;
        }
        return false;
    }

    public Mission Get<T>(int id, params object[] args)
    {
        string key = columnId + id;
        if (PlayerPrefs.HasKey(key))
        {
            Mission mission =
                MissionFactory.Instance.Create<T>(args);

            mission.Id = id;

            key = columnGoalAchieved + id;
            // Any nonzero stored value reads as achieved; a missing key reads as 0, so not
            // achieved.
            mission.GoalAchieved = GetBoolean(PlayerPrefs.GetInt(key));

            key = columnDescription + id;
            mission.Description = PlayerPrefs.GetString(key);

            key = columnLevel + id;
            // Missing level or priority keys read as 0.
            mission.Level = PlayerPrefs.GetInt(key);

            key = columnPriority + id;
            mission.Priority = PlayerPrefs.GetInt(key);

            return mission;
        }
        return null;
    }

    public bool Update(Mission mission)
    {
        string key = columnId + mission.Id;
        // The id key is never rewritten; a mission not yet added returns false.
        if (PlayerPrefs.HasKey(key))
        {
            key = columnGoalAchieved + mission.Id;
            PlayerPrefs.SetInt(key, GetInt(mission.GoalAchieved));

            key = columnDescription + mission.Id;
            PlayerPrefs.SetString(key, mission.Description);

            key = columnLevel + mission.Id;
            PlayerPrefs.SetInt(key, mission.Level);

            key = columnPriority + mission.Id;
            PlayerPrefs.SetInt(key, mission.Priority);
            return true;
        }
        return false;
    }

    public bool Delete(int id)
    {
        bool found = false;

        string key = columnId + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        key = columnGoalAchieved + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        key = columnDescription + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        key = columnLevel + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        key = columnPriority + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        // True if any of the five keys existed, so a partial record still counts as found.
        return found;
    }

}
