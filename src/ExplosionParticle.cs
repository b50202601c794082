/*
 * A particle effect that freezes on the pause game command and plays again on resume; Explosive
 * registers each instance it spawns with both commands.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ExplosionParticle : GameCommandReceiver {
	
	public override void PauseGame() {
		particleSystem.Pause ();
	}
	
	public override void ResumeGame() {
		particleSystem.Play ();
	}
}
