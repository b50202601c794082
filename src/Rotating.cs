/*
 * Rocks the object around its z axis between the from and to orientations, stepping on a timer or
 * every frame. The pause flag is static, so the game commands and the Pause setter stop or start
 * every Rotating instance at once.
 */
using UnityEngine;

public class Rotating : GameCommandReceiver {

	public Transform from;
	public Transform to;
	public float speed;

	[Header("Performance")]
	public bool useInvokeRepeating = true;
	[SerializeField]
	[Range(0.01f,0.1f)]
	public float timeStep = 0.05f;


	private Vector3 direction;
	private float deltaTime;
	static private bool pause;

	// Use this for initialization
	void Start () {
		if (useInvokeRepeating) {
			deltaTime = timeStep;
			InvokeRepeating("Rotate", 0, deltaTime);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!useInvokeRepeating) {
			deltaTime = Time.deltaTime;
			Rotate ();
		}
	}

	private void Rotate() {
		if (!pause) {
			// Within 10 degrees of either end the direction flips, so the swing reverses near each
			// end instead of stopping exactly on it.
			if (Quaternion.Angle(transform.rotation, to.rotation) <= 10)
				direction = Vector3.forward;
			else if (Quaternion.Angle(transform.rotation, from.rotation) <= 10)
				direction = Vector3.back;
			
			// Turns by speed times the time step, in degrees; speed 20 at a timeStep of 0.05 gives
			// 1 degree per call.
			transform.Rotate(direction * speed * deltaTime);
		}
	}
	
	public bool Pause {
		set {
			pause = value;
		}
	}
	
	public override void StartGame() {
		pause = false;
	}
	
	public override void StopGame() {
		pause = true;
	}
	
	public override void PauseGame() {
		pause = true;
	}
	
	public override void ResumeGame() {
		pause = false;
	}

}
