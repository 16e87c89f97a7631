/*
 * Plays damage sounds through child `AudioSource`s, one per call.
 */
using UnityEngine;

public class Sound_Effect_Damage : MonoBehaviour {
	
	private AudioSource[] audiosource;
	
	void Start () {
		audiosource = GetComponentsInChildren<AudioSource>();		
	}
	
	public void Play(){
		
		int i = 0;
		// Picks the first idle source so overlapping hits can layer; when all sources are busy,
		// nothing plays.
		while (i < audiosource.Length) {
			if(!audiosource[i].isPlaying){	
				audiosource[i].Play();	
				break;
			}			
			i++;
		}
	}
}
