/*
 * The game's music player, found by the tag GameController. It lives on across scene loads, and a
 * second one that a scene brings along removes itself, so the menu always finds exactly one.
 * StartMusic plays the music unless it already plays; StopMusic stops it.
 */
using UnityEngine;

public class soundforever : MonoBehaviour {

	private AudioSource audio;

	void Awake () {
		if (GameObject.FindGameObjectsWithTag ("GameController").Length > 1) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		audio = GetComponent<AudioSource> ();
	}

	public void StartMusic () {
		if (!audio.isPlaying) {
			audio.Play ();
		}
	}

	public void StopMusic () {
		audio.Stop ();
	}
}
