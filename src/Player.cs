/*
 * Moves the player object vertically between boundaries and tilts it according to a state that the
 * game commands set. MoveUp and MoveDown set the direction. MovePlayer, run on a timer or every
 * frame, rises or falls while RUNNING and sinks to the lower boundary once OVER or WON; it does
 * nothing when PAUSED or RESET. Tilt is tracked as deltaRotationZ, the offset from the starting
 * angle, and is pushed toward one of two limits or back to zero. ResetGame restores the starting
 * pose and tilt.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerBoundary {
	public Vector2 min;
	public Vector2 max;
}

[Serializable]
public class PlayerRotation {
	/// <summary>
	/// These are degrees of tilt away from the starting z angle; the clockwise limit is negative.
	/// </summary>
	public float cwAngleLimit = -5;
	public float ccwAngleLimit = 10;
	public float cwAngularSpeed = 0.5f;
	public float ccwAngularSpeed = 1;
}

public class Player : GameCommandReceiver {

	public enum State
	{
		RUNNING, PAUSED, OVER, WON, RESET
	};
	[Header("Boundaries for movement")]
	public PlayerBoundary boundaries;
	
	[Header("Limits for rotation")]
	public PlayerRotation rotation;
	
	public float speed = 1;
	public float maxRisingSpeed = 1;
	public float maxFallingSpeed = 1;
	
	[Header("Performance")]
	public bool useInvokeRepeating = true;
	[SerializeField]
	[Range(0.01f,0.1f)]
	public float timeStep = 0.02f;
	
	protected bool movingUp = false;
	protected float verticalSpeed;
	protected Vector3 startPosition;
	protected Vector3 startAngles;
	protected float deltaRotationZ;
	protected float currentRotationZ;
	protected float deltaTime;
	/// <summary>
	/// The player starts paused, so nothing moves until StartGame or ResumeGame sets RUNNING.
	/// </summary>
	protected State playerState = State.PAUSED;
	
	// Use this for initialization
	void Start () {
		startPosition = transform.localPosition;
		startAngles = transform.localEulerAngles;
		currentRotationZ = transform.localEulerAngles.z;
		if (useInvokeRepeating) {
			deltaTime = timeStep;
			// With the timer, deltaTime stays at timeStep; otherwise Update refreshes it from
			// Time.deltaTime each frame.
			InvokeRepeating("MovePlayer", 0, timeStep);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!useInvokeRepeating) {
			deltaTime = Time.deltaTime;
			MovePlayer();
		}
	}

	private void MovePlayer() {
		if (playerState == State.OVER || playerState == State.WON) {
			Stop ();
		}
		else if(playerState == State.RUNNING) {
			Move ();
		}
	}

	public void MoveUp() {
		// The sound plays only on the change from not rising to rising, not on repeated calls
		// while already rising.
		if (playerState == State.RUNNING && !movingUp) {
			movingUp = true;
			if(gameObject.GetComponent<AudioSource>()) {
				audio.Play();
			}
		}
	}

	public void MoveDown() {
		if (playerState == State.RUNNING) {
			movingUp = false;
		}
	}
	
	private void Stop() {
		verticalSpeed = 0;
		bool clockWise = false;
		bool toStartAngle = true;
		
		// Above the floor, the player sinks at maxFallingSpeed and tilts clockwise toward its
		// limit. At or below the floor, it stays put and the tilt returns to the start angle.
		if (transform.localPosition.y > boundaries.min.y) {
			// Here the speed already includes deltaTime, because the move below does not multiply
			// by it again.
			verticalSpeed = maxFallingSpeed * -1 * deltaTime;
			toStartAngle = false;
			clockWise = true;
		}
		
		transform.localPosition += Vector3.up * verticalSpeed;
		Rotate (clockWise, toStartAngle);
	}
	
	private void Move() {
		verticalSpeed = 0;
		bool clockWise = true;
		bool toStartAngle = true;
		
		// Rising below max.y tilts counterclockwise. At the ceiling the direction stays clockwise,
		// so a positive tilt winds back to zero.
		if (movingUp) {
			clockWise = true;
			if (transform.localPosition.y < boundaries.max.y) {
				verticalSpeed = maxRisingSpeed;
				toStartAngle = false;
				clockWise = false;
			}
		} else {
			// Falling above min.y tilts clockwise. On the floor the direction is counterclockwise,
			// so a negative tilt winds back to zero.
			clockWise = false;
			if (transform.localPosition.y > boundaries.min.y) {
				verticalSpeed = maxFallingSpeed * -1;
				toStartAngle = false;
				clockWise = true;
			}
		}
		
		transform.localPosition += Vector3.up * verticalSpeed * deltaTime;
		Rotate (clockWise, toStartAngle);
	}
	
	private void Rotate(bool clockWise = true, bool toStartAngle = false) {
		
		if (clockWise) {
			// Limits are checked before each step, so the tilt can pass a limit or zero by one
			// step. For example, cwAngularSpeed 0.5 at a deltaTime of 0.02 gives 0.01 degrees per
			// step, so 500 steps reach -5.
			if ((toStartAngle && deltaRotationZ > 0) || (!toStartAngle && deltaRotationZ > rotation.cwAngleLimit)) {
				currentRotationZ -= rotation.cwAngularSpeed * deltaTime;
				deltaRotationZ -= rotation.cwAngularSpeed * deltaTime;
			}
		} else {
			if ((toStartAngle && deltaRotationZ < 0) ||(!toStartAngle && deltaRotationZ < rotation.ccwAngleLimit)) {
				currentRotationZ += rotation.ccwAngularSpeed * deltaTime;
				deltaRotationZ += rotation.ccwAngularSpeed * deltaTime;
			}
		}
		
		// Only z changes; x and y stay at their starting angles.
		transform.localEulerAngles = new Vector3(startAngles.x, startAngles.y, currentRotationZ);
	}
	
	private void Reset() {
		// Restores the x and y position and the z angle from the start, while keeping the current
		// z position and the current x and y angles.
		transform.localPosition = new Vector3 (startPosition.x, startPosition.y, transform.localPosition.z);
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, startAngles.z);
		// The tilt counters go back to the start angle with it.
		currentRotationZ = startAngles.z;
		deltaRotationZ = 0;
		movingUp = false;
	}

	public float Altitude {
		get {
			// This is the height of the world position above boundaries.min.y.
			return transform.position.y - boundaries.min.y;
		}
	}

	public float Speed {
		get {
			return speed;
		}
	}
	
	public State PlayerState {
		get {
			return playerState;
		}
	}
	
	public PlayerRotation Rotation {
		get{ 
			return rotation;
		}
	}

	#region GameCommandReceiver
	public override void StartGame() {
		playerState = State.RUNNING;
	}
	public override void PauseGame() {
		playerState = State.PAUSED;
	}
	public override void ResumeGame() {
		playerState = State.RUNNING;
	}
	/// <summary>
	/// This leaves the player PAUSED, so a new game waits for StartGame or ResumeGame before
	/// moving.
	/// </summary>
	public override void ResumeNewGame() {
		playerState = State.PAUSED;
	}
	public override void StopGame() {
	}
	public override void ResetGame() {
		// The RESET state also makes PlayerComponent snap back to its own original pose on its
		// next Update.
		playerState = State.RESET;
		Reset ();
	}
	public override void GameOver() {
		playerState = State.OVER;
	}
	public override void WinGame() {
		playerState = State.WON;
	}
	#endregion
}
