/*
 * A solid item that plays its push clip when the player collides with it, if an AudioSource is
 * attached and is not already playing.
 */
using UnityEngine;

public class Obstacle : Item {

	public AudioClip push;

	protected override void OnStart () {
		base.OnStart();
		// A non-trigger collider makes Unity send collision events, which reach the
		// ItemOnCollisionEnter override through Item.
		gameObject.collider2D.isTrigger = false;
	}
	
	protected override void ItemOnCollisionEnter(Collision2D collision) {
		base.ItemOnCollisionEnter (collision);
		if (gameObject.GetComponent<AudioSource>() && !audio.isPlaying && collision.gameObject.tag == "Player") {
			audio.clip = push;
			audio.Play();
		}
	}
}
