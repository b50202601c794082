using UnityEngine;

public class GameOverCommand : GameCommand {

	/*
	 * Sets the receivers in game over state.
	 */
	public override void Execute() {
		// Prune first so destroyed receivers are never called.
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.GameOver ();
	}
}
