/*
 * Executing this command activates the GameObject that owns the assigned Transform.
 */
using UnityEngine;

public class EnableGameObjectCommand : Command {

	public Transform otherGameObject;
	
	public override void Execute() {
		otherGameObject.gameObject.SetActive(true);
	}
}
