using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads "Menu", then plays the actions read from standard input, one a line:
/// tap NAME, hold SECONDS, wait SECONDS, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        Engine.Boot(1280, 720, "game.prefs.json");
        Engine.LoadLevel("Menu");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : string.Empty;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "tap":
                    Tap(argument);
                    break;
                case "hold":
                    Hold(Seconds(argument));
                    break;
                case "wait":
                    Engine.Run(Seconds(argument));
                    break;
                case "show":
                    Show();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("Unknown action: " + words[0] + " (tap NAME, hold SECONDS, wait SECONDS, show)");
                    break;
            }
        }
    }

    private static float Seconds(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Holds Jump and a touch for the seconds, then lets go.</summary>
    public static void Hold(float seconds)
    {
        Engine.SetButton("Jump", true);
        Engine.SetTouches(1);
        Engine.Run(seconds);
        Engine.SetButton("Jump", false);
        Engine.SetTouches(0);
    }

    /// <summary>Taps the middle of the named button where the last frame drew it.</summary>
    public static bool Tap(string name)
    {
        foreach (Engine.DrawnButton button in Engine.buttons)
        {
            if (button.content.image != null && button.content.image.name == name)
            {
                Engine.Tap(new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
                Engine.Frame();
                Engine.Frame();
                return true;
            }
        }
        Console.WriteLine("No button \"" + name + "\" on screen.");
        return false;
    }

    /// <summary>The names of the buttons that the last frame drew, each once.</summary>
    public static string[] ButtonNames()
    {
        return Engine.buttons.Select(b => b.content.image.name).Distinct().ToArray();
    }

    private static void Show()
    {
        Console.WriteLine("Scene: " + Engine.loadedLevel);
        Console.WriteLine("Buttons: " + string.Join(", ", ButtonNames()));
        foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.text != string.Empty))
        {
            Console.WriteLine("Text: " + text.text.Replace("\t", " ").Replace("\n", " "));
        }
        Player player = UnityEngine.Object.FindObjectOfType<Player>();
        if (player != null)
        {
            Console.WriteLine("Player: " + player.transform.position);
        }
    }
}
