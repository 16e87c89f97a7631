/*
 * Plays one of a list of clips on this object's AudioSource, chosen by index.
 */
using UnityEngine;

public class Effect_Sound : MonoBehaviour {

	public AudioClip[] sound_clip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Effect_Sound_Play (int num) {

		// num must be a valid index into sound_clip.
		audio.clip = sound_clip [num];
		audio.Play ();
	}
}
