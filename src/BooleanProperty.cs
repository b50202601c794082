/*
 * Gives a boolean view of a GameProperty's string value, which is read and written as the text
 * "true" or "false".
 */
using UnityEngine;

/*
 * A boolean property.
 */
public class BooleanProperty : GameProperty, GamePropertyValue<bool> {

	public BooleanProperty(string name, string value) : base(name, value) {
	}

	public bool GetValue () {
		// Only the exact lowercase text true reads as true; "True", null or any other text gives
		// false.
		if (value == "true")
						return true;
		return false;
	}

	public void SetValue (bool value) {
		if (value)
						this.value = "true";
		else
						this.value = "false";
	}
}
