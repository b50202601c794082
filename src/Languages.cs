/*
 * Static text tables keyed by language, where ENG is the only language. Messages maps a text key
 * to per-language strings, e.g. Messages["NewMission"][Language.ENG] gives "New mission: ". The
 * separate fields below hold six of the same texts again, so a change to one text needs to be made
 * in both places to keep them alike.
 */
using System.Collections.Generic;

public static class Languages
{
    /// <summary>
    /// A new value needs an entry in every inner dictionary, or lookups with it throw
    /// KeyNotFoundException.
    /// </summary>
    public enum Language
    { 
        ENG
    }

    /// <summary>
    /// An unknown key throws KeyNotFoundException; ConfirmExitToMainMenu exists only here.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<Language, string>> Messages = 
        new Dictionary<string, Dictionary<Language,string>>()
    {
        {
            "Mission",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Mission" }
            }
        },
        {
            "MissionCompleted",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Mission completed: " }
            }
        },
        {
            "NewMission",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "New mission: " }
            }
        },
        {
            "GameOver",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Game over!" }
            }
        },
        {
            "GoalAchieved",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Goal achieved" }
            }
        },
        {
            "GoalNotAchieved",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Goal not achieved" }
            }
        },
        {
            "ConfirmExitToMainMenu",
            new Dictionary<Language, string>()
            {
                { Language.ENG, "Do you wish to exit to main menu?" }
            }
        }
    };
    
    /// <summary>
    /// Same text as Messages["Mission"], but held in a separate dictionary object.
    /// </summary>
    public static readonly Dictionary<Language, string> Mission = 
        new Dictionary<Language,string>()
        {
            { Language.ENG, "Mission" }
        };

    /// <summary>
    /// The text ends with a colon and a space, so anything appended follows the label directly.
    /// </summary>
    public static readonly Dictionary<Language, string> MissionCompleted = 
        new Dictionary<Language, string>()
        {
            { Language.ENG, "Mission completed: " }
        };

    public static readonly Dictionary<Language, string> NewMission = 
        new Dictionary<Language, string>()
        {
            { Language.ENG, "New mission: " }
        };

    public static readonly Dictionary<Language, string> GameOver = 
        new Dictionary<Language, string>()
        {
            { Language.ENG, "Game over!" }
        };

    public static readonly Dictionary<Language, string> GoalAchieved = 
        new Dictionary<Language,string>()
        {
            { Language.ENG, "Goal achieved" }
        };

    public static readonly Dictionary<Language, string> GoalNotAchieved = 
        new Dictionary<Language, string>()
        {
            { Language.ENG, "Goal not achieved" }
        };
}
