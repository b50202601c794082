/*
 * Plays a looping playlist and mutes or unmutes all audio, storing the choice through
 * GamePropertyService as SoundState, where true means muted. PlayMusic runs every frame. It
 * applies the mute to AudioListener and starts the next clip whenever the source stops.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(AudioSource))]
public class SoundSettings : MonoBehaviour {
	public enum State {MUTE, SOUND}

	[RangeAttribute(0f, 1f)] [SerializeField]
	public float musicVolume = 0.8f;

	[RangeAttribute(0f, 1f)] [SerializeField]
	public float soundVolume = 1.0f;
	public bool destroyOnLoad = true;
	[Header("Sound settings")]
	public List<AudioClip> playlist;

	private State soundState = State.SOUND;
	private int currentMusic = 0;

	private static SoundSettings instance;
	public static SoundSettings Instance {
		get {
			return instance;
		}
	}

	public State SoundState {
		get {
			return soundState;
		}
	}

	private void Awake () {
		if (instance == null) {
			instance = this;
			if (!destroyOnLoad) {
				DontDestroyOnLoad(transform.gameObject);
			}
		} else if (this != instance) {
			// The older instance gives way unless both it and the newcomer persist across scene
			// loads, in which case the newcomer is destroyed.
			if (destroyOnLoad || instance.destroyOnLoad) {
				Destroy(instance.gameObject);
				instance = this;
				if (!destroyOnLoad) {
					DontDestroyOnLoad(transform.gameObject);
				}
			} else {
				Destroy(transform.gameObject);
			}
		}
		audio.Pause();
	}

	private void Start () {
		if (GamePropertyService.Instance.SoundState) {
			SoundOff();
		} else {
			SoundOn();
		}
	}

	private void Update () {
		PlayMusic();
	}

	private void PlayMusic () {
		if (soundState == State.MUTE) {
			// Pausing the listener and zeroing its volume silences the other audio sources as
			// well, not only the music.
			AudioListener.pause = true;
			AudioListener.volume = 0;
		} else {
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}

		if (playlist.Count > 0) {
			audio.volume = musicVolume;
			// While muted the paused clip is kept, so unmuting plays it again.
			if (soundState == State.SOUND && !audio.isPlaying) {
				// The index wraps here, before use, so after the last clip the first plays next.
				if (currentMusic >= playlist.Count) {
					currentMusic = 0;
				}
				audio.clip = playlist[currentMusic];
				audio.Play();
				currentMusic++;
			}
		}
	}

	public void SoundOff () {
		soundState = State.MUTE;
		audio.Pause();
		GamePropertyService.Instance.SoundState = true;
	}

	public void SoundOn () {
		soundState = State.SOUND;
		audio.Play();
		GamePropertyService.Instance.SoundState = false;
	}
}
