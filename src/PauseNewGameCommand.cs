using UnityEngine;

public class PauseNewGameCommand : GameCommand {

	/*
	 * Pauses the receivers and resets them.
	 */
	public override void Execute() {
		// Prune first so destroyed receivers are never called.
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.PauseNewGame ();
	}
}
