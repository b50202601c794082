using UnityEngine;

public class StartGameCommand : GameCommand {

	/*
	 * Starts the game for the receivers.
	 */
	public override void Execute() {
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers) {
			receiver.StartGame ();
			// Sets the reload flag once for each receiver, and not at all when the list is empty.
			GoogleMobileAdsDemoScript.reload = true;
		}
	}
}
