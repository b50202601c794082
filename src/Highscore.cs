using UnityEngine;

/*
 * A score that is compared against the current run
 * before taking over its value.
 */
public class Highscore : Score {
	
	private GameData.ScoreId runScoreId;
	private Score runScore;
	
	public Highscore(GameData.ScoreId runScoreId) : base() {
		this.runScoreId = runScoreId;
	}
	
	/*
	 * Unique id of the RunScore that is being
	 * compared to.
	 */
	public GameData.ScoreId RunScoreId {
		get {
			return runScoreId;
		}
		set {
			runScoreId = value;
		}
	}
	
	/*
	 * Used to check if the score for the current
	 * run is actually a high score to be stored.
	 * If false, value is not stored.
	 */
	public override bool Increase(int n) {
		// Looked up on first use, so GameData.Scores must hold the run score by then.
		if(runScore == null) {
			runScore = GameData.Scores[runScoreId];
		}
		// Takes the run value only when it beats the stored one; n is ignored.
		if (runScore.Value > value) {
			value = runScore.Value;
			return true;
		}
		return false;
	}
}
