/*
 * A property whose value can be read and set as a T.
 */
public interface GamePropertyValue<T> {
	T GetValue ();

	void SetValue (T value);
}
