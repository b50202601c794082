using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class GameGUIText : MonoBehaviour
{
    /// <summary>True once Start has scaled the font size.</summary>
    public bool FontScaled { get; private set; }

    void Start()
    {
        // Font scaling is skipped when no ScreenSettings exists, which keeps the text usable
        // outside the game scene.
        if (ScreenSettings.Instance != null)
        {
            guiText.fontSize = (int)(guiText.fontSize * ScreenSettings.Instance.DefaultScale);
            FontScaled = true;
        }
    }
}
