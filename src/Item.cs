/*
 * Base for objects the player can touch. It records the starting pose and looks up three scores by
 * their ids. On each player trigger or collision it increases those scores, then hands the event
 * to the subclass hooks. Reset puts the pose back and reactivates the object. The pause flag is
 * static, so pause and resume commands and Reset affect every Item together, and Plane reads it.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * Something that has a position and can be colliden by the player.  
 */
public abstract class Item : GameCommandReceiver {

	[Header("Score")]
	public GameData.ScoreId scoreId;
	public GameData.ScoreId totalScoreId;
	public GameData.ScoreId highscoreId;
	
	protected List<Score> scores;
	protected Vector3 originalPosition;
	protected Vector3 originalAngles;
	protected int scoreStep = 1;
	
	// Use this for initialization
	private void Start () {
		originalPosition = transform.localPosition;
		originalAngles = transform.localEulerAngles;
		scores = new List<Score> ();
		// The order matters for AddToScore: the run score is increased before the highscore entry.
		// If that entry is a Highscore, it compares against the run score's value, so it sees the
		// updated run score.
		scores.Add (GameData.Scores [scoreId]);
		scores.Add (GameData.Scores [totalScoreId]);
		scores.Add (GameData.Scores [highscoreId]);
		// Subclass setup runs after the scores and pose are ready, so OnStart overrides can rely
		// on both.
		OnStart ();
	}
	
	// Update is called once per frame
	private void Update () {
		OnUpdate ();
	}
	
	/// <summary>
	/// Scoring happens here, before the subclass hook, for every player trigger, whatever the
	/// subclass then does with it.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			AddToScore();
		}
		ItemOnTriggerEnter (other);
	}
	
	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Player") {
			AddToScore();
		}
		ItemOnCollisionEnter (collision);
	}
	
	private void OnCollisionStay2D(Collision2D collision) {
		ItemOnCollisionStay(collision);
	}
	
	private void OnCollisionExit2D(Collision2D collision) {
		ItemOnCollisionExit (collision);
	}
	
	public virtual void Reset () {
		transform.localPosition = originalPosition;
		transform.localEulerAngles = originalAngles;
		gameObject.SetActive (true);
		// This clears the shared static flag, which unpauses every Item, not only this one.
		pause = false;
	}
	
	protected void AddToScore() {
		foreach (Score score in scores) {
			// Each score grows by scoreStep, which is 1 unless a subclass changes it. A score is
			// passed to ScoreService only when Increase reports a change; Score.Increase returns
			// false for a step of 0.
			if(score.Increase(scoreStep))
				ScoreService.Instance.Update(score);
		}
	}

	#region GameCommandReceiver
	
	protected static bool pause = false;
	
	public override void StartGame() {
		pause = false;
	}

	public override void PauseGame() {
		pause = true;
	}

	public override void ResumeGame() {
		pause = false;
	}

	#endregion

	#region Abstract methods
		
	/*
	 * Called once on Start.
	 */
	protected virtual void OnStart () {
		
	}
	
	/*
	 * Called on every frame.
	 */
	protected virtual void OnUpdate () {
		
	}
	
	/*
	 * Called on trigger.
	 */
	protected virtual void ItemOnTriggerEnter(Collider2D other) {
		
	}
	
	/*
	 * Called on collision.
	 */
	protected virtual void ItemOnCollisionEnter (Collision2D collision) {
		
	}
	
	/*
	 * Called on collision.
	 */
	protected virtual void ItemOnCollisionStay (Collision2D collision) {
		
	}
	
	/*
	 * Called on collision.
	 */
	protected virtual void ItemOnCollisionExit (Collision2D collision) {
		
	}
	#endregion
}
