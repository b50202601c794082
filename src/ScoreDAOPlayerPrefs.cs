/*
 * Lazily created singleton that stores scores in PlayerPrefs as three keys per record (the id and
 * value as ints, the name as a string), each a column prefix plus the score id. The id key marks
 * presence: Add writes only when it is missing, Get and Update act only when it exists, and Delete
 * removes whichever keys exist.
 */
using UnityEngine;

public class ScoreDAOPlayerPrefs : DAOPlayerPrefs, ScoreDAO
{
    protected string columnId;
    protected string columnName;
    protected string columnValue;

    private static ScoreDAO instance;


    private ScoreDAOPlayerPrefs()
    {
        this.tableName = "SCORE";
        this.columnId = this.GenerateKey("ID");
        this.columnName = this.GenerateKey("NAME");
        // With id 6 the value key is "SCORE__VALUE__6".
        this.columnValue = this.GenerateKey("VALUE");
    }

    public static ScoreDAO Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new ScoreDAOPlayerPrefs();
            }
            return instance;
        }
    }

    public bool Add(Score score)
    {
        string key = columnId + score.Id;
        // A duplicate id returns false and keeps the stored name and value.
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, score.Id);

            key = columnName + score.Id;
            PlayerPrefs.SetString(key, score.Name);

            key = columnValue + score.Id;
            PlayerPrefs.SetInt(key, score.Value);
            return true;
        }
        return false;
    }

    public Score Get<T>(int id, params object[] args)
    {
        string key = columnId + id;
        if (PlayerPrefs.HasKey(key))
        {
            Score score =
                ScoreFactory.Instance.Create<T>(args);

            // The id is read back from its own key, which holds the same number as the id it was
            // found under.
            score.Id = PlayerPrefs.GetInt(key);

            key = columnName + id;
            score.Name = PlayerPrefs.GetString(key);

            key = columnValue + id;
            score.Value = PlayerPrefs.GetInt(key);
            
            return score;
        }
        return null;
    }

    public bool Update(Score score)
    {
        // The id key is never rewritten; a score not yet added returns false.
        string key = columnId + score.Id;
        if (PlayerPrefs.HasKey(key))
        {
            key = columnName + score.Id;
            PlayerPrefs.SetString(key, score.Name);

            key = columnValue + score.Id;
            PlayerPrefs.SetInt(key, score.Value);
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

        key = columnName + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        key = columnValue + id;
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            found = true;
        }

        // True if any of the three keys existed.
        return found;
    }

}
