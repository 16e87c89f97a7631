/*
 * Runs the Cerberus boss AI as a state machine over Monster_States_Cerberus. While isControll is
 * set, Update advances the timers and dispatches to one handler per state. Handlers move between
 * states mostly through Attack_End, which also clears per-attack flags, sound and camera shake.
 * The boss idles, wanders to a random point, and picks a player from Player_Info.users_info to
 * chase. It then bites, jump-attacks, breathes flame, or runs a periodic charge sequence that
 * ignores collisions with player layers. Hits are delivered by sending Send_Damage on this
 * GameObject; incoming Damage is capped per hit and ends in Death.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Cerberus  : MonoBehaviour
{
	public float health = 100;
	public float health_Max = 100;
	private float damage_max;
	public float walk_speed = 1.0f;
	public float run_speed = 3.0f;
	public float attack_Distance = 0.8f;
	public GameObject BloodEffect;
	private Transform _transform;
	
	public bool  isControll;
	
	
	/// <summary>
	/// Seconds spent in the current state; reset on each transition and compared against idle_time,
	/// walk_time and clip lengths.
	/// </summary>
	public float check_time;
	
	public AnimationClip[] idleAnimation;
	/// <summary>
	/// Index into idleAnimation: 2 after a jump attack, 1 after a flame, 0 again when idling ends.
	/// It also chooses sound 3 or 4 when Attack_End enters Idle.
	/// </summary>
	public int idleAnimation_type;
	
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip[] attackAnimation;
	public AnimationClip deathAnimation;
	public AnimationClip flameAnimation;
	private bool flameAnimation_flag;
	
	public AnimationClip idleflameAnimation;
	public AnimationClip jump_AttackAnimation;
	private bool jump_AttackAnimation_flag;
	
	public AnimationClip running_AttackAnimation;
	
	
	
	public float runAnimationSpeed = 1.0f;
	
	
	private float idle_time = 3;
	private float walk_time = 5;
	private float attack_time = 1;
	private Vector3 freePosition;
	private Transform target;
	private bool attack_flag;
	public int attack_type;
	private bool attack_Check_flag;
	private Effect_Sound effect_Sound;
	
	private GameObject cameraShake;
	
	public Monster_States_Cerberus monster_States;
	public int monster_pattern;
	
	public SphereCollider body_collider;
	
	public ParticleSystem[] flame_ParticleSystems;
	
	/// <summary>
	/// Charge bookkeeping: count is the size of users_info when a sequence starts, and the temp
	/// counter counts ready passes. The sequence ends in Flame once temp exceeds count. The check
	/// time accumulates every frame and is compared with running_attack_time while Chasing.
	/// </summary>
	public int running_attack_count;
	public int running_attack_count_temp;
	public bool running_attack_ready_flag;
	public float running_attack_time = 180;
	public float running_attack_check_time;
	public void  Start (){
		_transform = transform;
		
		cameraShake = GameObject.FindWithTag("CameraShake");
		effect_Sound = gameObject.GetComponent<Effect_Sound>();
		
		Set_flame_ParticleSystems(0);
		
		// Reduces to 10000 / 360 ≈ 27.8 for any nonzero health_Max, e.g. 100 / (36000 / 10000) =
		// 100 / 3.6, so Damage never takes more than 27 per hit.
		damage_max = health_Max / (360*health_Max / 10000);
	}
	
	public void  Update (){
		if(isControll == false) 
			return;
		
		Check_State();
	}
	
	public void Check_State ()
	{
		// Both timers advance before dispatch, so handlers see this frame's elapsed time.
		check_time += Time.deltaTime;
		running_attack_check_time += Time.deltaTime;
		
		if(monster_States == Monster_States_Cerberus.Idle)
		{
			Idle();
		}
		else if(monster_States == Monster_States_Cerberus.Walking)
		{
			Warking();
		}
		else if(monster_States == Monster_States_Cerberus.Chasing)
		{
			Chase_Target();
		}
		else if(monster_States == Monster_States_Cerberus.Attack)
		{
			Attack();
		}
		else if(monster_States == Monster_States_Cerberus.Flame)
		{
			Flame();
		}
		else if(monster_States == Monster_States_Cerberus.End_Flame)
		{
			End_Flame();
		}
		else if(monster_States == Monster_States_Cerberus.Jump_Attack)
		{
			Jump_Attack();
		}
		else if(monster_States == Monster_States_Cerberus.Jump_Attack_End)
		{
			Jump_Attack_End();
		}
		else if(monster_States == Monster_States_Cerberus.Running_Attack_Ready)
		{
			Running_Attack_Ready();
		}
		else if(monster_States == Monster_States_Cerberus.Running_Attack)
		{
			Running_Attack();
		}
		
		// Second pass after the handler: Walking scans for players every frame, and Chasing starts
		// a charge sequence once running_attack_check_time reaches running_attack_time (180 by
		// default).
		if(monster_States == Monster_States_Cerberus.Walking)
		{
			Check_Players();
		}
		else if(monster_States == Monster_States_Cerberus.Chasing)
		{
			if(running_attack_check_time >= running_attack_time)
			{
				running_attack_check_time = 0;
				Attack_End(Monster_States_Cerberus.Running_Attack_Ready);
			}
		}
	}
	
	public void Idle ()
	{
		if (check_time >= idle_time)
		{
			monster_States = Monster_States_Cerberus.Walking;
			// Wander point up to 10 units away on X and Z; the integer Random.Range excludes its
			// upper bound, so offsets run from -10 to 9.
			freePosition = new Vector3(_transform.position.x + Random.Range(-10,10), _transform.position.y ,_transform.position.z + Random.Range(-10,10));
			check_time = 0;
			target = null;
			attack_flag = false;
			attack_type = 0;
			attack_Check_flag = false;
			rigidbody.isKinematic = false;
			idleAnimation_type = 0;
		}
		else
		{
			Set_Animation(idleAnimation[idleAnimation_type],1);
			// Kinematic while idle so the body isn't pushed around; cleared on leaving Idle.
			rigidbody.isKinematic = true;
		}
	}
	
	public void Warking ()
	{
		if (check_time >= walk_time)
		{
			monster_States = Monster_States_Cerberus.Idle;
			check_time = 0;
		}
		else
		{
			Set_Animation(walkAnimation,1);
			
			// Turns at most 180 degrees per second toward the point, then steps along its own
			// facing at walk_speed rather than straight at the point.
			RotateTowardsPosition(freePosition,180);
			
			int down_speed = -10;
			Vector3 moveDir = _transform.TransformDirection(Vector3.forward) + new Vector3(0,down_speed,0);
			rigidbody.MovePosition(_transform.position + (_transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime));
		}
	}
	
	public void Running_Attack_Ready ()
	{
		// Setup runs once per sequence; ignoring the four player layers lets the charge pass
		// through players until Attack_End restores collisions on Idle.
		if(!running_attack_ready_flag)
		{
			running_attack_ready_flag = true;
			running_attack_count = Player_Info.users_info.Count;
			running_attack_count_temp = 0;
			
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player") , true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1") , true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2") , true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3") , true);
		}
		
		// Attack_End cleared the target, so each pass picks one again; Check_Players leaves the
		// state alone while in Running_Attack_Ready.
		Check_Players();
		
		if(target == null)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else
		{
			// E.g. with 3 entries in users_info, passes with temp 1, 2 and 3 each start a charge,
			// and the fourth pass ends in Flame.
			running_attack_count_temp++;
			if(running_attack_count_temp > running_attack_count)
			{
				Attack_End(Monster_States_Cerberus.Flame);
			}
			else
			{
				monster_States = Monster_States_Cerberus.Running_Attack;
				effect_Sound.Effect_Sound_Play(6,true);
				cameraShake.SendMessage("Set_Shake" , true , SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void Running_Attack ()
	{
		if(target == null)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else
		{
			Set_Animation(running_AttackAnimation,2);
			
			float face_angle;
			Vector3 moveDir;
			// RotateTowardsPosition turns up to 360 degrees per second and returns the full angle
			// to the target. face_Power scales forward speed from 1 when facing the target down to
			// 0 at 90 degrees or more, e.g. 45 degrees gives 0.5.
			face_angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
			
			float face_Power = Mathf.Clamp01((90-face_angle)/90);
			
			moveDir = _transform.TransformDirection(Vector3.forward)* face_Power;
			
			int down_speed = -10;
			Vector3 _moveDir = _transform.TransformDirection(Vector3.forward) + new Vector3(0,down_speed,0);
			rigidbody.MovePosition(_transform.position + (moveDir * run_speed * 2 * Time.deltaTime));
			
			Vector3 distance = _transform.position - target.position;
			// Within 3 units, hits players in a ±45 degree arc and returns to Ready for the next
			// charge; the charge itself moves at double run_speed.
			if(distance.magnitude <= 3)
			{
				Check_Multiple_Attack(45);
				Attack_End(Monster_States_Cerberus.Running_Attack_Ready);
			}
		}
	}
	
	public void Jump_Attack(){
		if(target == null)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else
		{
			// After the clip's length the hit lands and the state moves on. The first frame
			// instead starts the clip, snaps to face the target, and adds a forward force of 800.
			// A rotateSpeed of 0 turns nothing inside the call; the returned angle is applied
			// here.
			if (check_time >= animation[jump_AttackAnimation.name].length)
			{
				idleAnimation_type = 2;
				check_time = 0;
				monster_States = Monster_States_Cerberus.Jump_Attack_End;
				Check_Multiple_Attack(45);
			}
			else if(jump_AttackAnimation_flag == false)
			{
				jump_AttackAnimation_flag = true;
				Set_Animation(jump_AttackAnimation, 1);
				
				if (target != null)
				{
					_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
				}
				rigidbody.AddRelativeForce(Vector3.forward*800);
				
				effect_Sound.Effect_Sound_Play(1,false);
			}
			else if (animation.IsPlaying(jump_AttackAnimation.name) == false)
			{
				Attack_End(Monster_States_Cerberus.Idle);
			}
		}
	}
	
	public void Jump_Attack_End(){
		
		Set_Animation(idleflameAnimation, 1);
		
		// Holds the idle clip just over 0.1 s, then resumes chasing with the target kept.
		if(check_time > 0.1f)
		{
			Attack_End(Monster_States_Cerberus.Chasing);
		}
	}
	
	public void Attack(){
		if (target == null)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else if (check_time >= animation[attackAnimation[attack_type].name].length)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else if (attack_flag == false)
		{
			attack_flag = true;
			// ClampForever holds the last frame instead of stopping, so the check_time test
			// against the clip length is what normally ends the bite.
			animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			Set_Animation(attackAnimation[attack_type], 1);
			
			effect_Sound.Effect_Sound_Play(0,false);
			
			
			_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
		}
		else if (animation.IsPlaying(attackAnimation[attack_type].name) == false){
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else if (attack_Check_flag == false && animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length / 2)
		{
			Debug.Log("Attack_Normal==============================");
			attack_Check_flag = true;
			Check_Multiple_Attack(45);
		}
	}
	
	public void Flame(){
		
		// Every frame of the breath sets emission to the flame clip's length; End_Flame then
		// tapers it.
		Set_flame_ParticleSystems(animation[flameAnimation.name].length);
		
		if(check_time >= animation[flameAnimation.name].length)
		{
			Attack_End(Monster_States_Cerberus.End_Flame);
		}
		else if (flameAnimation_flag == false)
		{
			flameAnimation_flag = true;
			Set_Animation(flameAnimation, 1);
			
			effect_Sound.Effect_Sound_Play(2,false);
		}
		else if (animation.IsPlaying(flameAnimation.name) == false)
		{
			Attack_End(Monster_States_Cerberus.End_Flame);
		}
		else if (attack_Check_flag == false && animation[flameAnimation.name].time >= animation[flameAnimation.name].length / 2)
		{
			Debug.Log("Attack Flame==============================");
			attack_Check_flag = true;
			Check_Multiple_Attack(90);
		}
	}
	
	public void End_Flame(){
		Set_Animation(idleflameAnimation, 1);
		
		// Emission tapers linearly from the clip length to 0 over one more clip length, e.g. a 2 s
		// clip gives 1 after 1 s. At 0 the boss goes back to Walking with idleAnimation_type 1.
		float temp_time = animation[flameAnimation.name].length - check_time;
		if(temp_time <= 0)
		{
			temp_time = 0;
			idleAnimation_type = 1;
			Attack_End(Monster_States_Cerberus.Walking);
		}
		
		Set_flame_ParticleSystems(temp_time);
	}
	
	/// <summary>
	/// Start passes 0 here, so the flames emit nothing until Flame runs.
	/// </summary>
	public void Set_flame_ParticleSystems (float _emissionRate)
	{
		for (var i = 0; i < flame_ParticleSystems.Length; i++)
		{
			flame_ParticleSystems[i].emissionRate = _emissionRate;
		}
	}
	
	public void Damage (int _damage)
	{
		// Ignored once dead, so Death_Boss and Death happen once.
		if (monster_States == Monster_States_Cerberus.Death)
			return;
		
		// E.g. a hit of 50 against a damage_max of about 27.8 becomes 27.
		if(_damage > damage_max)
			_damage = (int)damage_max;
		
		health -= _damage;
		
		Blood();
		if (health <= 0)
		{
			// Death_Boss goes to every component on this GameObject; health is then pinned at 0.
			gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
			monster_States = Monster_States_Cerberus.Death;
			check_time = 0;
			health = 0;
			Death();
		}
	}
	
	/// <summary>
	/// Check_State has no branch for Death, so after this no handler runs and the boss only plays
	/// its death clip at half speed.
	/// </summary>
	public void Death()
	{
		Debug.Log("Death======================");
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		
		effect_Sound.Effect_Sound_Play(5,false);
		
		animation[deathAnimation.name].wrapMode = WrapMode.Once;
		Set_Animation(deathAnimation, 0.5f);
	}
	
	public void Blood()
	{
		if(BloodEffect)
		{
			if (_transform == null)
				return;
			// Spawns BloodEffect 0.2 units above the pivot with the boss's rotation.
			Instantiate(BloodEffect, (_transform.position + (Vector3.up * 0.2f)), _transform.rotation);
		}
	}
	
	public void Chase_Target ()
	{
		if (target == null)
		{
			Attack_End(Monster_States_Cerberus.Idle);
		}
		else
		{
			Set_Animation(runAnimation, runAnimationSpeed);
			
			float face_angle;
			Vector3 moveDir;
			face_angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
			
			float face_Power = Mathf.Clamp01((90-face_angle)/90);
			
			moveDir = _transform.TransformDirection(Vector3.forward)* face_Power;
			
			int down_speed = -10;
			Vector3 _moveDir = _transform.TransformDirection(Vector3.forward) + new Vector3(0,down_speed,0);
			rigidbody.MovePosition(_transform.position + (moveDir * run_speed * Time.deltaTime));
			
			Vector3 distance = _transform.position - target.position;
			// Within attack_Distance, starts a bite with a random clip index; between 2x and 3x
			// attack_Distance, starts a jump attack; otherwise keeps chasing. With the default 0.8
			// these bands are ≤ 0.8 and 1.6 to 2.4.
			if (attack_Distance >= distance.magnitude)
			{
				monster_States = Monster_States_Cerberus.Attack;
				check_time = 0;
				
				_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
				
				attack_type = Random.Range(0,attackAnimation.Length);
			}
			else if (attack_Distance*3 >= distance.magnitude && attack_Distance*2 <= distance.magnitude)
			{
				monster_States = Monster_States_Cerberus.Jump_Attack;
				check_time = 0;
				
				_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
			}
		}
	}
	
	public void Check_Players ()
	{
		var attack_count = 0;
		
		// Skips null entries and this object, matched by name. After the first candidate, there is
		// an 8 in 11 chance to keep whichever of the current and new targets is closer; otherwise
		// the new one is taken. After each candidate, a 5 in 11 chance stops the scan.
		foreach (GameObject attack_target in Player_Info.users_info)
		{
			if (attack_target == null)
			{
				continue;
			}
			else if(attack_target.gameObject.name == gameObject.name)
			{
				continue;
			}
			else
			{
				if(attack_count > 0 && Random.Range(0,11) < 8)
				{
					target = Swap_Target(target.gameObject, attack_target.gameObject);
				}
				else
				{
					target = attack_target.gameObject.transform;
				}
				attack_count++;
				
				if(Random.Range(0,11)>5)
				{
					break;
				}
			}
		}
		
		if(attack_count > 0 && target != null)
		{
			// In Running_Attack_Ready only the target changes; in any other state, finding a
			// target starts Chasing.
			if(monster_States != Monster_States_Cerberus.Running_Attack_Ready)
			{
				monster_States = Monster_States_Cerberus.Chasing;
				check_time = 0;
				
				effect_Sound.Effect_Sound_Play(6, true, 0.8f);
			}
		}
	}
	
	public void Attack_End (Monster_States_Cerberus _status)
	{
		monster_States = _status;
		check_time = 0;
		// Only Chasing keeps its target; every other state has to pick one again through
		// Check_Players.
		if(_status != Monster_States_Cerberus.Chasing)
			target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		rigidbody.isKinematic = false;
		flameAnimation_flag = false;
		jump_AttackAnimation_flag = false;
		
		effect_Sound.Effect_Sound_Stop();
		
		// Idle and Flame end a charge sequence so the next one redoes its setup; Idle also
		// restores player collisions.
		if(monster_States == Monster_States_Cerberus.Idle || monster_States == Monster_States_Cerberus.Flame)
		{
			running_attack_ready_flag = false;
		}
		
		if(monster_States == Monster_States_Cerberus.Idle)
		{
			
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player") , false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1") , false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2") , false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3") , false);
			
			if(idleAnimation_type == 0)
				effect_Sound.Effect_Sound_Play(3,false);
			else
				effect_Sound.Effect_Sound_Play(4,false);
		}
		
		cameraShake.SendMessage("Set_Shake" , false , SendMessageOptions.DontRequireReceiver);
	}
	
	
	
	
	
	
	
	public void Check_Multiple_Attack (int _attack_range)
	{
		float half_attack_Distance = 0;
		
		foreach (GameObject attack_target in Player_Info.users_info)
		{
			
			if (attack_target == null)
			{
				continue;
			}
			else if(attack_target.gameObject.name == gameObject.name)
			{
				continue;
			}
			else
			{
				var distance = _transform.position - attack_target.gameObject.transform.position;
				
				Debug.Log("distance============== "+distance.magnitude);
				Debug.Log(" Mathf.Abs( Angle() )============== "+ Mathf.Abs( Angle() ) );
				
				if(monster_States == Monster_States_Cerberus.Flame)
					half_attack_Distance = 10;
				
				// A player is hit within attack_Distance + 3 (plus 10 in Flame) and within
				// _attack_range degrees of the boss's facing, e.g. 3.8 units with the default, or
				// 13.8 for flame.
				if (distance.magnitude <= attack_Distance + 3 + half_attack_Distance && Mathf.Abs( Angle(attack_target.transform) ) <= _attack_range )
				{
					gameObject.SendMessage("Send_Damage", attack_target.gameObject);
				}
			}
			
		}
	}
	
	public Transform Swap_Target (GameObject taget_0 , GameObject taget_1)
	{
		var distance_0 = _transform.position - taget_0.gameObject.transform.position;
		var distance_1 = _transform.position - taget_1.gameObject.transform.position;
				
		// Ties go to taget_0.
		var result_Target = distance_0.magnitude <= distance_1.magnitude? taget_0 : taget_1;
		
		return result_Target.transform;
	}
	
	/// <summary>
	/// Returns the signed yaw to targetPos in degrees, positive to the right, but turns by at most
	/// rotateSpeed * deltaTime.
	/// </summary>
	public float RotateTowardsPosition ( Vector3 targetPos , float rotateSpeed )
	{
		// Compute relative point and get its angle (from not-moving up vector)
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		var angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		// Clamp it with the max rotation speed
		var maxRotation = rotateSpeed * Time.deltaTime;
		var clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		// Rotate
		transform.Rotate(0, clampedAngle, 0);
		
		return angle;
	}
	
	public float Angle ()
	{
		if (target == null)
		{
			return 0;
		}
		else
		{
			// Compute relative point and get its angle (from not-moving up vector)
			Vector3 relative = transform.InverseTransformPoint(target.position);
			return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
	}
	
	
	/// <summary>
	/// Same angle as RotateTowardsPosition, computed without turning; a null target gives 0.
	/// </summary>
	public float Angle (Transform _target)
	{
		if (_target == null)
		{
			return 0;
		}
		else
		{
			// Compute relative point and get its angle (from not-moving up vector)
			Vector3 relative = transform.InverseTransformPoint(_target.position);
			return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
	}
	
	
	/// <summary>
	/// Unlike the string overload, this also sets animation.clip, so it names the last clip chosen
	/// here.
	/// </summary>
	public void Set_Animation (AnimationClip animation_clip , float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}
	
	
	public void Set_Animation (string animation_clip , float animation_speed)
	{
		animation[animation_clip].speed = animation_speed;
		animation.CrossFade(animation_clip);
	}
	
}
