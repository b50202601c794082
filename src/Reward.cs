/*
 * A trigger item that, when the player enters it, plays an optional sound at its spot and hides
 * itself. Item does the scoring before this hook runs.
 */
using UnityEngine;

public class Reward : Item
{
	public AudioSource soundPrefab;

	private AudioSource soundEffect;
	
	protected override void OnStart () {
		base.OnStart();
		gameObject.collider2D.isTrigger = true;
	}
	
	protected override void ItemOnTriggerEnter(Collider2D other) {
		base.ItemOnTriggerEnter (other);

		if (other.tag == "Player") {
			if(soundPrefab != null) 
				MakeSound();
			gameObject.SetActive (false);
		}
	}

	private void MakeSound() {
		if (soundEffect == null) {
			// One sound object is created on first use and reused for later pickups.
			soundEffect = Instantiate (soundPrefab) as AudioSource;
			// Parenting it to the item's parent keeps the sound playing after the item is
			// deactivated.
			soundEffect.transform.parent = this.transform.parent;
		}
		soundEffect.transform.position = transform.position;
		soundEffect.gameObject.SetActive (true);
		soundEffect.audio.Play ();
	}
}
