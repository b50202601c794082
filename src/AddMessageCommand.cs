/*
 * Executing this command hands the inspector-set message string to the Add method of messageField.
 */
using UnityEngine;

public class AddMessageCommand : Command {

	public MessageField messageField;
	public string message;

	public override void Execute() {
		messageField.Add (message);
	}
}
