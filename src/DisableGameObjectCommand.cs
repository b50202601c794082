/*
 * Executing this command deactivates the GameObject that owns the assigned Transform, which also
 * hides its children.
 */
using UnityEngine;

public class DisableGameObjectCommand : Command {

	public Transform otherGameObject;

	public override void Execute() {
		otherGameObject.gameObject.SetActive(false);
	}
}
