/*
 * Base for the PlayerPrefs stores: builds key prefixes and maps booleans to and from stored ints.
 */
using UnityEngine;

public abstract class DAOPlayerPrefs
{
    protected string tableName;


    protected DAOPlayerPrefs()
    {

    }

    protected string GenerateKey(string columnName)
    {
        // Table "SCORE" and column "ID" give "SCORE__ID__"; subclasses append the record id.
        return tableName + "__" + columnName + "__";
    }

    protected bool GetBoolean(int i)
    {
        if (i == 0)
        {
            return false;
        }
        return true;
    }

    protected int GetInt(bool b)
    {
        if (b)
        {
            return 1;
        }
        return 0;
    }
}
