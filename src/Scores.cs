using UnityEngine;

/// <summary>
/// Shows its GameObject only while a game runs: it is hidden at start and by StopGame, and shown by
/// StartGame and ResetGame.
/// </summary>
public class Scores : GameCommandReceiver {
	void Start () {
		gameObject.SetActive(false);
	}

	public override void StartGame() {
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Pause, resume and game over leave the visibility as it is.
	/// </summary>
	public override void PauseGame() {
	}

	public override void ResumeGame() {
	}
	
	public override void GameOver() {
	}

	public override void StopGame() {
		gameObject.SetActive(false);
	}

	public override void ResetGame() {
		gameObject.SetActive(true);
	}
}
