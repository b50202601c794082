/*
 * Drops destroyed receivers, then calls StopGame on each remaining one in list order.
 */
using UnityEngine;

public class StopGameCommand : GameCommand {

	/*
	 * Stops the receivers.
	 */
	public override void Execute() {
		RemoveNonExistingReceivers ();
		foreach (GameCommandReceiver receiver in receivers)
			receiver.StopGame ();
	}
}
