/*
 * Toggle infinite mode.
 */
public class SetInfiniteModeCommand : Command {
	
	// The boolean value to assign to infiniteMode.
	public bool propertyValue;

	public override void Execute() {
		// Stores the inspector value in the shared infiniteMode property.
		GamePropertyService.Instance.InfiniteMode = propertyValue;
	}
}
