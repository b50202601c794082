/*
 * Singleton that, on each OnGUI pass, draws the GameGUIButton components that Start gathers once
 * from its children, inactive ones included; each button decides for itself whether it shows.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameGUI : MonoBehaviour
{
    private static GameGUI instance;

    [Header("Message fields")]
    public MessageField runtimeMessage;
    public MessageField importantMessage;
    public MessageField notificationMessage;

    private List<GameGUIButton> buttons;


    public static GameGUI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GameGUI)) as GameGUI;
            }

            // Searches the scene and logs on every access while more than one exists; with none,
            // instance stays null and no warning is logged.
            if (FindObjectsOfType(typeof(GameGUI)).Length > 1)
            {
                Debug.Log("Warning: There are more than one " + instance.GetType() + ".");
            }

            return instance;
        }
    }

    void Start()
    {
        buttons = new List<GameGUIButton>();
        foreach (GameGUIButton guiButton in GetComponentsInChildren<GameGUIButton>(true))
        {
            buttons.Add(guiButton);
        }
    }

    void OnGUI()
    {
        foreach (GameGUIButton guiButton in buttons)
        {
            guiButton.ShowAndClick();
        }
    }
}
