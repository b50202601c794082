using UnityEngine;

public class WinGameCommand : GameCommand {

	/*
	 * Sets the receivers in win state.
	 */
	public override void Execute() {
		// Prune first so destroyed receivers are never called.
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.WinGame ();
	}
}
