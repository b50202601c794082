/*
 * An obstacle that, on its first collision with the player, stops its floating and rotating and
 * falls along an arc. The arc runs from where it was hit toward that point plus fallingDirection.
 * FallDown advances the fall on a timer or every frame, and the fall halts while the shared Item
 * pause flag is set. Reset clears the falling state and unpauses Floating and Rotating.
 */
using UnityEngine;

[RequireComponent(typeof(Rotating))]
[RequireComponent(typeof(Floating))]
public class Plane : Obstacle {
	
	[Header("Plane properties")]
	public float fallingTime = 4;
	public Vector3 fallingDirection;

	[Header("Performance")]
	public bool useInvokeRepeating = true;
	[SerializeField]
	[Range(0.01f,0.1f)]
	public float timeStep = 0.02f;
	
	
	private bool falling = false;
	private float startTime;
	private Vector3 collisionPosition;
	private Vector3 targetPosition;
	private Vector3 centerPosition;
	
	protected override void OnStart () {
		base.OnStart ();
		if (useInvokeRepeating) {
			InvokeRepeating("FallDown", 0, timeStep);
		}
	}
	
	protected override void OnUpdate () {
		base.OnUpdate ();
		if (!useInvokeRepeating) {
			FallDown();
		}
	}
	
	private void FallDown() {
		if (!Item.pause && falling) {
			// The arc's centre drops 0.5 units on every call, so the plane keeps sinking even
			// after the arc is complete. At a timeStep of 0.02 that is 25 units per second.
			centerPosition -= new Vector3(0, 0.5f, 0);
			Vector3 start = collisionPosition - centerPosition;
			Vector3 end = targetPosition - centerPosition;
			// Vector3.Slerp clamps progress to 1, so after fallingTime seconds only the centre's
			// drop still moves the plane.
			float progress = (Time.time - startTime) / fallingTime;
			// Interpolating the offsets from the centre, rather than the positions themselves,
			// bends the path into an arc around that centre.
			transform.position = Vector3.Slerp(start, end, progress);
			transform.position += centerPosition;
		}
	}
	
	protected override void ItemOnCollisionEnter(Collision2D collision) {
		// Later collisions during the fall are ignored, including the push sound played by the
		// base method.
		if(!falling) {
			base.ItemOnCollisionEnter(collision);

			if (collision.gameObject.tag == "Player") {
				startTime = Time.time;
				collisionPosition = transform.position;
				targetPosition = collisionPosition + fallingDirection;
				// For example, a hit at (0, 0, 0) with fallingDirection (4, -2, 0) gives a target
				// of (4, -2, 0) and a centre of (2, -1, 0).
				centerPosition = (collisionPosition + targetPosition) * 0.5f;
				falling = true;
				// RequireComponent on the class makes sure both components exist, so these lookups
				// find them.
				Floating floating = gameObject.GetComponent("Floating") as Floating;
				floating.Pause = true;
				Rotating rotating = gameObject.GetComponent("Rotating") as Rotating;
				rotating.Pause = true;
			}
		}
	}

	public override void Reset () {
		base.Reset ();
		falling = false;
		Floating floating = gameObject.GetComponent("Floating") as Floating;
		floating.Pause = false;
		Rotating rotating = gameObject.GetComponent("Rotating") as Rotating;
		rotating.Pause = false;
	}
}
