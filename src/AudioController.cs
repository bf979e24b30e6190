/*
 * Plays random combat sounds through the object's AudioSource. A Player-tagged collider entering
 * its trigger plays one hit clip and one grunt clip, and the two play methods each play one random
 * attack or yell clip. Raising playStanceSound plays the stance clip once. A saved "Sound"
 * preference of 1 silences every path here except the stance clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour {
	AudioSource audio;
	public List<AudioClip> attackSounds;
	public List<AudioClip> hitSounds;
	public List<AudioClip> gruntsSounds;
	public List<AudioClip> yellSounds;
	public AudioClip stanceSound;
	public bool playStanceSound;

	void Start () {
		audio = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Clearing the flag right after playing means each raise of playStanceSound gives a single
	/// play, however long it was set.
	/// </summary>
	void LateUpdate () {
		if (playStanceSound) {
			audio.PlayOneShot (stanceSound);
			playStanceSound = false;
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Player") {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				return;
			}
			// The integer Random.Range excludes its upper bound, so index covers every clip in the
			// list and never goes one past the end.
			int index = Random.Range (0, hitSounds.Count);
			audio.PlayOneShot (hitSounds [index]);
			index = Random.Range (0, gruntsSounds.Count);
			audio.PlayOneShot (gruntsSounds [index]);
		}
	}

	void playAttackSound () {
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			return;
		}
		int index = Random.Range (0, attackSounds.Count);
		audio.PlayOneShot (attackSounds [index]);
	}

	void playYellSound () {
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			return;
		}
		int index = Random.Range (0, yellSounds.Count);
		audio.PlayOneShot (yellSounds [index]);
	}
}
