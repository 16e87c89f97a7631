/*
 * Drives a flame particle emission rate each frame from the attack timers of the
 * Attack_Animals_Dragon on this object's root.
 */
using System;
using UnityEngine;

[Serializable]
public class Flame_Emit : MonoBehaviour
{
	private Attack_Animals_Dragon _Attack_Animals_Dragon;
	public ParticleSystem _ParticleSystem;

	public virtual void Start()
	{
		// Update depends on this lookup, so the root must carry Attack_Animals_Dragon.
		_Attack_Animals_Dragon = (Attack_Animals_Dragon)transform.root.gameObject.GetComponent(typeof(Attack_Animals_Dragon));
	}
	
	public virtual void Update()
	{
		// Truncated to int and capped at 3, e.g. flame_time 4.7 and check_time 2.0 give a rate of
		// 2.
		int emission_rate = (int)(_Attack_Animals_Dragon.flame_time - _Attack_Animals_Dragon.check_time);
		if (emission_rate > 3)
		{
			emission_rate = 3;
		}
		_ParticleSystem.emissionRate = emission_rate;
	}
	
	public virtual void Main()
	{
	}
}
