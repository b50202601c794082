/*
 * Base for commands that call one GameCommandReceiver hook on each object in a receivers list
 * filled in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * Game action.
 */
public abstract class GameCommand : Command {

	public List<GameCommandReceiver> receivers;

	/*
	 * Removes non-existing receivers.
	 */
	protected void RemoveNonExistingReceivers() {
		// Unity's overloaded == makes destroyed objects equal null, so receivers destroyed since
		// the last run are dropped as well.
		receivers.RemoveAll (r => r == null);
	}

}
