/*
 * Lazily created singleton that stores game properties in PlayerPrefs as three keys per record
 * (id, name and value), each a column prefix plus the record id. The id key marks a record as
 * present: Add writes only when it is missing, Get and Update act only when it exists, and Delete
 * removes whichever of the three keys exist.
 */
using UnityEngine;

public class GamePropertyDAOPlayerPrefs : DAOPlayerPrefs, GamePropertyDAO
{
    protected string columnId;
    protected string columnName;
    protected string columnValue;

    private static GamePropertyDAO instance;


    private GamePropertyDAOPlayerPrefs()
    {
        this.tableName = "GAMEPROPERTY";
        // With id 2 the keys are "GAMEPROPERTY__ID__2", "GAMEPROPERTY__NAME__2" and
        // "GAMEPROPERTY__VALUE__2".
        this.columnId = this.GenerateKey("ID");
        this.columnName = this.GenerateKey("NAME");
        this.columnValue = this.GenerateKey("VALUE");
    }

    public static GamePropertyDAO Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new GamePropertyDAOPlayerPrefs();
            }
            return instance;
        }
    }

    public bool Add(GameProperty gameProperty)
    {
        string key = columnId + gameProperty.Id;
        // A duplicate id returns false and leaves the stored name and value as they were.
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, gameProperty.Id);

            key = columnName + gameProperty.Id;
            PlayerPrefs.SetString(key, gameProperty.Name);

            key = columnValue + gameProperty.Id;
            PlayerPrefs.SetString(key, gameProperty.Value);
            return true;
        }
        return false;
    }

    public GameProperty Get<T>(int id, params object[] args)
    {
        string key = columnId + id;
        if (PlayerPrefs.HasKey(key))
        {
            // T and args go to GamePropertyFactory to build the object, whose fields are then
            // filled from storage; with no record, null is returned.
            GameProperty gameProperty =
                GamePropertyFactory.Instance.Create<T>(args);

            gameProperty.Id = id;

            key = columnName + id;
            gameProperty.Name = PlayerPrefs.GetString(key);

            key = columnValue + id;
            gameProperty.Value = PlayerPrefs.GetString(key);
            
            return gameProperty;
        }
        return null;
    }

    public bool Update(GameProperty gameProperty)
    {
        string key = columnId + gameProperty.Id;
        // The id key is never rewritten; a record not yet added returns false, so Add has to come
        // first.
        if (PlayerPrefs.HasKey(key))
        {
            key = columnName + gameProperty.Id;
            PlayerPrefs.SetString(key, gameProperty.Name);

            key = columnValue + gameProperty.Id;
            PlayerPrefs.SetString(key, gameProperty.Value);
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

        // True if any of the three keys existed, so a partial record still counts as found.
        return found;
    }

}
