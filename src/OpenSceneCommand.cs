/*
 * Executing this command loads the scene named in the scene field through Application.LoadLevel.
 */
using UnityEngine;

public class OpenSceneCommand : Command {

	public string scene;
	
	public override void Execute() {
		Application.LoadLevel (scene);
	}
}
