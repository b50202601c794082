/*
 * Each frame, eases a child part back toward its starting local position and rotation unless the
 * linked Player is PAUSED. It snaps the part there outright while the Player is in the RESET
 * state. It only reads the Player's state, speed and rotation settings and never changes them.
 */
using UnityEngine;
using System.Collections;

/*
 * Deals with Player animations.
 */
public class PlayerComponent : MonoBehaviour {
	
	public Player player;
	
	Vector3 originalPosition;
	Quaternion originalRotation;
	bool paused = true;
	float maxDeltaPos = 0.05f;
	
	// Use this for initialization
	void Start () {
		originalPosition = transform.localPosition;
		originalRotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (player.PlayerState == Player.State.PAUSED) {
			paused = true;
		} else {
			paused = false;
		}
		if (player.PlayerState == Player.State.RESET) {
			Reset ();
		}
		// A new coroutine starts every frame. Its work happens synchronously before the first
		// yield, so it acts like a direct call.
		StartCoroutine (MoveToOriginalPosition ());
	}
	
	private IEnumerator MoveToOriginalPosition () {
		if (!paused) {
			if (transform.localPosition != originalPosition || transform.localRotation != originalRotation) {
				// Within 0.05 units, the position snaps to the original instead of creeping
				// closer.
				if(Vector3.Distance(transform.localPosition, originalPosition) <= maxDeltaPos) {
					transform.localPosition = originalPosition;
				} else {
					// Player.Speed serves as the Lerp fraction, clamped to the range 0 to 1. A
					// value of 1 snaps at once; 0.5 halves the gap each frame.
					transform.localPosition = Vector3.Lerp(transform.localPosition, originalPosition, player.Speed);
				}
				// ccwAngularSpeed likewise serves as the rotation fraction, clamped to the range 0
				// to 1.
				transform.localRotation = Quaternion.Lerp(transform.localRotation, originalRotation, player.Rotation.ccwAngularSpeed);
			}
		}
		yield return 0;
	}
	
	public void Reset () {
		transform.localPosition = originalPosition;
		transform.localRotation = originalRotation;
	}
}
