/*
 * A trigger item that, when entered, spawns a one-shot explosion effect in its place and hides
 * itself. A player hit then runs the game-over command that was fetched from GameSettings at
 * start. Any other collider adds to the scores instead. The spawned effect is kept so that Reset
 * can destroy it when the item is restored.
 */
using UnityEngine;

public class Explosive : Item {

	[Header("Explosive properties")]
	public ExplosionParticle explosionPrefab;
	
	private Command commandOnPlayerTrigger;
	ExplosionParticle explosionEffect;
	
	protected override void OnStart () {
		base.OnStart();
		
		gameObject.collider2D.isTrigger = true;
		commandOnPlayerTrigger = GameSettings.Instance.gameOver;
	}
	
	protected override void ItemOnTriggerEnter(Collider2D other) {
		base.ItemOnTriggerEnter (other);
		
		if (other.tag == "Player") {
			Explode();
			commandOnPlayerTrigger.Execute();
		}
		else {
			Explode();
			// Item.OnTriggerEnter2D has already scored a player hit before this hook runs, so only
			// this non-player branch adds to the scores here.
			AddToScore();
		}
	}

	public override void Reset () {
		base.Reset ();
		if (explosionEffect != null)
						Destroy (explosionEffect.gameObject);
	}

	private void Explode() {
		explosionEffect = Instantiate (explosionPrefab) as ExplosionParticle;
		// Parenting the effect to this item's parent, rather than to the item, keeps it visible
		// after the item is deactivated at the end of this method.
		explosionEffect.transform.parent = this.transform.parent;
		GameSettings.Instance.pauseGame.receivers.Add (explosionEffect);
		GameSettings.Instance.resumeGame.receivers.Add (explosionEffect);
		explosionEffect.transform.position = transform.position;
		explosionEffect.gameObject.SetActive (true);
		explosionEffect.particleSystem.loop = false;
		explosionEffect.particleSystem.Play ();
		gameObject.SetActive (false);
	}
}
