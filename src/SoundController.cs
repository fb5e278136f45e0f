/*
 * Plays one-shot clips through the AudioSource on its own object; Awake sets Instance.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public static SoundController Instance;

	public AudioClip audioDie;

	void Awake() {
		Instance = this;
	}

	public void PlayAudio(AudioClip clip) {
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
