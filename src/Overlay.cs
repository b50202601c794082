/*
 * Sprite overlay shown on Start and when the game is paused, stopped or reset, and hidden when it
 * starts or resumes.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Overlay : GameCommandReceiver
{
    private SpriteRenderer sprite;

	
    void Start ()
    {
        sprite = GetComponent<SpriteRenderer>();
		sprite.enabled = true;
    }
    /// <summary>
    /// These handlers use the renderer fetched in Start, so they need Start to have run.
    /// </summary>
    public override void StartGame()
    {
        sprite.enabled = false;
    }

    public override void PauseGame()
    {
        sprite.enabled = true;
    }

    public override void ResumeGame()
    {
        sprite.enabled = false;
    }

    public override void StopGame()
    {
        sprite.enabled = true;
    }

    public override void ResetGame()
    {
        sprite.enabled = true;
    }
}
