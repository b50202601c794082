/*
 * A mission that counts as achieved once a given Score's value reaches a goal.
 */
using UnityEngine;

public class MissionScore : Mission {
	
	private int goalScore;
	private Score score;
	
	/// <summary>
	/// Unlike the base constructor, this one takes priority before description; the arguments are
	/// passed on in the base's order.
	/// </summary>
	public MissionScore(int level, int priority, string description, int goalScore, Score score) : base(level, description, priority) {
		GoalScore = goalScore;
		Score = score;
	}

	/*
	 * Score to reach for completing 
	 * mission.
	 */
	public int GoalScore {
		get {
			return goalScore;
		}
		set {
			goalScore = value;
		}
	}

	/*
	 * Score related to this mission.
	 */
	public Score Score {
		get {
			return score;
		}
		set {
			score = value;
		}
	}

	public override bool CheckGoalAchieved () {
		// Reaching the goal exactly counts: a goal of 100 with a score of 100 gives true.
		if (score.Value >= goalScore)
						return true;
		return false;
	}
}
