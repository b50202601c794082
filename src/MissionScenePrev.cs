/*
 * Executing this command calls Prev on the MissionsSceneSettings singleton.
 */
using UnityEngine;

public class MissionScenePrev : Command {
	
	public override void Execute() {
		MissionsSceneSettings.Instance.Prev ();
	}
}
