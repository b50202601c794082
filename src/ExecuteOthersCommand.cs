using UnityEngine;
using System.Collections.Generic;

/*
 * Executes the other commands.
 */
public class ExecuteOthersCommand : Command {

	public List<Command> commands;
	
	// Executes the other commands.
	public override void Execute() {
		foreach(Command command in commands) {
			// Skips itself if it is in the list, so it cannot call itself again.
			if (command != this)
				command.Execute();
		}
	}
}
