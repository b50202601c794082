using UnityEngine;

/*
 * Executable action.
 */
public abstract class Command : MonoBehaviour {
	/*
	 * Execute this command.
	 */
	public abstract void Execute();
}
