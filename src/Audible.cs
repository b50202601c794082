/*
 * Scales the attached AudioSource's volume by the global sound volume setting, once, when the
 * component starts.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Audible : MonoBehaviour {

	private float originalVolume;

	// Use this for initialization
	void Start () {
		// A zero value means the volume has not been captured yet. For example, a source volume of
		// 0.8 with soundVolume 0.5 gives 0.4.
		if (originalVolume == 0)
						originalVolume = audio.volume;
		SetVolume ();
	}

	private void SetVolume() {
		audio.volume = originalVolume * SoundSettings.Instance.soundVolume;
	}
}
