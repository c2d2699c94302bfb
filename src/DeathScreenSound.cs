/*
 * Plays the sound whenever the object is enabled, except the first time.
 */
using UnityEngine;

public class DeathScreenSound : MonoBehaviour {
	public AudioSource asrc;
	private bool first = true;

	private void OnEnable() {
		if(first) {
			first = false;
		} else {
			asrc.Play();
		}
	}
}
