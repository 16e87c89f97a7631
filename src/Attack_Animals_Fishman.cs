/*
 * Drives a boss monster's per-frame behaviour as a state machine, but only while isControll is
 * set: idle, wander, chase and attack on land or in water, a timed jump into water and climb back
 * out, damage intake and death. Check_State advances the shared check_time and
 * swim_attack_check_time timers, runs the handler for the current Monster_States value, then
 * decides whether to switch between land (monster_pattern 0) and water (monster_pattern 1).
 * Handlers change state by assigning monster_States and zeroing check_time, so each state measures
 * its own duration from entry. Attack_End is the common exit that clears target and attack flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Fishman : MonoBehaviour 
{
	public float		health = 100;
	public float		health_Max = 100;
	float				damage_max;
	public float		walk_speed = 1.0f;
	public float		run_speed = 3.0f;
	public float		attack_Distance = 0.8f;
	public GameObject	BloodEffect;
	Transform			_transform;
	public bool			isControll;
	public float		check_time;
	public AnimationClip idleAnimation;
	public AnimationClip idleAnimation_swim;
	public AnimationClip walkAnimation;
	public AnimationClip walkAnimation_swim;
	public AnimationClip runAnimation;
	public AnimationClip runAnimation_swim;
	public AnimationClip[] attackAnimation;
	public AnimationClip deathAnimation;
	public AnimationClip jump_to_water_Animation;
	bool				jump_to_water_Animation_flag;
	public AnimationClip water_Get_Out_Animation;
	bool				water_Get_Out_Animation_flag;
	public float		runAnimationSpeed = 1.0f;
	float				idle_time = 3;
	float				walk_time = 5;
	float				attack_time = 1;
	Vector3				freePosition;
	Transform			target;
	bool				attack_flag;
	public int			attack_type;
	bool				attack_Check_flag;
	Effect_Sound		effect_Sound;
	GameObject			cameraShake;
	public Monster_States monster_States;
	public int			monster_pattern;
	public float		swim_attack_time = 30.0f;
	public float		swim_attack_delay = 180.0f;
	public float		swim_attack_check_time;
	public int			swim_attack_count = 30;
	int 				swim_attack_count_temp;

	// Use this for initialization
	public virtual void  Start () 
	{
		_transform = transform;
		
		cameraShake = GameObject.FindWithTag("CameraShake");
		
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		
		// Reduces to 10000/360 for any nonzero health_Max, so one hit is capped near 27.78
		// whatever the maximum health is; for example, health_Max 100 gives 100 / 3.6.
		damage_max = health_Max / ( 360 * health_Max / 10000);
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		if(!isControll)
			return;

		Check_State();
	}

	public virtual void Check_State()
	{
		check_time += Time.deltaTime;
		swim_attack_check_time += Time.deltaTime;

		switch(monster_States)
		{
		case Monster_States.Idle:
			Idle();
			break;
		case Monster_States.Walking:
			Warking();
			break;
		case Monster_States.Chasing:
			Chase_Target();
			break;
		case Monster_States.Attack:
			StartCoroutine(Attack());
			break;
		case Monster_States.Jump_to_Water:
			StartCoroutine(Jump_to_Water());
			break;
		case Monster_States.Water_Get_Out:
			Water_Get_Out();
			break;
		}

		// The switch checks run after the handler, so they act on the state the handler just set.
		if(monster_States == Monster_States.Walking)
		{
			Check_Players();
		}
		else if(monster_States == Monster_States.Chasing ||monster_States == Monster_States.Idle)
		{
			// With the defaults, the monster jumps into water after 180 seconds on land and climbs
			// out after 30 seconds in water. Either switch can only begin from Idle or Chasing,
			// never mid-attack or mid-walk.
			if(monster_pattern == 0)
			{
				if(swim_attack_check_time >= swim_attack_delay)
				{
					swim_attack_check_time = 0;
					
					monster_States = Monster_States.Jump_to_Water;
					check_time = 0;
				}
			}
			else
			{
				if(swim_attack_check_time >= swim_attack_time)
				{
					swim_attack_check_time = 0;
					
					monster_States = Monster_States.Water_Get_Out;
					check_time = 0;
				}
			}
		}
	}

	public virtual void Idle()
	{
		if(check_time >= idle_time)
		{
			monster_States = Monster_States.Walking;
			// Random.Range with ints excludes the upper bound, so each offset is an integer from
			// -10 to 9 around the current position.
			freePosition = new Vector3(_transform.position.x + Random.Range(-10,10), _transform.position.y, _transform.position.z + Random.Range(-10,10));

			check_time = 0;
			
			target = null;
			attack_flag = false;
			attack_type = 0;
			attack_Check_flag = false;
					
			// The body is kinematic while idling so it stays still, and it is released here so the
			// walk can move it.
			rigidbody.isKinematic=false;
		}
		else
		{
			if(monster_pattern == 0)
				Set_Animation(idleAnimation, 1.0F );
			else
				Set_Animation(idleAnimation_swim, 1.0F );

			rigidbody.isKinematic=true;
		}
	}

	public virtual void Warking()
	{
		if(check_time >= walk_time)
		{
			monster_States = Monster_States.Idle;
			check_time = 0;
		}
		else
		{
			if(monster_pattern == 0)
				Set_Animation(walkAnimation, 1.0F );
			else
				Set_Animation(walkAnimation_swim, 1.0F );

			RotateTowardsPosition(freePosition, 180);
			
			// Moves along the current facing rather than straight at freePosition, so the path
			// curves as the 180 degrees per second turn catches up.
			rigidbody.MovePosition (_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
		}
	}
	
	public virtual IEnumerator Attack()
	{
		if(target == null)
		{
			Attack_End(Monster_States.Idle);
			yield break;
		}
		
		// Ends the attack once it has lasted as long as the chosen clip.
		if(check_time >= animation[attackAnimation[attack_type].name].length)
		{
			Attack_End(Monster_States.Idle);
			yield break;
		}
		
		if(attack_flag == false)
		{
			animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			
			Set_Animation(attackAnimation[attack_type], 1.0F );

			// Snaps the facing onto the target in one step before the swing starts.
			_transform.Rotate(0, Angle(), 0);
			

			attack_flag = true;
			
			if(attack_type == 0 || attack_type == 2)
				effect_Sound.Effect_Sound_Play(2, false);
			else if(attack_type == 1)
			{
				effect_Sound.Effect_Sound_Play(1, false);

				yield return new WaitForSeconds(1.0f);

				effect_Sound.Effect_Sound_Play(0, false);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			if( ! animation.IsPlaying(attackAnimation[attack_type].name))
			{
				Attack_End(Monster_States.Idle);
				yield break;
			}
			
			if(attack_Check_flag == false)
			{
				if(animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length/2)//카메라 셰이크 타나는 타이밍과 공격 판정을 맞춤
				{
					Debug.Log("Attack_Normal==============================");
					
					attack_Check_flag = true;
					
					// The 45 passed here is a half-angle, so players within 45 degrees to either
					// side of the facing are hit.
					Check_Multiple_Attack(45);
				}
			}
		}
	}

	public virtual IEnumerator Jump_to_Water()
	{
		// Switches to the water pattern at once, which makes Damage keep health at 1 or more from
		// here on.
		monster_pattern = 1;

		if(check_time >= animation[jump_to_water_Animation.name].length)
		{
			Debug.Log("Jump_to_Water============= end");

			monster_States = Monster_States.Chasing;
			jump_to_water_Animation_flag = false;
		}
		else
		{
			if( ! jump_to_water_Animation_flag )
			{
				Debug.Log("Jump_to_Water============= start");

				Set_Animation(jump_to_water_Animation, 1.0F );
				jump_to_water_Animation_flag = true;

				yield return new WaitForSeconds(1.0f);

				effect_Sound.Effect_Sound_Play(0, false);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if( ! animation.IsPlaying(jump_to_water_Animation.name))
					Attack_End(Monster_States.Chasing);
			}
		}
	}

	public virtual void Water_Get_Out()
	{
		// Switches back to the land pattern on entry, so death is possible again.
		monster_pattern = 0;
		Debug.Log("animation[ water_Get_Out_Animation.name ].length: " + animation[ water_Get_Out_Animation.name ].length);

		if(check_time >= animation[water_Get_Out_Animation.name].length)
		{
			Debug.Log("Water_Get_Out============= end");
			
			monster_States = Monster_States.Chasing;
			water_Get_Out_Animation_flag = false;
		}
		else
		{
			if( ! water_Get_Out_Animation_flag )
			{
				Debug.Log("Water_Get_Out============= start");
				
				Set_Animation(water_Get_Out_Animation, 1.0F );
				water_Get_Out_Animation_flag = true;
			}
			else
			{
				if( ! animation.IsPlaying(water_Get_Out_Animation.name))
					Attack_End(Monster_States.Chasing);
			}
		}
	}

	public virtual void Damage(int _damage)
	{
		if(monster_States == Monster_States.Death)
			return;

		// The cap is applied before the transition check below, and damage taken during either
		// transition is discarded without effect.
		if(_damage > damage_max)
			_damage = (int)damage_max;

		if(monster_States == Monster_States.Water_Get_Out ||monster_States == Monster_States.Jump_to_Water)
			return;

		health -= _damage;
		Blood();
	    // In water, health cannot reach zero, so the boss can only die on land.
	    if(monster_pattern == 1 && health <= 0)
			health = 1;

		if(health <= 0)
		{
			gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
			monster_States = Monster_States.Death;
			check_time = 0;
			health = 0;
			StartCoroutine(Death());
		}
		else if(monster_pattern == 0)
		{
			swim_attack_count_temp ++;
			// Every swim_attack_count hits on land (30 by default) forces the swim timer to its
			// delay, so the next Idle or Chasing check sends the boss into the water early.
			if(swim_attack_count_temp >= swim_attack_count)
			{
				swim_attack_count_temp = 0;
				swim_attack_check_time = swim_attack_delay;
			}
		}
	}
	
	public virtual IEnumerator Death()
	{
		Debug.Log("Death======================");
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		
		effect_Sound.Effect_Sound_Play(3, false);
		

		animation[deathAnimation.name].wrapMode = WrapMode.Once;
		Set_Animation(deathAnimation, 1.0F );
		
		// The body is made kinematic only after the death clip has finished and a further three
		// seconds have passed.
		yield return new WaitForSeconds(animation[deathAnimation.name].length + 3.0f);
      rigidbody.isKinematic=true;
	}
	
	public virtual void Blood()
	{
		if(BloodEffect)
		{
			if(_transform == null)
				return;
			Instantiate(BloodEffect, _transform.position + Vector3.up * 0.2f, _transform.rotation);
		}
	}
	
	public virtual void Chase_Target()
	{
		if(target == null)
		{
			Attack_End(Monster_States.Idle);
			return;
		}
		else
		{
			if(monster_pattern == 0)
				Set_Animation(runAnimation, runAnimationSpeed );
			else
				Set_Animation(runAnimation_swim, 1.0F );
			
			float turnAngle = 0;
			Vector3 fwd = Vector3.zero;

			turnAngle = Mathf.Abs(RotateTowardsPosition(target.position, 360));//이동방향 각도
			// Scales speed by how far the target is off the facing: 0 degrees gives full speed, 45
			// gives half, and 90 or more stops forward motion so the boss turns in place.
			float forwardFactor = Mathf.Clamp01( (90 - turnAngle) / 90 );//이동할 속력
			
			fwd = _transform.TransformDirection(Vector3.forward * forwardFactor);
			
			rigidbody.MovePosition (_transform.position + fwd * run_speed * Time.deltaTime);

			
			Vector3 distance = _transform.position - target.position;

			if(attack_Distance >= distance.magnitude)
			{
				monster_States = Monster_States.Attack;
				check_time = 0;
				// Passing speed 0 clamps the turn inside the call to nothing but returns the full
				// angle, which this Rotate then applies so the boss faces the target exactly.
				_transform.Rotate(0, RotateTowardsPosition(target.position, 0),0);
				
				if(monster_pattern == 0)
					attack_type = Random.Range(0, attackAnimation.Length - 1);
				else
					attack_type = attackAnimation.Length - 1;
			}
		}
	}

	public virtual void Check_Players()
	{
		int check_total = 0;
		
		foreach(GameObject obj in Player_Info.users_info)
		{
			if(obj == null)
			{
				continue;
			}
			else
			{
				//**** 몬스터가 자기자신을 추척하는 버그 수정 ****
				if(obj.gameObject.name == gameObject.name)
				{
					continue;
				}


				// The first valid player always becomes the target. For each later one, values 0
				// to 7 out of 0 to 10 (8 of 11) keep whichever of the two is closer, and otherwise
				// the newcomer replaces the target.
				if(check_total > 0 && Random.Range(0, 11) < 8)
				{
					
					target = Swap_Target(target.gameObject, obj.gameObject);
				}
				else
					target = obj.gameObject.transform;

				check_total ++;

				// After each accepted player, values 6 to 10 (5 of 11) stop the scan, so players
				// later in the list are less likely to be considered.
				if(Random.Range(0, 11) > 5)
					break;
			}
		}
		
		if(check_total > 0 && target != null)
		{
			monster_States = Monster_States.Chasing;
			check_time = 0;
		}
	}

	/// <summary>
	/// Shared exit for attack, chase and the water transitions. Zeroing check_time restarts the
	/// timing of the next state, and any effect sound still playing is stopped.
	/// </summary>
	public virtual void Attack_End(Monster_States _status)
	{
		monster_States = _status;
		check_time = 0;
		
		target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		
		rigidbody.isKinematic=false;
		
		effect_Sound.Effect_Sound_Stop();
	}

	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		foreach(GameObject obj in Player_Info.users_info)
		{
			if(obj == null)
			{
				continue;
			}
			else
			{
				//**** 몬스터가 자기자신을 공격하는 버그 수정 ****
				if(obj.gameObject.name == gameObject.name)
				{
					continue;
				}

				
				Vector3 distance = _transform.position - obj.gameObject.transform.position;
				
				Debug.Log("distance============== " + distance.magnitude);
				Debug.Log(" Mathf.Abs( Angle() )============== " + Mathf.Abs( Angle() ));
				// The hit reach is three units beyond the chase stop distance, so 3.8 with the
				// default 0.8, and the angle is measured to each player rather than to the chase
				// target.
				if((attack_Distance + 3.0f) >= distance.magnitude && Mathf.Abs( Angle(obj.transform) ) <= _attack_range )
				{
					gameObject.SendMessage("Send_Damage", obj.gameObject);

				}
			}
		}
	}

	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	{
		// Returns taget_0 when the two distances are equal.
		Vector3 taget_0_Dis = _transform.position - taget_0.gameObject.transform.position;
		Vector3 taget_1_Dis = _transform.position - taget_1.gameObject.transform.position;
		
		GameObject cur_target;
		
		if(taget_0_Dis.magnitude <= taget_1_Dis.magnitude)
			cur_target = taget_0;
		else
			cur_target = taget_1;
		
		return cur_target.transform;
	}

	/// <summary>
	/// Gives the signed yaw to a point in local space: 0 is straight ahead, positive is to the
	/// right, and the range is -180 to 180. The turn applied this frame is clamped to rotateSpeed
	/// times deltaTime, but the unclamped angle is returned.
	/// </summary>
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed) 
	{
		Vector3 delta    = transform.InverseTransformPoint(targetPos);	
		float angle      = Mathf.Atan2(delta.x, delta.z) * Mathf.Rad2Deg;
		float maxStep    = rotateSpeed*Time.deltaTime;
		float newAngle   = Mathf.Clamp(angle, -maxStep, maxStep);	
		transform.Rotate (0, newAngle, 0);
		
		return angle;
    }

	/// <summary>
	/// Uses the same yaw measure as RotateTowardsPosition, returning 0 when there is no target.
	/// </summary>
	public virtual float Angle()
	{
		if(target == null)
			return 0;

		Vector3 delta    = transform.InverseTransformPoint(target.position);	
		float Angle_Check = Mathf.Atan2(delta.x, delta.z) * Mathf.Rad2Deg;
		
		return Angle_Check;
	}

	public virtual float Angle(Transform _target)
	{
		if(_target == null)
			return 0;
		
		Vector3 delta    = transform.InverseTransformPoint(_target.position);	
		float Angle_Check = Mathf.Atan2(delta.x, delta.z) * Mathf.Rad2Deg;
		
		return Angle_Check;
	}

	/// <summary>
	/// Sets the speed on the clip's state before crossfading, and also makes the clip the
	/// component's default. The string overload below leaves the default clip unchanged.
	/// </summary>
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		animation[animation_clip].speed = animation_speed;
		animation.CrossFade(animation_clip);
	}
}
