/*
 * Plays the AudioSource on this object on each touch; Start replaces any assigned source with it.
 */
using UnityEngine;

public class PlayFart : MenuButton {

	public AudioSource source;
	void Start () {
		source = GetComponent<AudioSource>();
	}
		
	public override void OnTouch() {

		Debug.Log("FDSFP");
		source.Play();
	}
}
