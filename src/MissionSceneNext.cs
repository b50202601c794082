/*
 * Executing this command calls Next on the MissionsSceneSettings singleton.
 */
using UnityEngine;

public class MissionSceneNext : Command {

	public override void Execute() {
		MissionsSceneSettings.Instance.Next ();
	}
}
