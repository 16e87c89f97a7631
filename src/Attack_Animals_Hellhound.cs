/*
 * Drives a networked hellhound boss that idles, wanders, chases and bites nearby players, then
 * dies through a death animation. Update runs only once isControll is set and start_flag was set
 * in Start by the stored raid-boss choice. Check_State is a state machine on status (0 idle, 1
 * wander, 2 chase, 3 attack, -99 dead), and check_time is the one timer that every state reads and
 * resets. Players are spotted only while wandering. Damage clamps each hit, and reaching zero
 * health starts the Death coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Hellhound : MonoBehaviour
{							
	//==============================
	//==============================Animation
	public float health = 100;
	public float health_Max = 100;
	/// <summary>
	/// Largest damage one hit can deal, set in Start; health_Max cancels out, so it is always
	/// 10000/360 ≈ 27.78, which the int cast in Damage turns into 27.
	/// </summary>
	private float damage_max;
	public GameObject BloodEffect;
	
	public AnimationClip[] idleAnimation;
	private int idleAnimation_cur;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip attackAnimation;
	public AnimationClip[] attackAnimation_Ex;
	
	public float runAnimationSpeed = 1f;
	public float attackAnimationSpeed = 1f;
	
	public AnimationClip deathAnimation;
	
	//==============================
	//==============================Status
	public int status;

	//==============================
	//==============================Move
	public float walk_speed = 1f; 
	public float run_speed = 2.0f; 
	public float watch_Distance = 30;
	public float attack_range = 45;
	public float attack_Distance = 0.8f;
	
	public float OtherAnimals_Distance = 30;
	
	CharacterController characterController;
	Transform _transform;

	float check_time;
	public float idle_time = 3;
	float walk_time = 5;
	public float attack_time = 8;
	public float attack_damage_point = 2;
	
	Vector3 freePosition;
	Transform 	target;
	
	//==============================
	//==============================Attack
	bool attack_flag;
	bool attack_Check_flag;
	Quaternion temp_attack_rotation;
	
	public bool isControll;	//Control Start Flag
	
	public bool start_flag;
	
	Effect_Sound effect_Sound;
	/// <summary>
	/// Any collision between the Animal layer and the two ragdoll layers is turned off, so once
	/// Death moves this object to Ragdoll_No_Eat it no longer collides with living animals.
	/// </summary>
	public virtual void  Start (){
	
		_transform = transform;
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Animal"), LayerMask.NameToLayer("Ragdoll"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Animal"), LayerMask.NameToLayer("Ragdoll_No_Eat"), true);	//Ragdoll No Eating
		
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
		
        //Idle
        idleAnimation_cur = Random.Range(0, idleAnimation.Length);
        Set_Animation(idleAnimation[idleAnimation_cur], Random.Range(0.8f, 1.5f));
	    
	    // Each hound gets its own speed: with the default 2 this is a float between 1 and 3.
	    run_speed = Random.Range(run_speed - 1, run_speed + 1);
		runAnimationSpeed = Random.Range(0.8f, 1.1f);
		
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		
		string raid_boss = PlayerPrefs.GetString("LOAD_RAID_BOSS");
	
		// Unless this key holds exactly "Hellhound", start_flag stays false, so Update and Damage
		// do nothing.
		if(raid_boss == "Hellhound")
			start_flag = true;
	    
	    // Example: health_Max 100 gives 100 / (36000/10000) = 100 / 3.6 ≈ 27.78.
	    damage_max = health_Max / ((360*health_Max)/10000);
	}

	public virtual void  Update() {
		if(!isControll)	return;		//Use Control Flag
		if(!start_flag)	return;
		
		Check_State();
	}

	public virtual void Check_State ()
	{
		check_time += Time.deltaTime;
		
		if(status == 0)
		{
			if(check_time >= idle_time)
			{
				status = 1;
				check_time = 0;
				// Picks a wander point up to 10 units away on x and z while keeping the current
				// height.
				freePosition = new Vector3(transform.position.x + Random.Range(-10, 10), _transform.position.y, _transform.position.z + Random.Range(-10, 10));
				
				//Idle
		        idleAnimation_cur = Random.Range(0, idleAnimation.Length);
			}
			else
			{
				//Idle
		        Set_Animation(idleAnimation[idleAnimation_cur], Random.Range(0.8f, 1.5f));
			}
		}
		else if(status == 1)
		{
			// Wandering lasts walk_time seconds and then returns to idle; while in this state
			// Check_Players runs every frame.
			if(check_time >= walk_time)
			{
				status = 0;
				check_time = 0;
			}
			else
			{
				Set_Animation(walkAnimation, 1);
				
				RotateTowardsPosition(freePosition, 120);
				
				int using_gravity = -10;
				Vector3 moveDirection = transform.TransformDirection(Vector3.forward) + new Vector3(0, using_gravity, 0);
				// Moves forward at walk_speed while turning toward freePosition at 120 degrees per
				// second at most.
				rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
			}
		}
		else if(status == 2)
		{
			Chase_Target();
		}
		else if(status == 3)
		{
			Attack();
		}
		
		if(status == 1)
			Check_Players();
	}
	
	/// <summary>
	/// Of all players within watch_Distance, keeps the nearest as target by comparing each new one
	/// with the current pick, and skips any player whose name matches this object's name.
	/// </summary>
	public virtual void Check_Players ()
	{
		int count = 0;
	
		foreach(GameObject _user in Player_Info.users_info)
		{
			if(_user == null ) 	continue;
			
			if(_user.gameObject.name == gameObject.name)
				continue;
			
			Vector3 distance = _transform.position - _user.gameObject.transform.position;
			
			if(distance.magnitude <= watch_Distance)
			{
				if(count > 0)
				{
					target = Swap_Target(target.gameObject, _user.gameObject);
				}
				else
				{
					target = _user.gameObject.transform;
				}
				
				count++;
			}
		}
		
		if(count > 0)
		{
			status = 2;
			check_time = 0;

			// Later idle playback uses index 2, so idleAnimation needs at least three clips.
			idleAnimation_cur = 2;
		}
	}
	
	public virtual Transform Swap_Target (GameObject taget_0, GameObject taget_1 )
	{
		Vector3 distance_0 = _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1 = _transform.position - taget_1.gameObject.transform.position;
		
		GameObject temp_target = (distance_0.magnitude <= distance_1.magnitude) ? taget_0 : taget_1;	//Nearest target
		
		return temp_target.transform;
	}
	
	/// <summary>
	/// Runs for a single frame: once it has moved, the hound either switches to attack when inside
	/// attack_Distance or goes back to wandering and drops the target.
	/// </summary>
	public virtual void Chase_Target ()
	{
		if(target == null)
		{
			status = 0;
			target = null;
			return;
		}
	
		Set_Animation(runAnimation, runAnimationSpeed);
	
		float angle = 180;
		Vector3 relativePos;
		relativePos = new Vector3();
		
		angle = Mathf.Abs(RotateTowardsPosition(target.position, 120));
		
		
		// Speed falls as the target moves off to the side, for example 45 degrees gives 0.5 and 90
		// degrees or more gives 0, so the hound turns before it runs.
		var speedModifier = Mathf.Clamp01((90 - angle) / 90);
		relativePos = transform.TransformDirection( Vector3.forward * speedModifier );
		
		int using_gravity = -10;
		Vector3 moveDirection = transform.TransformDirection(Vector3.forward) + new Vector3(0, using_gravity, 0);
		rigidbody.MovePosition(transform.position + (relativePos * run_speed * Time.deltaTime));
		
		Vector3 attack_distance = _transform.position - target.position;
		if(attack_Distance >= attack_distance.magnitude)
		{
			status = 3;
		}
		else
		{
			status = 1;
			target = null;
		}
	}

	/// <summary>
	/// Between bites it turns toward the target and plays walk while its rotation keeps changing,
	/// or idle once it stops. Every attack_time seconds it starts a random clip from
	/// attackAnimation_Ex.
	/// </summary>
	public virtual void Attack ()
	{
		if(target == null)
		{
			Attack_End();
			return;
		}
		
		if( animation.IsPlaying(attackAnimation.name) == false)
		{
			if(target != null)
			{
				Vector3 relative = _transform.InverseTransformPoint(target.position);
				var angle = Mathf.Atan2 (relative.x, relative.z) * Mathf.Rad2Deg * Time.deltaTime;
				transform.Rotate(0,angle,0); 
			}
			
			if(temp_attack_rotation != transform.rotation)
				Set_Animation(walkAnimation, 1);
			else
			{
				if( animation.IsPlaying(walkAnimation.name) || animation.IsPlaying(attackAnimation.name) == false)
					Set_Animation(idleAnimation[idleAnimation_cur], Random.Range(0.8f, 1.5f));
			}
		}
		
		temp_attack_rotation = transform.rotation;
		
		if(attack_flag == false)
		{
			if(check_time >= attack_time)
			{
				check_time = 0;
				// Overwrites attackAnimation, so the IsPlaying and timing checks below follow the
				// clip chosen here.
				attackAnimation = attackAnimation_Ex[Random.Range(0, attackAnimation_Ex.Length)];	
				Set_Animation(attackAnimation, 1);	//Attack
				attack_flag = true;
				attack_Check_flag = false;
				
				effect_Sound.Effect_Sound_Play(0, false);
			
				// RotateTowardsPosition turns nothing with speed 0 but returns the full angle, so
				// this line makes the hound face the target at once.
				_transform.Rotate(0,RotateTowardsPosition(target.position, 0),0); 
			}	
		}
		
		if(target !=null)
		{
			Vector3 _distance = _transform.position - target.position;
	
			if(attack_flag == true && attack_Check_flag == false)
			{
				// The hit lands once, at 1/attack_damage_point of the clip; the default 2 means
				// halfway through.
				if(animation[attackAnimation.name].time >= animation[attackAnimation.name].length/attack_damage_point)
				{
					attack_Check_flag = true;

					Debug.Log("distance.magnitude: " + _distance.magnitude);
					Debug.Log("attack_Distance: " + attack_Distance);
					Debug.Log("Mathf.Abs( Angle(): " + Mathf.Abs( Angle() ) + " / " + attack_range);
					
					// Damage is sent only when the target is within attack_Distance and no more
					// than attack_range degrees off the forward direction.
					if(_distance.magnitude <= attack_Distance && Mathf.Abs(Angle()) <= attack_range && target)
						gameObject.SendMessage("Send_Damage",  target.gameObject);
				}
			}
			else
			{
				if(attack_flag == false && _distance.magnitude > attack_Distance)
					Attack_End();
			}
		}
		
		if(attack_flag == true)
		{
			// The attack ends when the clip reaches its length or stops playing, which puts the
			// hound back into idle.
			if(animation[attackAnimation.name].time >= animation[attackAnimation.name].length || animation.IsPlaying(attackAnimation.name) == false)
				Attack_End();
		}
	}
	
	public virtual void Attack_End()
	{
		status = 0;
	
		check_time = 0;
		
		target = null;
		
		attack_Check_flag = false;
		attack_flag = false;
		
		rigidbody.isKinematic = false;
	}
	
	public virtual void Damage (int _damage)
	{
		// Hits are ignored once dead (-99) or when the boss was never started.
		if(status == -99 || start_flag == false) return;
		
		if(_damage > damage_max)
			_damage = (int)damage_max;
		
		health -= _damage;
		
		Blood();
		
		if(health <= 0)
		{
			gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
			
			// Status -99 matches none of the branches in Check_State and blocks further Damage
			// calls, so the death runs only once.
			status = -99;
			
			health = 0;
			
			StartCoroutine_Auto(Death());
		}
	}

	public virtual void Blood ()
	{
		if(BloodEffect)
			Instantiate(BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation);
	}
	
	public virtual IEnumerator Death ()
	{
		Debug.Log("Death======================");
	
		if(target)
		target.SendMessage("_TriggerExit", SendMessageOptions.DontRequireReceiver);	
		
		Set_Animation(deathAnimation, 0.8f);
		
		// Moving to this layer and tag turns the body into a ragdoll that animals pass through,
		// because of the collision rules set in Start.
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		
		gameObject.tag = "Ragdoll";

		effect_Sound.Effect_Sound_Play(1, false);
		
		yield return new WaitForSeconds(3);
		
		PhotonNetwork.Destroy(gameObject);
	}
	
	/// <summary>
	/// Returns the full signed angle to targetPos in degrees (positive is to the right) but turns
	/// at most rotateSpeed * deltaTime degrees this frame.
	/// </summary>
	public virtual float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed )
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z)*Mathf.Rad2Deg;
		
		// now clamp it
    	var clampedAngle = Mathf.Clamp(angle, -rotateSpeed * Time.deltaTime, rotateSpeed * Time.deltaTime);
    	
    	transform.Rotate(0,clampedAngle,0); 
		
		return angle;
	}

	public virtual float Angle ()
	{
		Vector3 relative = transform.InverseTransformPoint(target.position);
		float angle = Mathf.Atan2(relative.x, relative.z)*Mathf.Rad2Deg;
		
		return angle;
	}
    
    /// <summary>
    /// The clip must exist as a state in the Animation component; its speed is set before
    /// crossfading.
    /// </summary>
    public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
    {
	    animation[animation_clip.name].speed = animation_speed;	
	    animation.clip = animation_clip;	
        animation.CrossFade(animation_clip.name);
    }
}
