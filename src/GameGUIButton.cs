/*
 * Turns a sprite into an immediate-mode GUI button. Start stretches its x position by RatioScale,
 * sizes a screen rect from the sprite bounds, hides the sprite and uses its texture as content,
 * optionally copying a GameGUIText's text and style into the skin. ShowAndClick, called by GameGUI
 * each OnGUI pass, draws the button while it and its parents are active and runs its commands on a
 * click.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class GameGUIButton : MonoBehaviour
{
    public List<Command> commands;
    public GUISkin skin;
    public GameGUIText text;

    private GUIContent content;
    private Rect rect;
    private SpriteRenderer spriteRenderer;


	void Start ()
    {
        transform.localPosition = Vector3.Scale(transform.localPosition, new Vector3(ScreenSettings.Instance.RatioScale, 1, 1));
        CreateButtonContent();
    }

    private void CreateButtonContent()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // A bounds width of 1.28 with DefaultScale 0.5 gives 1.28 * 100 * 0.5 = 64.
        float width = spriteRenderer.bounds.size.x * 100 * ScreenSettings.Instance.DefaultScale;
        float height = spriteRenderer.bounds.size.y * 100 * ScreenSettings.Instance.DefaultScale;

        Vector3 pos = Camera.main.WorldToScreenPoint(transform.localPosition);
        rect = new Rect();
        rect.x = pos.x - width / 2;
        // GUI coordinates grow downward, so y is flipped and the rect centred: Screen.height 600,
        // pos.y 100 and height 64 give y = 468.
        rect.y = Screen.height - pos.y - height / 2;
        rect.width = width;
        rect.height = height;
    	
        spriteRenderer.enabled = false;

        content = new GUIContent(string.Empty, spriteRenderer.sprite.texture);

        if (text != null)
        {
            content.text = text.guiText.text;
            
            // These changes go into the GUISkin asset, so buttons that share one skin all use the
            // text settings set last. A text whose Start already ran holds the scaled size.
            skin.textField.fontSize = text.FontScaled ? text.guiText.fontSize : (int)(text.guiText.fontSize * ScreenSettings.Instance.DefaultScale);
            skin.textField.font = text.guiText.font;
            skin.textField.normal.textColor = text.guiText.color;
            skin.textField.hover.textColor = text.guiText.color;
            skin.textField.active.textColor = text.guiText.color;
            skin.textField.focused.textColor = text.guiText.color;
        }
    }

    private bool ButtonIsActive
    {
        get
        {
            // Walks this transform and then its ancestors; each step returns false if the last
            // flag read was off, then reads the next one, and the topmost flag is returned.
            bool isActive = gameObject.activeSelf;
            foreach(Transform t in gameObject.GetComponentsInParent<Transform>(true))
            {
                if(!isActive)
                {
                    return false;
                }

                isActive = t.gameObject.activeSelf;
            }

            return isActive;
        }
    }

    public bool ShowAndClick()
    {
        if (ButtonIsActive)
        {
            // Builds the content on demand when drawing starts before Start has run.
            if (spriteRenderer == null || content == null)
            {
                CreateButtonContent();
            }

            Color guiColor = GUI.color;
            // Tints with the sprite color; the saved color is restored after drawing.
            GUI.color = spriteRenderer.color;
            bool buttonClicked = GUI.Button(rect, content, skin.button);

            if (text != null)
            {
                // Draws the text in the textField style over the same rect; only the first
                // button's click counts.
                GUI.Button(rect, content, skin.textField);
            }

            GUI.color = guiColor;

            if (buttonClicked)
            {
                foreach (Command command in commands)
                {
                    command.Execute();
                }
                return true;
            }
        }
        return false;
    }
}
