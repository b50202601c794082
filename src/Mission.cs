using UnityEngine;

/*
 * A task given to the user to be
 * achieved. 
 */
public abstract class Mission : Observable {

	protected int id;
	protected bool goalAchieved;
	protected string description;
	protected int level;
	protected int priority;
	
	/*
	 * Checks if the goal of this mission is achieved.
	 */
	public abstract bool CheckGoalAchieved();
	
	/// <summary>
	/// The id is not set here and is assigned afterward.
	/// </summary>
	public Mission(int level, string description, int priority) {
		Level = level;
		Description = description;
		Priority = priority;
	}

	/*
	 * Id of the mission in database.
	 */
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}
	
	/*
	 * Description given to the user.
	 */
	public string Description {
		get {
			return description;
		}
		set {
			description = value;
		}
	}
	
	/*
	 * Level in which the mission is in.
	 */
	public int Level {
		get {
			return level;
		}
		set {
			level = value;
		}
	}
	
	/*
	 * Priority in which the mission will appear.
	 */
	public int Priority {
		get {
			return priority;
		}
		set {
			priority = value;
		}
	}
	
	/*
	 * If the goal of this mission is achieved.
	 */
	public bool GoalAchieved {
		get {
			return goalAchieved;
		}
		set {
			goalAchieved = value;
		}
	}
}
