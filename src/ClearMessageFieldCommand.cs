/*
 * Executing this command calls Clear on the messageField set in the inspector.
 */
using UnityEngine;

public class ClearMessageFieldCommand : Command {

	public MessageField messageField;

	public override void Execute() {
		messageField.Clear ();
	}
}
