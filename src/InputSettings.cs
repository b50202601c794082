/*
 * Turns input into player movement each frame: holding Jump or Fire1, or any touch when useTouch
 * is set, calls MoveUp, and otherwise MoveDown.
 */
using UnityEngine;

public class InputSettings : MonoBehaviour {
	public Player player;
	public bool useTouch = true;

	private void Start () {
		if (player == null) {
			Debug.LogWarning("<color=teal>Player is not defined in " + gameObject.name + " (" + GetType() + ").</color>");
		}
	}

	private void Update () {
		if (useTouch) {
			GetTouches();
		} else {
			GetClicks();
		}
	}

	private void GetClicks () {
		// A nonzero hotControl means an immediate-mode GUI control holds the input, so the player
		// is left alone.
		if (GUIUtility.hotControl == 0 && player != null) {
			bool isJumpKeyDown = Input.GetButton("Jump") || Input.GetButton("Fire1");
			if (isJumpKeyDown) {
				player.MoveUp();
			} else {
				player.MoveDown();
			}
		}
	}

	private void GetTouches () {
		if (GUIUtility.hotControl == 0 && player != null) {
			if (Input.touchCount > 0) {
				player.MoveUp();
			} else if (Input.touchCount == 0) {
				player.MoveDown();
			}
		}
	}
}
