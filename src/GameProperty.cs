using UnityEngine;

/*
 * Property that can be maintained throughout different game scenes.
 */
public abstract class GameProperty {
	
	protected int id;
	protected string name;
	protected string value;
	
	public GameProperty(string name, string value) {
		Name = name;
		// Sets the field directly, with no setter logic.
		this.value = value;
	}

	/*
	 * Unique id of the property. Same as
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
	 * Name of the property.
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
	 * A string value of the property.
	 */
	public string Value {
		get {
			return value;
		}
		set {
			this.value = value;
		}
	}
}
