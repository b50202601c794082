/*
 * Shows queued messages one at a time, added directly or through UpdateObserver. Each Update
 * advances after switchTime seconds, at once when the field is empty and messages wait, or when a
 * clear is pending. With nothing queued, the text is blanked unless keepLastMessage is set, which
 * a pending clear overrides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MessageField : GameGUIText, IObserver
{
    public bool keepLastMessage;
    public float switchTime = 3.0f;

    private List<string> messages = new List<string>();
    private float lastSwitchTime;
    private int clearCounter = 0;


    void Start()
    {
        guiText.text = string.Empty;
    }

    void Update()
    {
        Switch();
    }

    public void Add(string message)
    {
        messages.Add(message);
    }

    public void ClearOne()
    {
        ++clearCounter;
    }

    public void Clear()
    {
        messages.Clear();
        ++clearCounter;
    }

    private void Switch()
    {
        // While a clear is pending this holds every frame, so queued messages each show for only
        // one frame until one blanking uses the clear up.
        if (Time.time - lastSwitchTime >= switchTime || (guiText.text == string.Empty && messages.Count > 0) || clearCounter > 0)
        {
            lastSwitchTime = Time.time;
            if (messages.Count > 0)
            {
                guiText.text = messages[0];
                messages.RemoveAt(0);
            }
            else if (!keepLastMessage || clearCounter > 0)
            {
                guiText.text = string.Empty;
                clearCounter = Math.Max(0, clearCounter - 1);
            }
        }
    }

    public void UpdateObserver(string message)
    {
        Add(message);
    }
}
