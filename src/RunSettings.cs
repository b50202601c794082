/*
 * Holds the run speed that scrolling objects read, driven by a small state machine. StartGame and
 * ResumeGame set RUNNING, and PauseGame keeps the speed aside. GameOver or WinGame fire their
 * command lists once and brake the run each frame until speed falls to zero. StopGame then fires
 * the matching after-stop lists and sets STOPPED.
 */
using UnityEngine;
using System.Collections.Generic;

public class RunSettings : GameCommandReceiver {
	public enum State {RUNNING, PAUSED, OVER, WON, STOPPED}

	public float startSpeed = 5;
	public float maxSpeed = 12;
	public float acceleration = 0.05f;
	public float brakingAcceleration = -0.5f;
	private float stoppingSpeed = 0.5f;
	public List<Command> commandsAfterGameStopped;
	public List<Command> commandsOnGameStopping;
	public List<Command> commandsOnGameOver;
	public List<Command> commandsOnGameWon;
	public List<Command> commandsOnGameOverAfterGameStopped;
	public List<Command> commandsOnGameWonAfterGameStopped;

	private float speed;
	private float lastSpeed;
	private State state = State.STOPPED;
	
	private static RunSettings instance;
	public static RunSettings Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<RunSettings>();
			}
			return instance;
		}
	}

	private void Update () {
		Run();
	}

	private void Run () {
		if (state == State.RUNNING) {
			Accelerate();
		} else if (state == State.OVER || state == State.WON) {
			Stop();
		}
	}

	private void Accelerate () {
		if (speed < maxSpeed) {
			// Growth is proportional to speed: at 5 with acceleration 0.05 and a 0.02 s frame,
			// speed becomes 5.005, and one frame may pass maxSpeed before the next frame clamps
			// it.
			speed += speed * acceleration * Time.deltaTime;
		} else {
			speed = maxSpeed;
		}
	}

	private void Stop () {
		if (speed > stoppingSpeed) {
			// With braking at -0.5, a speed of 10 in a 0.02 s frame becomes 9.9.
			speed += speed * brakingAcceleration * Time.deltaTime;
		} else {
			speed = 0;
			// This runs every frame while the state stays OVER or WON and speed is at or below
			// stoppingSpeed.
			foreach (Command c in commandsAfterGameStopped) {
				c.Execute();
			}
		}
	}

	private void Reset () {
		speed = 0;
	}

	public float Speed {
		get {
			return speed;
		}
	}

	public override void StartGame () {
		state = State.RUNNING;
		speed = startSpeed;
	}

	public override void PauseGame () {
		// A second pause would otherwise overwrite the saved speed with 0.
		if (state != State.PAUSED) {
			state = State.PAUSED;
			lastSpeed = speed;
			speed = 0;
		}
	}

	public override void ResumeGame () {
		state = State.RUNNING;
		// A zero saved speed, as before any pause, resumes at startSpeed.
		if (lastSpeed == 0) {
			speed = startSpeed;
		} else {
			speed = lastSpeed;
		}
	}

	public override void StopGame () {
		if (state == State.OVER) {
			foreach (Command c in commandsOnGameOverAfterGameStopped) {
				c.Execute();
			}
		} else if (state == State.WON) {
			foreach (Command c in commandsOnGameWonAfterGameStopped) {
				c.Execute();
			}
		}
		state = State.STOPPED;
	}

	public override void ResetGame () {
		Reset();
	}

	public override void GameOver () {
		if (state != State.OVER && state != State.WON) {
			foreach (Command c in commandsOnGameStopping) {
				c.Execute();
			}
			foreach (Command c in commandsOnGameOver) {
				c.Execute();
			}
			state = State.OVER;
		}
	}

	public override void WinGame () {
		if (state != State.OVER && state != State.WON) {
			foreach (Command c in commandsOnGameStopping) {
				c.Execute();
			}
			foreach (Command c in commandsOnGameWon) {
				c.Execute();
			}
			state = State.WON;
		}
	}
}
