/*
 * Drops destroyed receivers, then calls PauseGame on each remaining one in list order.
 */
using UnityEngine;

public class PauseGameCommand : GameCommand {

	/*
	 * Pauses the receivers.
	 */
	public override void Execute() {
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.PauseGame ();
	}
}
