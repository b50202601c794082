using UnityEngine;

/*
 * Current score being achieved by the user.
 */
public abstract class Score {
	
	protected int id;
	protected int value;
	protected string name;

	protected Score() {

	}
	
	/*
	 * Unique id of the score. Same as
	 * from the database.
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
	 * The score itself.
	 */
	public int Value {
		get {
			return value;
		}
		set {
			this.value = value;
		}
	}
	
	/*
	 * Name of the score.
	 */
	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}
	
	/*
	 * Increases the score by a value n.
	 * Returns false for n = 0, meaning nothing
	 * needs to be saved.
	 */
	public virtual bool Increase(int n) {
		// Value is added even when n is 0; the result only reports whether anything needs saving.
		value += n;
		if (n != 0)
			return true;
		return false;
	}
}
