/*
 * Replaces a sprite with a GUITexture: copies its texture at half color and alpha, scales and
 * shifts the sprite for the screen, then sets the pixel inset around the sprite's screen point and
 * hides the sprite.
 */
using UnityEngine;

public class GameGuiIcon : MonoBehaviour
{
    public SpriteRenderer thisSpriteRenderer;

    private GUITexture icon;


    void Start()
    {
        ScreenSettings screenSettings = ScreenSettings.Instance;
        
        icon = gameObject.AddComponent("GUITexture") as GUITexture;
        
        icon.texture = thisSpriteRenderer.sprite.texture;
        
        icon.color = new Color(
            thisSpriteRenderer.color.r / 2, 
            thisSpriteRenderer.color.g / 2, 
            thisSpriteRenderer.color.b / 2, 
            thisSpriteRenderer.color.a / 2);

        thisSpriteRenderer.transform.localScale *= screenSettings.Scale.x;

        thisSpriteRenderer.transform.localPosition = Vector3.Scale(thisSpriteRenderer.transform.localPosition, new Vector3(screenSettings.RatioScale, 1, 1));

        Vector3 pos = Camera.main.WorldToScreenPoint(thisSpriteRenderer.transform.localPosition);
        
        // Bounds are read after the scale change above, so the size follows Scale.x.
        float width = thisSpriteRenderer.bounds.size.x * 100;
        float height = thisSpriteRenderer.bounds.size.y * 100;

        icon.pixelInset = new Rect(pos.x - width / 2, pos.y - screenSettings.RatioScale * height / 2, width, height);
        // With zero scale, the GUITexture's size comes from the pixel inset alone.
        transform.localScale = Vector3.zero;


        thisSpriteRenderer.enabled = false;
    }
}
