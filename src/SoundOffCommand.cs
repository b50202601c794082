/// <summary>
/// Executing this command calls SoundOff on the SoundSettings singleton.
/// </summary>
public class SoundOffCommand : Command {

	public override void Execute() {
		SoundSettings.Instance.SoundOff ();
	}
}
