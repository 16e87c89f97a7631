/*
 * Plays one of a list of clips on this object's AudioSource, chosen by index.
 */
using UnityEngine;

public partial class Effect_Sound {

	public void Effect_Sound_Play (int num) {

		// num must be a valid index into sound_clip.
		audio.clip = sound_clip [num];
		audio.Play ();
	}
}
