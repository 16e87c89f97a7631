/*
 * Runs a networked boss monster as a state machine that advances every frame. While isControll is
 * set, Update calls Check_State, which advances two timers and hands off to the handler for
 * monster_States. Each handler plays an animation, moves the rigidbody and chooses the next state.
 * Wandering leads through Check_Players to chasing and chained melee attacks. After
 * running_attack_time of chasing comes a charge that ends in a stomp. Every attack exit goes
 * through Attack_End, which clears the shared target, flags and timer, and lethal damage hands the
 * body to the controller found in the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Golem : MonoBehaviour
{
	
	// ###############################################################################
	// 스코어 정보.
	// ###############################################################################
	public float	health					= 100;						// 현재 체력.
	public float	health_Max				= 100;						// 최대 체력.
	private float	damage_max;											// 한방에 닳는 체력.
	// 몬스터
	// 이동은 중력을 제외한 나머지 축을 고정해서 MovePosition로 이동.
	public float	walk_speed				= 1;                        	// 걷기 속도.
	public float	run_speed				= 3;                        	// 뛰어 속도.
	public float	attack_Distance			= 0.8f;                     	// 최대 공격 가능 거리.
	public	GameObject	BloodEffect;										// 혈흔 이펙트.
	private Transform	_transform;											// 트랜스폼.
	public 	bool	isControll				= false;
	/// <summary>
	/// Seconds spent in the current state; each handler compares it with its own limit, and each
	/// transition resets it to 0.
	/// </summary>
	public	float	check_time				= 0;
	
	public	AnimationClip[]			idleAnimation;							// 기본 애니매이션 - Type, Animation.
	public 	int 					idleAnimation_type;
	public	AnimationClip			walkAnimation;							// 걷기 애니매이션.
	public	AnimationClip			runAnimation;							// 뛰기 애니매이션.
	public	AnimationClip[]			attackAnimation;               			// 공격 애니매이션 - Animation.
	public	float[]					attackAnimation_speed;             	// 공격 애니매이션 - Speed.
	public	Attack_Animals_Golem_Controller	attack_Animals_Golem_Controller;	// Golem 컨트롤러
	public	AnimationClip			running_AttackAnimation;				// 뛰는 애니매이션.
	public	float					runAnimationSpeed		= 1;			// 뛰는 애니매이션 속도
	
	public	AnimationClip			stomp_Attack_ReadyAnimation;			// 기둥 공격 - 준비
	public	AnimationClip			stomp_AttackAnimation;					// 기둥 공격 - 공격
	private bool					stomp_Attack_ReadyAnimation_flag		= false;
	private bool					stomp_AttackAnimation_flag				= false;
	
	// ###############################################################################
	// 행동 변수 정보.
	// ###############################################################################
	private	float	idle_time				= 3;                        	// 기본 대기 시간.
	private	float	walk_time				= 5;                        	// 걷기 대기 시간.
	private	float	attack_time				= 1;						// 공격 대기 시간.
	private Vector3								freePosition;				// 가야할 포인트.
	private Transform							target;                     // 현재 공격 대상의 위치.	
	private bool								attack_flag 			= false;				// 공격 함수 실행 되는 조건 함수 Ready <- -> Play
	public 	int									attack_type				= 0;					// 몬스터 공격 유형.		
	private bool								attack_Check_flag 		= false;					// 몬스터 공격 확인.
	// 사운드 관련
	private Effect_Sound						effect_Sound;
	// 카메라 쉐이크
	private GameObject							cameraShake;
	
	// ###############################################################################
	// 상태 변수.
	// ###############################################################################
	public  Monster_States_Golem				monster_States			= Monster_States_Golem.Idle;					// 몬스터 상태.
	public  int									monster_pattern			= 0;					// 몬스터 상태.
	public	CapsuleCollider						body_collider;                                    	// 본체 콜라이더.
	
	public int									running_attack_count			= 0;
	public int									running_attack_count_temp		= 0;
	public	bool								running_attack_ready_flag;
	public float								running_attack_time				= 180;
	/// <summary>
	/// Accumulates on every controlled frame in any state, but only Chasing tests it against
	/// running_attack_time and resets it, so time spent in other states also counts toward the next
	/// charge.
	/// </summary>
	public float								running_attack_check_time;
	
	// 몬스터__패턴
	private int									attack_min				= 0;
	private int									attack_max				= 0;
	private int									attack_cur				= 0;	
	
	void Start ()
	{
		_transform					= transform;
		// 카메라 쉐이크
		cameraShake					= GameObject.FindWithTag("CameraShake");
		// 이펙트 - 사운드
		effect_Sound				= this.gameObject.GetComponent(typeof(Effect_Sound)) as Effect_Sound;
		// health_Max cancels out, so for any non-zero value the cap is 10000/360, about 27.78.
		// With 100 it is 100/3.6, and Damage truncates it to 27.
		damage_max					= health_Max/(360*health_Max/10000);
	} // Start.
	
	void Update()
	{
		// With isControll false the golem is frozen: no timers advance and no state runs.
		if(isControll == false)		return;
		
		Check_State();
	} // Update.
	
	/// <summary>
	/// Attack and Stomp_Attack get a fresh coroutine every frame they are active; attack_flag is
	/// set before the first yield, so later copies skip the setup and only do the halfway hit check
	/// and the end checks.
	/// </summary>
	public virtual void Check_State()
	{
		// 공격 상태 확인.
		check_time			+= Time.deltaTime;
		// 말 잇는 경우 상태 계속 확인.
		running_attack_check_time	+= Time.deltaTime;
		
		// 기본 상태.
		if(monster_States == Monster_States_Golem.Idle)					Idle();
		else if(monster_States == Monster_States_Golem.Walking)			Warking();			
		else if(monster_States == Monster_States_Golem.Chasing)			Chase_Target();
		else if(monster_States == Monster_States_Golem.Attack)			StartCoroutine(Attack());
		else if(monster_States == Monster_States_Golem.Running_Attack_Ready)		Running_Attack_Ready();
		else if(monster_States == Monster_States_Golem.Running_Attack)		Running_Attack();
		else if(monster_States == Monster_States_Golem.Stomp_Attack_Ready)		Stomp_Attack_Ready();
		else if(monster_States == Monster_States_Golem.Stomp_Attack)	StartCoroutine(Stomp_Attack());
		

		// A wandering golem looks for players every frame; a chasing one switches to the charge
		// once running_attack_time seconds (180 by default) have accumulated.
		if(monster_States == Monster_States_Golem.Walking)				Check_Players();	
		else if(monster_States == Monster_States_Golem.Chasing)
		{
			if(running_attack_check_time >= running_attack_time)
			{
				running_attack_check_time	= 0;
				Attack_End(Monster_States_Golem.Running_Attack_Ready);
			}
		}
	} // Check_State
	
	
	
	/// <summary>
	/// Holds position kinematically for idle_time seconds, then picks a wander point and clears any
	/// leftover attack state before walking.
	/// </summary>
	public virtual void Idle()
	{
		if(check_time >= idle_time) 
		{
			monster_States			= Monster_States_Golem.Walking;
			// Integer Random.Range excludes its upper bound, so each horizontal offset runs from
			// -10 to 9.
			freePosition			= new Vector3(_transform.position.x + Random.Range(-10,10), _transform.position.y, _transform.position.z + Random.Range(-10,10)); // 가야할 포인트.
			check_time				= 0;
			target 					= null;
			attack_flag 			= false;
			attack_type				= 0;
			attack_Check_flag 		= false;
			this.rigidbody.isKinematic = false;
			idleAnimation_type		= 0;
		}
		else
		{
			Set_Animation(idleAnimation[idleAnimation_type], 1);
			this.rigidbody.isKinematic = true;
		}

	} // Idle.
	
	/// <summary>
	/// Walks straight ahead at walk_speed while turning toward freePosition at up to 180 degrees
	/// per second; after walk_time it goes back to Idle whether or not the point was reached.
	/// </summary>
	public virtual void Warking()
	{
		if(check_time >= walk_time) 
		{
			monster_States	= Monster_States_Golem.Idle; 
			check_time		= 0;
		}
		else
		{
			Set_Animation(walkAnimation, 1);
			RotateTowardsPosition(freePosition, 180);	
			
			rigidbody.MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
		}
	} // Warking.

	/// <summary>
	/// Turns off collisions between the golem's layer and the four player layers so the charge
	/// passes through players; Attack_End turns them back on only when it ends in Idle.
	/// </summary>
	public virtual void Running_Attack_Ready()
	{
		Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player"), true);
		Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
		Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
		Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
		
		// Picks a target without switching to Chasing, because Check_Players returns early in this
		// state.
		Check_Players();
		
		// 공격 가능한 타겟이 없으면.
		if(target == null)		Attack_End(Monster_States_Golem.Idle);
		else 					monster_States = Monster_States_Golem.Running_Attack;
	} // Running_Attack_Ready.
	
	/// <summary>
	/// Plays the wind-up on the first call only. When check_time reaches the clip length it moves
	/// to Stomp_Attack; if the clip stops before then, the stomp is dropped for Idle.
	/// </summary>
	public virtual void Stomp_Attack_Ready()
	{
		if(check_time >= animation[stomp_Attack_ReadyAnimation.name].length)
		{
			Attack_End(Monster_States_Golem.Stomp_Attack);
		}
		else if(stomp_Attack_ReadyAnimation_flag == false)
		{
			stomp_Attack_ReadyAnimation_flag	= true;
			Set_Animation(stomp_Attack_ReadyAnimation, 1);
			effect_Sound.Effect_Sound_Play(0, false);
		}
		else if(this.animation.IsPlaying(stomp_Attack_ReadyAnimation.name) == false)
		{
			Attack_End(Monster_States_Golem.Idle);
		}
	} // Stomp_Attack_Ready

	
	/// <summary>
	/// Same timing scheme as Attack. The first call plays the clip and, one second later, shakes
	/// the camera and plays sound 1. Later calls hit everyone within 45 degrees once, after the
	/// clip passes its halfway point. The state ends in Idle when check_time reaches the clip
	/// length or the clip stops.
	/// </summary>
	public virtual IEnumerator Stomp_Attack()
	{
		if(check_time >= animation[stomp_AttackAnimation.name].length)
		{
			Attack_End(Monster_States_Golem.Idle);
			yield break;
		} // 끝.
		else if(attack_flag == false)
		{
			attack_flag					= true;
			Set_Animation(stomp_AttackAnimation, 1);
			yield return new WaitForSeconds(1);
			cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
			effect_Sound.Effect_Sound_Play(1, false);
		} // 공격 중간 전에 공격 처리..
		else
		{
			if(this.animation.IsPlaying(stomp_AttackAnimation.name) == false)
			{
				Attack_End(Monster_States_Golem.Idle);
				yield break;
			} // 공격 애니메이션 끝.
			
			if(attack_Check_flag == false && animation[stomp_AttackAnimation.name].time >= animation[stomp_AttackAnimation.name].length/2)
			{
				attack_Check_flag	= true;
				
				// attack =============================================
				Check_Multiple_Attack(45);
			}
		} // 공격 체크는 ++ 에니매이션을 반 정도 진행 하고 나서..
	} // 이쪽 꽃기 Stomp_Attack

	
	
	/// <summary>
	/// Charges at twice run_speed and hits anything in front every 0.8 seconds. Once within
	/// attack_Distance of the target, it hits once more and moves to the stomp wind-up.
	/// </summary>
	public virtual void Running_Attack()
	{
		if(target == null)		Attack_End(Monster_States_Golem.Idle);
		else
		{
			Set_Animation(running_AttackAnimation,1.5f);
			
			float angle;
			Vector3 dir;
			
			angle 					= Mathf.Abs(RotateTowardsPosition(target.position, 360));
			// Forward speed falls off with the bearing to the target: 0 degrees gives 1, 45 gives
			// 0.5, and 90 or more gives 0, so a golem facing away turns in place before moving.
			float forwardness		= Mathf.Clamp01((90-angle)/90);
			
			dir 					= _transform.TransformDirection(Vector3.forward * forwardness);
			
			rigidbody.MovePosition(_transform.position + dir * run_speed*2 * Time.deltaTime);
			
			
			Vector3 distance		= _transform.position - target.position;	
			// 만약 공격 거리 이하면 연결되는 공격 방향으로 넘어감.
			if(attack_Distance >= distance.magnitude)
			{
				Check_Multiple_Attack(45);
				Attack_End(Monster_States_Golem.Stomp_Attack_Ready);
			}	
			else
			{
				if(check_time >= 0.8f)
				{
					check_time			= 0;
					Check_Multiple_Attack(45);
					effect_Sound.Effect_Sound_Play(Random.Range(2, 7), false);
				}
			}
		} // 공격 할 타겟..
		
	} // Running_Attack.
	
	
	/// <summary>
	/// Plays attack clips attack_min through attack_max in turn, each lasting its clip length in
	/// check_time, and deals one hit per clip at its halfway point.
	/// </summary>
	public virtual IEnumerator Attack()
	{
		if(target == null)
		{
			Attack_End(Monster_States_Golem.Idle);
			yield break;
		} // 타겟 없다면.
		else if(check_time >= animation[attackAnimation[attack_type].name].length)
		{
			attack_cur++;
			// Example: attack_min 2 with attack_max 2 ends after one clip with attack_cur 1 and
			// goes to the stomp wind-up. attack_min 1 with attack_max 3 plays types 1, 2 and 3,
			// then ends with attack_cur 3 in Idle. Only a single-clip sequence leads to the stomp.
			if(attack_min + attack_cur > attack_max)
			{
				Debug.Log("Attack ================================== "+attack_max);
				if(attack_cur <= 1)
					Attack_End(Monster_States_Golem.Stomp_Attack_Ready);
				else
					Attack_End(Monster_States_Golem.Idle);
				
				
				yield break;
			}
			
			check_time 				= 0;
			attack_type				= attack_min+attack_cur;
			attack_flag 			= false;
			attack_Check_flag 		= false;
		} // 공격 끝.
		
		if(attack_flag == false)
		{
			attack_flag 										= true;
			
			// ClampForever holds the last frame, so the clip keeps playing until check_time
			// reaches its length instead of stopping and triggering the Idle exit below.
			animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			
			Set_Animation(attackAnimation[attack_type], attackAnimation_speed[attack_type]);
			
			// RotateTowardsPosition with speed 0 only measures the bearing, and rotating by that
			// full angle snaps the golem to face the target.
			_transform.Rotate(0, RotateTowardsPosition(target.position, 0) ,0);
			// 특수 공격
			if(attack_type == 3)
			{
				yield return new WaitForSeconds(1);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
				effect_Sound.Effect_Sound_Play(1, false);
			}
			else
				effect_Sound.Effect_Sound_Play(Random.Range(2, 7), false);
		} // 공격 준비
		else
		{
			if(this.animation.IsPlaying(attackAnimation[attack_type].name) == false)
			{
				Attack_End(Monster_States_Golem.Idle);
				yield break;
			} // 공격 끝.
			
			if(attack_Check_flag == false && animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length/2)
			{
				Debug.Log("Attack_Normal==============================");
				
				attack_Check_flag	= true;
				
				// attack =============================================
				Check_Multiple_Attack(45);
			}
		} // 공격 준비 후 일정 시간이 지난 뒤(공격 행동이 일어나는 시점)..
	} // 공격 Attack.
	
	/// <summary>
	/// Ignores hits once dead and caps each hit at damage_max. On reaching zero it sends Death_Boss
	/// to components on this object before handing off to Death.
	/// </summary>
	public virtual void Damage(int _damage)
	{
		if(monster_States == Monster_States_Golem.Death)		return;
		
		if(_damage > damage_max)	_damage			= (int)damage_max;
		
		health		-= _damage;
		Blood();

		if(health <= 0)
		{
			this.gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);					
			monster_States						= Monster_States_Golem.Death;
			check_time							= 0;
			health								= 0;
			Death();
		}
	} // 데미지..
	
	public virtual void Death()
	{
		Debug.Log("Death======================");
		Search_Attack_Animals_Golem_Controller();
		
		// Without a controller in the scene the body is neither replaced nor removed.
		if(attack_Animals_Golem_Controller != null)
		{
			attack_Animals_Golem_Controller.Destroy_Golem(transform);
			PhotonNetwork.Destroy(this.gameObject);
		}
		
	} // Death.
	
	public virtual void Blood()
	{
		if(BloodEffect)
		{
			if(_transform == null)				return;
			
			Instantiate(BloodEffect, _transform.position+Vector3.up*0.2f, _transform.rotation);
		}
	} // Blood.
	
	/// <summary>
	/// Runs toward the target at run_speed. At twice attack_Distance it starts an attack chain with
	/// a random window of clip indices and snaps to face the target.
	/// </summary>
	public virtual void Chase_Target()
	{
		// 타겟이 없으면.
		if(target == null)		Attack_End(Monster_States_Golem.Idle);
		else
		{
			Set_Animation(runAnimation, runAnimationSpeed);
			
			float angle;
			Vector3 dir;
			
			angle 					= Mathf.Abs(RotateTowardsPosition(target.position, 360));
			float forwardness		= Mathf.Clamp01((90-angle)/90);
			
			dir 					= _transform.TransformDirection(Vector3.forward * forwardness);
			
			rigidbody.MovePosition(_transform.position + dir * run_speed * Time.deltaTime);
			Vector3 distance		= _transform.position - target.position;	
			// 만약 공격 거리 이하면 연결되는 공격 방향으로 넘어감.
			if(attack_Distance*2 >= distance.magnitude)
			{
				monster_States		= Monster_States_Golem.Attack;
				// Integer Random.Range excludes its maximum, so both bounds are valid indices and
				// attack_max is never below attack_min.
				attack_min			= Random.Range(0,attackAnimation.Length);
				attack_max			= Random.Range(attack_min,attackAnimation.Length);
				attack_cur			= 0;
				attack_type			= attack_min;
				check_time			= 0;
				
				_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
			}	
		}
	} // Chase_Target
	
	
	/// <summary>
	/// Walks the shared player list, skipping empty slots and any object with the golem's own name.
	/// </summary>
	public virtual void Check_Players()
	{
		int		index					= 0;		// 현재 정리 된 수.
		
		foreach(GameObject	value in	Player_Info.users_info)
		{
			if(value == null)	continue;
			
			// 자기 자신인 경우 넘어감.
			if(value.gameObject.name	== this.gameObject.name)	continue;
			
			// The first player found becomes the target. For each later one, 8 of 11 rolls keep
			// the closer of the two, and the rest take the new one outright.
			if(index > 0 && Random.Range(0, 11) < 8)
			{
				target					= Swap_Target(target.gameObject, value.gameObject);
			}
			else
			{
				target					= value.gameObject.transform;
			}
			
			index++;
			
			// After each candidate, 5 of 11 rolls stop the scan, so players later in the list are
			// considered less often.
			if(Random.Range(0,11)>5)
			{
				break;
			}
		}
		
		// 달리는 공격 준비 중에는 이동하지 않음.
		if(monster_States == Monster_States_Golem.Running_Attack_Ready) return;
		
		// Switching to Chasing here is what ends Walking.
		if(index > 0 && target != null)
		{
			monster_States				= Monster_States_Golem.Chasing;
			check_time					= 0;
		}
	} // Check_Players.
	
	
	/// <summary>
	/// Single exit for every attack and chase. It sets the next state and clears the timer, target,
	/// attack indices and stomp flags, so the next state starts fresh.
	/// </summary>
	public virtual void Attack_End(Monster_States_Golem	_status)
	{
		monster_States						= _status;
		check_time							= 0;
		target 								= null;
		attack_flag 						= false;
		attack_type 						= 0;
		attack_Check_flag 					= false;
		this.rigidbody.isKinematic 			= false;
		effect_Sound.Effect_Sound_Stop();
		
		attack_min							= 0;
		attack_max							= 0;
		attack_cur							= 0;
		
		
		stomp_Attack_ReadyAnimation_flag	= false;
		stomp_AttackAnimation_flag			= false;

		// Going back to Idle also restores the player collisions turned off by the charge and
		// plays closing sound 7.
		if(monster_States == Monster_States_Golem.Idle)
			running_attack_ready_flag			= false;
		
		
		// 공격 끝나면..
		if(monster_States == Monster_States_Golem.Idle)
		{
			Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player"), false);
			Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_1"), false);
			Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_2"), false);
			Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("Player_3"), false);
			
			effect_Sound.Effect_Sound_Play(7, false);
		}
	} // Attack_End.

	
	/// <summary>
	/// Sends Send_Damage to this golem's own components for every player within attack_Distance
	/// plus 5 units and within _attack_range degrees either side of its facing, so several players
	/// can be hit at once.
	/// </summary>
	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		foreach(GameObject	value in	Player_Info.users_info)
		{
			if(value == null)	continue;

			if(value.gameObject.name	== this.gameObject.name)	continue;
			
			Vector3	distance			= _transform.position - value.gameObject.transform.position;
			
			if(distance.magnitude > attack_Distance+5)	continue;
			else if(Mathf.Abs(Angle(value.transform)) > _attack_range)	continue;
			else 
			{
				// 데미지 주기.
				this.gameObject.SendMessage("Send_Damage", value.gameObject);
			}
		}           
	} // Check_Multiple_Attack

	/// <summary>
	/// Returns whichever of the two is nearer, favouring taget_0 on a tie.
	/// </summary>
	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	{
		Vector3 distance_0	= _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1	= _transform.position - taget_1.gameObject.transform.position;
		
		GameObject	result	= distance_0.magnitude <=	distance_1.magnitude ? taget_0 : taget_1;
		
		return result.transform;
	} // Swap_Target
	
	/// <summary>
	/// Returns the signed yaw to targetPos in degrees, positive to the right, but turns by at most
	/// rotateSpeed times the frame time. A target at local (1, 0, 1) gives 45; at speed 180 with a
	/// 0.02 s frame, the golem turns only 3.6 degrees.
	/// </summary>
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative 		= transform.InverseTransformPoint(targetPos);
		float angle 			= Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation 		= rotateSpeed*Time.deltaTime;
		float clampedAngle 		= Mathf.Clamp(angle, -maxRotation, maxRotation);
		
		transform.Rotate(0, clampedAngle, 0);				
		
		return angle;
	} // RotateTowardsPosition
	
	/// <summary>
	/// Same bearing as RotateTowardsPosition without turning; returns 0 when there is no target.
	/// </summary>
	public virtual float Angle()
	{
		if(target == null)	return 0;
		
		Vector3 dir 				= transform.InverseTransformPoint(target.position);
		float angle 				= Mathf.Atan2(dir.x, dir.z)*Mathf.Rad2Deg;
		
		return angle;
	} // Angle
	
	public virtual float Angle(Transform _target)
	{
		if(_target == null)	return 0;
		
		Vector3 dir 				= transform.InverseTransformPoint(_target.position);
		float angle 				= Mathf.Atan2(dir.x, dir.z)*Mathf.Rad2Deg;
		
		return angle;
	} // Angle
	
	/// <summary>
	/// Sets the speed before cross-fading and also makes the clip the component's default.
	/// </summary>
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed						= animation_speed;
		this.animation.clip 										= animation_clip;
		this.animation.CrossFade(animation_clip.name);
	} // Animation - Play
	
	/// <summary>
	/// Unlike the clip overload, leaves the component's default clip unchanged.
	/// </summary>
	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		animation[animation_clip].speed								= animation_speed;
		this.animation.CrossFade(animation_clip);
	} // Animation - Play
	
	/// <summary>
	/// Searched on each death rather than cached in Start.
	/// </summary>
	public virtual void Search_Attack_Animals_Golem_Controller()		=> attack_Animals_Golem_Controller					= FindObjectOfType(typeof(Attack_Animals_Golem_Controller)) as Attack_Animals_Golem_Controller;
	
}
