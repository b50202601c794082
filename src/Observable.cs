/*
 * Something that can be observed.
 */
public abstract class Observable {
}
