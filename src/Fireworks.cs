/*
 * A particle effect that starts playing when the game is won and stops on the stop game command.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class Fireworks : GameCommandReceiver {

	public override void StopGame() {
		particleSystem.Stop ();
	}
	
	public override void WinGame () {
		particleSystem.Play ();
	}
}
