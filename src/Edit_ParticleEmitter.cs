/*
 * Keeps an inspector-assigned array of particle emitters that its private sizing method iterates
 * over.
 */
using UnityEngine;

public class Edit_ParticleEmitter : MonoBehaviour {
	public ParticleEmitter[] _ParticleEmitters;	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Set_Size(float size)
	{
		foreach(ParticleEmitter ren in _ParticleEmitters)
		{
		}	
	}
}
