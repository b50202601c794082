/*
 * Clears the run scores when the scene starts and on every game start or reset.
 */
using UnityEngine;

public class ScoreSettings : GameCommandReceiver {
	private void Start () {
		ScoreService.Instance.ResetRunScores();
	}

	public override void StartGame () {
		ScoreService.Instance.ResetRunScores();
	}

	public override void ResetGame () {
		ScoreService.Instance.ResetRunScores();
	}
}
