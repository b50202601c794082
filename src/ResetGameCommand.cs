/*
 * Drops destroyed receivers, then calls ResetGame on each remaining one in list order.
 */
using UnityEngine;

public class ResetGameCommand : GameCommand {

	/*
	 * Resets the receivers.
	 */
	public override void Execute() {
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.ResetGame ();
	}
}
