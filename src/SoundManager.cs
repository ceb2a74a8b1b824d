using System.Collections;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays the game's sounds. The other scripts start these coroutines by name; sounds follow the
/// saved Sound flag and the music follows the Music flag.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioMixer MasterMixer;
	public float CurrentMusicVolume;
	public AudioSource CameraAnnouncer;
	public AudioSource Countdown;
	public AudioSource Win1;
	public AudioSource GameMusic;

	IEnumerator PlayCameraAnnouncer () {
		if (GameManager.GM.Sound) {
			CameraAnnouncer.Play ();
		}
		yield break;
	}

	IEnumerator PlayCountdown () {
		if (GameManager.GM.Sound) {
			Countdown.Play ();
		}
		yield break;
	}

	IEnumerator PlayWin1 () {
		if (GameManager.GM.Sound) {
			Win1.Play ();
		}
		yield break;
	}

	IEnumerator PlayGameMusic () {
		if (GameManager.GM.Music) {
			GameMusic.Play ();
		}
		yield break;
	}
}
