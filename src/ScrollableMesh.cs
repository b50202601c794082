/*
 * Scrolls a material's main texture horizontally at the run speed, and Reset restores the offset
 * seen at Start.
 */
using UnityEngine;

[RequireComponent (typeof(MeshRenderer))]
public class ScrollableMesh : Scrollable {
	private Vector2 originalOffset;

	private void Start () {
		try {
			originalOffset = renderer.sharedMaterial.GetTextureOffset("_MainTex");
		} catch (System.NullReferenceException e) {
			Debug.LogWarning("Warning: the material of ScrollableMesh " + gameObject.name + " is not defined!\r\n"
				+ e.StackTrace);
		}
		OnStart();
	}

	protected override void Scroll () {
		// Writes go to sharedMaterial, so every renderer using that material scrolls together.
		if (renderer.sharedMaterial != null) {
			float step = RunSettings.Instance.Speed * speedCoefficient * deltaTime;
			// The step is scaled by texture tiling over the object's x scale: a step of 0.1,
			// tiling of 1 and x scale of 10 add 0.01.
			float nextX = renderer.sharedMaterial.mainTextureOffset.x + (step * renderer.sharedMaterial.GetTextureScale("_MainTex").x / transform.localScale.x);
			if (nextX > 1f) {
				nextX = nextX - 1;
			}
			Vector2 nextOffset = new Vector2(nextX, renderer.sharedMaterial.mainTextureOffset.y);
			renderer.sharedMaterial.SetTextureOffset("_MainTex", nextOffset);
		}
	}

	protected override void Reset () {
		if (renderer.sharedMaterial != null) {
			renderer.sharedMaterial.SetTextureOffset("_MainTex", originalOffset);
		}
	}
}
