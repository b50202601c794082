/*
 * Shows one of two sound buttons at scene start: a true SoundState, which SoundSettings.SoundOff
 * stores for muted sound, activates soundUnchecked.
 */
using UnityEngine;

public class GamePropertySettings : MonoBehaviour {
	public GameGUIButton soundChecked;
	public GameGUIButton soundUnchecked;
	public GameGUIButton infiniteModeChecked;
	public GameGUIButton infiniteModeUnchecked;

	private void Start () {
		if (GamePropertyService.Instance.SoundState) {
			soundUnchecked.gameObject.SetActive(true);
			soundChecked.gameObject.SetActive(false);
		} else {
			soundChecked.gameObject.SetActive(true);
			soundUnchecked.gameObject.SetActive(false);
		}
	}
}
