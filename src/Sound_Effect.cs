/*
 * Plays this object's `AudioSource` when it receives `Play`.
 */
using UnityEngine;

public class Sound_Effect : MonoBehaviour {
	
	private AudioSource audiosource;
	
	void Start () {
		audiosource = GetComponent<AudioSource>();
	}
	
	void Play(){		
		audiosource.Play();
	}
}
