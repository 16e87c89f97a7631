/*
 * Runs a Chimera boss as a per-frame state machine, active only while isControll is set. The
 * remote component sets it on the master and clears it on clients. Check_State advances check_time
 * and dispatches on monster_States. Idle waits and then picks a walk point, Walking wanders and
 * looks for players, Chasing runs at a target, Attack plays a chain of attack clips, and
 * Stomp_Attack plays one stomp. Attack_End resets the shared attack fields and sets the next
 * state. Damage caps each hit and switches to Death when health runs out.
 */
using UnityEngine;
using System;

using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Attack_Animals_Chimera : MonoBehaviour
{
	public float health = 100;
	public float health_Max = 100;
	/// <summary>
	/// Cap on a single hit, computed in Start.
	/// </summary>
	private float damage_max;
	
	public float walk_speed = 1.0f;
	public float run_speed = 3.0f;
	public float attack_Distance = 0.8f;

	public AnimationClip[] idleAnimation;
	public int idleAnimation_type;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip[] attackAnimation;
	public float[] attackAnimation_speed;
	public AnimationClip deathAnimation;
	public float runAnimationSpeed = 1.0f;
	
	public AnimationClip stomp_AttackAnimation;
	private bool stomp_AttackAnimation_flag;
	
	private Transform _transform;

	/// <summary>
	/// Seconds spent in Idle and in Walking before switching.
	/// </summary>
	private float idle_time = 3;
	private float walk_time = 5;
	private float attack_time = 1;

	private Vector3 freePosition;
	private Transform target = null;
	
	/// <summary>
	/// attack_flag records whether the current clip has started, and attack_Check_flag records
	/// whether its hit test has run, so each runs once per clip.
	/// </summary>
	private bool attack_flag;
	public int attack_type = 0;
	private bool attack_Check_flag;
	
	private Effect_Sound effect_Sound;
	private GameObject cameraShake;

	public bool isControll;

	/// <summary>
	/// Seconds since the last state change or chain step. It is reset to 0 on each transition and
	/// is also streamed to clients.
	/// </summary>
	public float check_time;

	//Monster States
	public Monster_States_Chimera monster_States;

	//Body
	public SphereCollider body_collider;
	
	public GameObject BloodEffect;
	
	//attack
	private int attack_min = 0;
	/// <summary>
	/// Chasing picks a random index range in attackAnimation. Attack plays index attack_min +
	/// attack_cur and increments attack_cur until the index passes attack_max.
	/// </summary>
	private int attack_max = 0;
	private int attack_cur = 0;
	
	// Use this for initialization
	public virtual void Start ()
	{
		_transform = transform;

		cameraShake = GameObject.FindWithTag("CameraShake");

		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		
		// The formula reduces to 10000 / 360, about 27.8, for any nonzero health_Max. Damage
		// truncates it to 27 when clamping.
		damage_max = health_Max / (360 * health_Max / 10000);		
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		// Clients skip all behavior; their state and animation come from the network component.
		if(!isControll)
			return;	

		Check_State();
	}

	
	//Check state one
	public virtual void Check_State()
	{
		check_time += Time.deltaTime;
		
		if(monster_States == Monster_States_Chimera.Idle)
			Idle ();
		else if(monster_States == Monster_States_Chimera.Walking)
			Warking ();
		else if(monster_States == Monster_States_Chimera.Chasing)
			Chase_Target();
		else if(monster_States == Monster_States_Chimera.Attack)
			Attack();
		else if(monster_States == Monster_States_Chimera.Stomp_Attack)
			Stomp_Attack();
		
		// Runs after the dispatch and only while still Walking, so a walk that just timed out into
		// Idle does not search for players.
		if(monster_States == Monster_States_Chimera.Walking)
			Check_Players();
	}
	
	public virtual void Idle ()
	{
		// The integer Random.Range(-10, 10) gives offsets from -10 to 9 on x and z. Entering
		// Walking clears the target and attack fields and makes the body non-kinematic again.
		if(check_time >= idle_time)
		{
			monster_States = Monster_States_Chimera.Walking;	
			
			freePosition = new Vector3(_transform.position.x + UnityEngine.Random.Range(-10, 10), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-10, 10));
		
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
			Set_Animation(idleAnimation[idleAnimation_type], 1);
			
			// The body is kinematic while idle, so physics does not move it.
			rigidbody.isKinematic = true;

		}
	}
	
	public virtual void Warking()
	{
		if(check_time >= walk_time)
		{
			monster_States = Monster_States_Chimera.Idle;
			
			check_time = 0;
		}
		else
		{
			Set_Animation(walkAnimation, 1);
			
			// Turns at most 180 degrees per second toward the point while moving along the current
			// forward, so the path curves toward the point.
			RotateTowardsPosition(freePosition, 180); 
			
			rigidbody.MovePosition (_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
		}
	}
	
	//Stomp_Attack
	public virtual void Stomp_Attack()
	{
		// The stomp ends when check_time reaches the clip length or when the clip stops playing,
		// whichever happens first.
		if(check_time >= animation[stomp_AttackAnimation.name].length)
			Attack_End(Monster_States_Chimera.Idle);
		else
		{
			if(attack_flag == false)
			{
				attack_flag = true;
				Set_Animation(stomp_AttackAnimation, 1.3f);
			}
			else
			{
				if(animation.IsPlaying(stomp_AttackAnimation.name) == false)
				{
					Attack_End(Monster_States_Chimera.Idle);
					return;
				}	

				if(attack_Check_flag == false)
				{
					// Hits are tested once, when the clip passes its halfway point, against
					// players within 45 degrees of forward.
					if(animation[stomp_AttackAnimation.name].time >= animation[stomp_AttackAnimation.name].length/2)
					{
						attack_Check_flag = true;
						Check_Multiple_Attack(45);
					}
				}				
			}

			// The integer range picks a sound index from 1 to Length - 1, and this is called on
			// every frame of the stomp.
			effect_Sound.Effect_Sound_Play_isPlaying(UnityEngine.Random.Range(1, attackAnimation.Length), false);
		}
	}
	
	public virtual void Attack()
	{			
		if(target == null)
		{
			Attack_End(Monster_States_Chimera.Idle);
			return;
		}
		
		// Each elapsed clip advances the chain. With min 1 and max 2, clips 1 and 2 play, then the
		// index reaches 3 and the chain ends in Idle. With min equal to max, one clip plays,
		// attack_cur is 1, and the chain ends in Stomp_Attack.
		if(check_time >= animation[attackAnimation[attack_type].name].length)
		{
			attack_cur++;
			
			if((attack_min+attack_cur) > attack_max)
			{					
				UnityEngine.Debug.Log("Attack ================================== " + attack_max);
				
				if(attack_cur <= 1)
					Attack_End(Monster_States_Chimera.Stomp_Attack);
				else
					Attack_End(Monster_States_Chimera.Idle);
									
				return;
			}
			else
			{
				check_time = 0;
				
				attack_type = attack_min+attack_cur;
					
				attack_flag = false;
				attack_Check_flag = false;
			}				
		}

		if(attack_flag == false)
		{						
			attack_flag = true;
			
			// ClampForever holds the clip on its last frame rather than ending it, which leaves
			// check_time to decide when the chain advances.
			animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			
			Set_Animation(attackAnimation[attack_type], attackAnimation_speed[attack_type]);
			
			// Attack sounds use attack_type + 1, leaving index 0 for the idle sound played by
			// Attack_End.
			effect_Sound.Effect_Sound_Play(attack_type+1, false);
			
			
			
			// A speed of 0 makes RotateTowardsPosition turn nothing but return the full angle, so
			// this Rotate snaps the body to face the target.
			_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
		}
		else
		{
			if(animation.IsPlaying(attackAnimation[attack_type].name) == false)
			{
				Attack_End(Monster_States_Chimera.Idle);
				return;
			}
			
			if(attack_Check_flag == false)
			{
				if(animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length/2)
				{
					UnityEngine.Debug.Log("Attack_Normal==============================");
					attack_Check_flag = true;
					Check_Multiple_Attack(45);
				}
			}
		}		
	}
	
	/// <summary>
	/// Hits are ignored once dead. A hit of 50 is cut to 27 by damage_max. When health reaches 0,
	/// Death_Boss is sent to this object's components before the death animation starts.
	/// </summary>
	public virtual void Damage(int _damage)
	{

		if(monster_States == Monster_States_Chimera.Death)
			return;
		
		if(_damage > damage_max)
			_damage = (int)damage_max;

		health -= _damage;

		Blood();

		if(health <= 0)
		{
			gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);

			monster_States = Monster_States_Chimera.Death;
			check_time = 0;
			health = 0;


			Death();
		}
	}

	public virtual void Death()
	{
		UnityEngine.Debug.Log("Death======================");
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";

		effect_Sound.Effect_Sound_Play(6, false);
		
		animation[deathAnimation.name].wrapMode = WrapMode.Once;
		Set_Animation(deathAnimation, 0.5f);
	}
	
	public virtual void Blood()
	{
		if(BloodEffect)
		{
			// _transform is assigned in Start, so blood requested earlier is skipped.
			if(_transform == null)
				return;

			Instantiate(BloodEffect, _transform.position + Vector3.up*0.2f, _transform.rotation);
		}
	}

	
	public virtual void Chase_Target()
	{
		if(target == null)
		{
			Attack_End(Monster_States_Chimera.Idle);
			return;
		}
		
		
		Set_Animation(runAnimation, runAnimationSpeed);
		
		
		float angle;
		Vector3 moveDirection;
		
		// Turns at up to 360 degrees per second. Forward speed falls with the angle to the target:
		// 0 degrees gives full speed, 45 gives half, and 90 or more gives 0, so the boss turns in
		// place when the target is to the side or behind.
		angle = Mathf.Abs(RotateTowardsPosition(target.position, 360)); 
		
		float speed = Mathf.Clamp01((90-angle)/90);
		
		moveDirection = _transform.TransformDirection(Vector3.forward*speed);
		
		rigidbody.MovePosition (_transform.position + moveDirection*run_speed * Time.deltaTime);


		Vector3 distance = _transform.position - target.position;


		// Within twice attack_Distance (1.6 with the defaults), a chain is picked with attack_min
		// in 0 to Length - 1 and attack_max from attack_min to Length - 1.
		if(distance.magnitude <= attack_Distance*2)
		{
			monster_States = Monster_States_Chimera.Attack;
			
			attack_min = UnityEngine.Random.Range(0, attackAnimation.Length);	
			attack_max = UnityEngine.Random.Range(attack_min, attackAnimation.Length);
			attack_cur = 0;
			attack_type = attack_min;
			check_time = 0;
			
			_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
		}
	}
	
	public virtual void Check_Players()
	{
		// The first valid player becomes the target. For each later player there is an 8-in-11
		// chance to keep the nearer of the two, and otherwise that player is taken outright. After
		// each player there is a 5-in-11 chance to stop scanning.
		int count = 0;
		
		foreach(GameObject player in Player_Info.users_info)
		{
			if(player == null)
				continue;
			
			if(player.gameObject.name == gameObject.name)
				continue;
			
			if(count > 0 && UnityEngine.Random.Range(0, 11) < 8)				
			{
				target = Swap_Target(target.gameObject, player.gameObject);
			}
			else
			{
				target = player.gameObject.transform;
			}
			
			count++;
			
			if(UnityEngine.Random.Range(0, 11) > 5)
			{
				break;
			}
		}
		
		if(count > 0 && target != null)
		{
			monster_States = Monster_States_Chimera.Chasing;				
			check_time = 0;
		}
	}
	
	/// <summary>
	/// Every state exit from an attack resets the target, the per-clip flags, the chain indices and
	/// the running sound. Only a move to Idle plays idle sound 0.
	/// </summary>
	public virtual void Attack_End(Monster_States_Chimera _status)
	{				
		monster_States = _status;
		check_time = 0;
		
		target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		
		rigidbody.isKinematic = false;
		
		effect_Sound.Effect_Sound_Stop();
		
		attack_min = 0;
		attack_max = 0;
		attack_cur = 0;
		
		stomp_AttackAnimation_flag = false;
		
		if(monster_States == Monster_States_Chimera.Idle)
			effect_Sound.Effect_Sound_Play(0, false);
	}
		
	/// <summary>
	/// Damage reaches players within attack_Distance + 7 (7.8 by default) and within the given
	/// number of degrees of forward. Send_Damage uses SendMessage's default of requiring a
	/// receiver.
	/// </summary>
	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		foreach(GameObject player in Player_Info.users_info)
		{
			if(player == null)
				continue;
			
			if(player.gameObject.name == gameObject.name)
				continue;
						
			Vector3 distance = _transform.position- player.gameObject.transform.position;
			
			if(distance.magnitude > attack_Distance + 7)
				continue;
			
			if(Mathf.Abs(Angle(player.transform)) > _attack_range)
				continue;
			
			gameObject.SendMessage("Send_Damage", player.gameObject);
		}
	}
	
	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	{
		
		Vector3 distance_0 = _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1 = _transform.position - taget_1.gameObject.transform.position;
		
		// On equal distances, the first object is kept.
		GameObject taget = (distance_0.magnitude <= distance_1.magnitude)?taget_0:taget_1;
		
		return taget.transform;
	}
		
	
	/// <summary>
	/// Returns the full signed angle in degrees, positive to the right, while turning at most
	/// rotateSpeed * deltaTime. For example, with a target 90 degrees to the right, a speed of 180
	/// and deltaTime 0.02, the body turns 3.6 degrees and the method returns 90.
	/// </summary>
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z)* Mathf.Rad2Deg;
		
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		
		transform.Rotate(0, clampedAngle, 0);
		
		return angle;
	}
	
	/// <summary>
	/// Same angle calculation without turning, returning 0 when there is no target.
	/// </summary>
	public virtual float Angle()
	{	
		if(target == null)
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(target.position);
		float angle = Mathf.Atan2(relative.x, relative.z)* Mathf.Rad2Deg;
		
		return angle;
	}
	
	//my angle
	public virtual float Angle(Transform _target)
	{	
		if(_target == null)
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(_target.position);
		float angle = Mathf.Atan2(relative.x, relative.z)* Mathf.Rad2Deg;
		
		return angle;
	}
	
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		// animation.clip is recorded here so the network component can stream the current clip
		// name.
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}
	
	/// <summary>
	/// The by-name overload used on clients sets speed and cross-fades but leaves animation.clip
	/// unchanged.
	/// </summary>
	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		animation[animation_clip].speed = animation_speed;
		animation.CrossFade(animation_clip);
	}
	
}
