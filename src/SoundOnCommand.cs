/// <summary>
/// Executing this command calls SoundOn on the SoundSettings singleton.
/// </summary>
public class SoundOnCommand : Command {

	public override void Execute() {
		SoundSettings.Instance.SoundOn ();
	}
}
