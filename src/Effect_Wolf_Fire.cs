/*
 * Switches emission on or off for a set of particle systems and sizes them from this object's x
 * scale. Both happen through methods with no callers shown here.
 */
using UnityEngine;

public class Effect_Wolf_Fire : MonoBehaviour {
	
	public ParticleSystem[] _ParticleSystems;
	
	bool effect_flag;
	
	float effect_size;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Set_Effect_Wolf_Fire (bool flag) {
		
		effect_flag = flag;
		
		for (int i = 0; i < _ParticleSystems.Length; i++) {
			
			_ParticleSystems [i].enableEmission = effect_flag;
		}
	}
	
	/// <summary>
	/// The maxParticles argument is applied unchanged to every system.
	/// </summary>
	void Set_Effect_Wolf_Fire_Size (int maxParticles) {
		
		effect_size = this.transform.localScale.x;
		
		for (int i = 0; i < _ParticleSystems.Length; i++) {

			// With an x scale of 2, lifetime is 2 and size is 2 - 0.5 + 0.4 = 1.9.
			_ParticleSystems [i].startLifetime = effect_size;

			_ParticleSystems [i].startSize = effect_size - 0.5f;

			_ParticleSystems [i].maxParticles = maxParticles;

			_ParticleSystems [i].startSize += 0.4f;
		}
	}
}
