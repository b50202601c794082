/*
 * Moves the object back and forth between random corners of a rectangle around its starting local
 * position, either on a fixed timer or every frame. The pause flag is static, so the game commands
 * and the Pause setter act on every Floating instance at once.
 */
using UnityEngine;

public class Floating : GameCommandReceiver {
	
	public Vector2 range;
	private Vector3 target;
	public float speed;

	[Header("Performance")]
	public bool useInvokeRepeating = true;
	[SerializeField]
	[Range(0.01f,0.1f)]
	public float timeStep = 0.1f;


	private Vector3 originalPosition;
	private float deltaTime;
	static private bool pause;

	// Use this for initialization
	void Start () {
		target = transform.localPosition;
		originalPosition = transform.localPosition;
		if (useInvokeRepeating) {
			deltaTime = timeStep;
			// Float then runs every timeStep seconds, so that fixed interval serves as its time
			// step.
			InvokeRepeating("Float", 0, deltaTime);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!useInvokeRepeating) {
			deltaTime = Time.deltaTime;
			Float ();
		}
	}

	private void Float() {
		if (!pause) {
			// Once MoveTowards lands on the target, a new corner is picked, and the loop retries
			// while the pick equals the current spot. For example, a range of (1, 0.5) around (0,
			// 0, 0) gives one of (±1, ±0.5, 0).
			while (transform.localPosition == target) {
				target = originalPosition + new Vector3(range.x * RandomDirection(), range.y * RandomDirection(), 0);
			}
			// The step length is speed times the time step; speed 2 at a timeStep of 0.1 moves 0.2
			// units per call.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * deltaTime);
		}
	}

	private float RandomDirection() {
		if (Random.value > 0.5f)
						return 1;
		return -1;
	}

	public bool Pause {
		set {
			pause = value;
		}
	}
	
	public override void StartGame() {
		pause = false;
	}
	
	public override void PauseGame() {
		pause = true;
	}
	
	public override void ResumeGame() {
		pause = false;
	}
	
	public override void StopGame() {
		pause = true;
	}
}
