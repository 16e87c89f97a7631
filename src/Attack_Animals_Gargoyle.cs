/*
 * Drives a gargoyle monster through a per-frame state machine that idles, wanders, chases and
 * attacks players on foot, takes off to chase and strike from the air, lands, and walks to a
 * corpse to eat it. Once isControll is set, Update advances the shared timers and dispatches on
 * monster_States to one handler per state. A second pass then checks transitions: searching for
 * players while walking, taking off after fly_attack_delay while chasing, landing after
 * fly_attack_time of flight, and looking for a corpse after eat_time in Idle. Handlers share
 * target, check_time and the attack flags, and most exits go through the Attack_End coroutine,
 * which clears that state and stops sounds before the next state runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Gargoyle : MonoBehaviour {

		/// <summary>
		/// Lowered by Damage; held at 1 while Eating and set to 0 on death.
		/// </summary>
		public float health = 100;			//생명력
		/// <summary>
		/// Read only in Start, to derive damage_max.
		/// </summary>
		public float health_Max = 100;
		
		/// <summary>
		/// Per-hit damage cap set in Start; the formula cancels health_Max, so it is 10000/360 ≈
		/// 27.78 for any nonzero health_Max, and Damage truncates it to 27.
		/// </summary>
		private float damage_max;
		
		public float walk_speed = 1;		//걷는 속도
		public float run_speed = 3;			//뛰는 속도
		/// <summary>
		/// Distance that switches chasing into an attack; Check_Multiple_Attack reaches 3 units
		/// further (3.8 with the default).
		/// </summary>
		public float attack_Distance = 0.8f;	//공격 시작 거리를 설정 한다.

		public GameObject BloodEffect;		//피격시 피가 튀는 효과를 내는 프리팹
		
		private Transform _transform;		//캐릭터의 transform 값을 설정
		
		/// <summary>
		/// Update does nothing until this is true.
		/// </summary>
		public bool isControll = false;
		
		/// <summary>
		/// Seconds spent in the current state; every transition resets it to 0.
		/// </summary>
		public float check_time = 0;
		
		public AnimationClip[] idleAnimation;		//대기 애니메이션
		/// <summary>
		/// Picked at random when leaving Idle; Attack_End also uses it to choose the idle sound (0
		/// plays sound 3 at once, any other value plays sound 4 after 2 s).
		/// </summary>
		public int idleAnimation_type = 0;
		public AnimationClip walkAnimation;
		public AnimationClip runAnimation;
		public AnimationClip[] attackAnimation;
		public AnimationClip deathAnimation;
		/// <summary>
		/// Played as the takeoff clip; its flag makes Legs_to_Air start it only once, and
		/// Attack_End clears the flag.
		/// </summary>
		public AnimationClip jump_to_water_Animation;
		private bool jump_to_water_Animation_flag = false;
		/// <summary>
		/// Played as the landing clip, guarded by its flag in the same way as takeoff.
		/// </summary>
		public AnimationClip water_Get_Out_Animation;
		private bool water_Get_Out_Animation_flag = false;
		public AnimationClip flying_Animation;
		public AnimationClip eatingAnimation;
		public float runAnimationSpeed = 1;
		
		/// <summary>
		/// Idle and walk durations in seconds, compared against check_time.
		/// </summary>
		private float idle_time = 3;
		private float walk_time = 5;
		private float attack_time = 1;

		/// <summary>
		/// Random wander point chosen when Idle ends.
		/// </summary>
		private Vector3 freePosition;
		private Transform target;
		/// <summary>
		/// Set once the attack clip has been started, so later frames only watch its progress.
		/// </summary>
		private bool attack_flag = false;
		
		/// <summary>
		/// Index into attackAnimation: 0 for the ground attack, 1 to Length-1 for air attacks.
		/// </summary>
		public int attack_type = 0;
		
		/// <summary>
		/// Makes the hit check run once per swing, at the clip's midpoint.
		/// </summary>
		private bool attack_Check_flag = false;
		
		private Effect_Sound effect_Sound;
		
		public Monster_States_Gargoyle monster_States = Monster_States_Gargoyle.Idle;
		private Monster_States_Gargoyle monster_States_next = Monster_States_Gargoyle.Idle;
		
		/// <summary>
		/// Maximum seconds of flight before Check_State forces a landing.
		/// </summary>
		public float fly_attack_time = 30;
		/// <summary>
		/// Seconds of fly_attack_check_time needed before a chase may take off; the counter runs in
		/// every state and is reset at takeoff and at forced landing.
		/// </summary>
		public float fly_attack_delay = 180;
		public float fly_attack_check_time = 0;
		
		public SphereCollider body_collider;
		
		/// <summary>
		/// In Idle, once eat_time_check reaches this, a corpse search runs and the counter
		/// restarts.
		/// </summary>
		public float eat_time = 120;
		public float eat_time_check = 0;
		/// <summary>
		/// Eating ends when eat_time_check reaches this; because the counter restarted at the
		/// search, the approach walk counts toward it.
		/// </summary>
		public float eat_time_delay = 10;
		
		// Use this for initialization
		public void  Start (){
				// Cached because the movement and rotation code reads the transform every frame.
				_transform = transform;
				
				effect_Sound = (Effect_Sound)this.gameObject.GetComponent(typeof(Effect_Sound));
				
				// Example: health_Max 100 gives 100 / (36000/10000) = 100 / 3.6 ≈ 27.78.
				damage_max = health_Max / (360 * health_Max / 10000);//보정값을 준다.
				
				//시체들과의 충돌판정을 하지 않게 한다.
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Ragdoll"), true);
				// IgnoreLayerCollision works on layer pairs, so this affects every object on this
				// object's layer, not just this one.
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Ragdoll_No_Eat"), true);
		}
		
		// Update is called once per frame
		public void  Update (){
				// Nothing advances, not even the timers, until control is enabled.
				if(!isControll) return;
				
				Check_State(); //상태를 체크한다.
		}
		
		//상태를 체크한다.
		public void Check_State(){
				// Timers advance before the dispatch so each handler sees this frame's elapsed
				// time.
				check_time += Time.deltaTime;
				
				fly_attack_check_time += Time.deltaTime;
				eat_time_check += Time.deltaTime;
		
				if(monster_States == Monster_States_Gargoyle.Idle) Idle();					//대기
				else if(monster_States == Monster_States_Gargoyle.Walking) Warking();		//걷기
				else if(monster_States == Monster_States_Gargoyle.Chasing) Chase_Target();	//대상을 뒤쫒는다.
				else if(monster_States == Monster_States_Gargoyle.Attack) Attack();		//공격
				else if(monster_States == Monster_States_Gargoyle.Legs_to_Air) Legs_to_Air();		//하늘을 나는
				else if(monster_States == Monster_States_Gargoyle.Flying_Target) Flying_Target();		//적을 쫓아간다.
				else if(monster_States == Monster_States_Gargoyle.Flying_Attack) Flying_Attack();		//공격
				else if(monster_States == Monster_States_Gargoyle.Legs_to_Landing) Legs_to_Landing();		//다리로만 걷는 모습
				else if(monster_States == Monster_States_Gargoyle.Eat_Chasing) Eat_Chasing();		//대상을 뒤쫓는다.
				else if(monster_States == Monster_States_Gargoyle.Eating) Eating();		//먹는 모습을 한다.
				
				
				// Runs after the handler, so it sees any state change the handler made this frame.
				if(monster_States == Monster_States_Gargoyle.Walking) Check_Players();		//적을 찾는다.
				else if(monster_States == Monster_States_Gargoyle.Chasing) Check_Legs_to_Air();//날아올라가는 공격
				else if(monster_States == Monster_States_Gargoyle.Flying_Target)
				{
						// Flight time limit: after fly_attack_time seconds in Flying_Target, the
						// gargoyle is sent to land.
						if(fly_attack_check_time >= fly_attack_time)
						{
								fly_attack_check_time = 0;
								check_time = 0;
								StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Legs_to_Landing));
						}
				}
				else if(monster_States == Monster_States_Gargoyle.Idle)
				{
						// Only checked in Idle, so the search waits for an Idle frame once
						// eat_time has passed.
						if(eat_time_check >= eat_time)
						{
								eat_time_check = 0;
								
								// Stays in Idle when no corpse exists; the counter has still been
								// reset.
								target = Check_Ragdoll();
								if(target != null) monster_States = Monster_States_Gargoyle.Eat_Chasing;
						}
				}
		}
		
		/// <summary>
		/// Walks toward the corpse in target and, within 3 units, grabs it by its CatchPoint and
		/// switches to Eating; without a CatchPoint it keeps walking.
		/// </summary>
		public void Eat_Chasing()
		{
				if(target == null) //목표가 없을 경우 대기 상태로 돌아간다.
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
						return;
				}
				
				Set_Animation(walkAnimation, 1);
				
				float target_Angle = 0;
				Vector3 eat_forward = Vector3.zero;
				
				//대상을 바라본다.
				target_Angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
				
				// Scales forward speed by how far the corpse is off the nose: 0° gives 1, 45°
				// gives 0.5, 90° or more gives 0, so it turns in place when the corpse is beside
				// or behind it.
				float walk_forward = Mathf.Clamp01((90 - target_Angle) / 90);

				eat_forward = _transform.TransformDirection(Vector3.forward * walk_forward);
				
				float _gravity = -10;
				Vector3 moveDirection = _transform.TransformDirection(Vector3.forward) + new Vector3(0, _gravity, 0);
				
				rigidbody.MovePosition((_transform.position + (eat_forward*walk_speed*Time.deltaTime)));
				
				Vector3 _distance = _transform.position - target.position;

				if(_distance.magnitude <= 3)
				{
						CatchPoint catchPoint = (CatchPoint)target.gameObject.GetComponentInChildren(typeof(CatchPoint));
						
						if(catchPoint)
						{
								// Moving every rigidbody of the corpse to Ragdoll_No_Eat puts it
								// on a layer whose collisions with this gargoyle were turned off
								// in Start.
								Component[] ragdolls = target.gameObject.GetComponentsInChildren(typeof(Rigidbody));
								foreach(Rigidbody ragdoll in ragdolls)
								{
										ragdoll.gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
								}
								
								// The first HingeJoint under this gargoyle is tied to the
								// CatchPoint's rigidbody, so the corpse hangs from it while
								// eating.
								HingeJoint hinge = (HingeJoint)this.gameObject.GetComponentInChildren(typeof(HingeJoint));
										
								Rigidbody body_0 = (Rigidbody)catchPoint.gameObject.GetComponent(typeof(Rigidbody));

								if(hinge) hinge.connectedBody = body_0;//몬스터와 시체를 연결한다.
								
								// Tells the corpse which gargoyle holds it; DontRequireReceiver
								// means nothing fails if no script handles it.
								target.SendMessage("Set_Hunter", this.gameObject, SendMessageOptions.DontRequireReceiver);
								
								monster_States = Monster_States_Gargoyle.Eating;
								
								// Looping eating sound; Attack_End stops it.
								effect_Sound.Effect_Sound_Play(6, true);
						}
				}
		}
		
		/// <summary>
		/// Plays the eating clip until eat_time_check reaches eat_time_delay, then asks the corpse
		/// to destroy itself and returns to Idle.
		/// </summary>
		public void Eating()
		{
				if(target == null) //목표가 없을 경우 걷기 상태로 돌아간다.
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Walking));
						return;
				}
				
				Set_Animation(eatingAnimation, 1);
				
				//뜯어 먹는 시간이 끝날 경우 대기상태로 돌아가며 뜯어 먹은 시체는 사라진다.
				if(eat_time_check >= eat_time_delay)
				{
						eat_time_check = 0;
						
						if(target != null) target.SendMessage("Set_Destroy", SendMessageOptions.DontRequireReceiver);
						
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
				}
		}
		
		/// <summary>
		/// Returns the transform of a Ragdoll_Player found by FindObjectOfType, which gives some
		/// instance in the scene rather than the nearest one, or null when none exists.
		/// </summary>
		public Transform Check_Ragdoll()
		{
				//현재 시체가 있는지 찾아낸다.
				Ragdoll_Player ragdoll_Player = (Ragdoll_Player)FindObjectOfType(typeof(Ragdoll_Player));
				
				if(!ragdoll_Player) return null;
				
				return ragdoll_Player.gameObject.transform;
		}
		
		/// <summary>
		/// Takeoff needs both the delay to have elapsed and a target, which Chasing normally has.
		/// </summary>
		public void Check_Legs_to_Air()
		{
				if(fly_attack_check_time >= fly_attack_delay)
				{
						if(target == null) return;
						Start_Legs_to_Air();
				}
		}
		
		public void Start_Legs_to_Air()
		{
				// A target at exactly the world origin is treated as no target, matching the
				// Vector3.zero that Return_Player_Position returns when it finds nothing.
				if(target.position == Vector3.zero) return;
				
				fly_attack_check_time = 0;
				
				monster_States = Monster_States_Gargoyle.Legs_to_Air;
				check_time = 0;
		}
		
		//대기 상태를 한다.
		public void Idle()
		{
				//일정 시간이 지난 후 캐릭터를 걷게 한다.
				if(check_time >= idle_time)
				{
						Debug.Log("Idle===============");
						
						// After idle_time (3 s), picks a wander point, clears target and attack
						// state, and switches to walking.
						monster_States = Monster_States_Gargoyle.Walking;
				
						// The int overload of Random.Range excludes the upper bound, so each
						// offset is −10 to 9 units.
						freePosition = new Vector3(_transform.position.x + Random.Range(-10, 10), _transform.position.y, _transform.position.z + Random.Range(-10, 10));
				
						check_time = 0;
						target = null;
						attack_flag = false;
						attack_type = 0;
						attack_Check_flag = false;
						
						// The body stays kinematic while idling so it cannot be pushed, and is
						// released once it starts walking.
						rigidbody.isKinematic = false;
						
						// idleAnimation must contain at least one clip, or the next idle frame
						// indexes an empty array.
						idleAnimation_type = Random.Range(0, idleAnimation.Length);
				}
				
				else
				{
						Set_Animation(idleAnimation[idleAnimation_type], 1);
						
						rigidbody.isKinematic = true;
				}
				
				
		}
		
		//걷는다.
		public void Warking()
		{
				// After walk_time (5 s), goes back to Idle.
				if(check_time >= walk_time) //시간이 경과하면 대기 상태로 돌아간다.
				{
						monster_States = Monster_States_Gargoyle.Idle;
						check_time = 0;
				}
				
				else
				{
						Set_Animation(walkAnimation, 1);
						
						// Turns at up to 180°/s toward the wander point, but unlike the chase it
						// moves at full walk speed whatever the angle.
						RotateTowardsPosition(freePosition, 180);
						
						float _gravity = -10;
						Vector3 moveDirection = _transform.TransformDirection(Vector3.forward) + new Vector3(0, _gravity, 0);
						
						rigidbody.MovePosition((_transform.position + (transform.TransformDirection(Vector3.forward)*walk_speed*Time.deltaTime)));
				}
		}
		
		/// <summary>
		/// Checks run in order: a lost target lands, a timer past the clip length resumes flying
		/// pursuit, the first frame starts the swing, and later frames hit at mid-clip or resume
		/// pursuit when the clip stops.
		/// </summary>
		public void Flying_Attack()
		{
				if(target == null)
				{
						Debug.Log("========================== 0");
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Legs_to_Landing));
				}
				
				else if(check_time >= animation[attackAnimation[attack_type].name].length)
				{
						Debug.Log("========================== 1");
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Flying_Target));
				}
				
				else if(!attack_flag)
				{
						Set_Animation(attackAnimation[attack_type], 1);
						
						attack_flag = true;
						
						effect_Sound.Effect_Sound_Play(2, false);
				}
				
				else
				{
						//공격 애니메이션이 끝나면 재공격 하기 위해서 타겟 추적 모드로 돌아간다.
						if(!animation.IsPlaying(attackAnimation[attack_type].name)) StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Flying_Target));
						
						//공격 판정
						else if(!attack_Check_flag)
						{
								// Example: a 1.2 s clip checks hits once its time reaches 0.6 s.
								if(animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length/2)
								{
										attack_Check_flag = true;
										
										// 45 means players within ±45° of the gargoyle's facing
										// can be hit.
										Check_Multiple_Attack(45);
								}		
						}
				}
		}
		
		/// <summary>
		/// Landing lasts the landing clip's length or until it stops, and Attack_End then switches
		/// to Walking and re-enables player collisions.
		/// </summary>
		public void Legs_to_Landing()
		{
				if(check_time >= animation[water_Get_Out_Animation.name].length)
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Walking));
				}
				
				else if(!water_Get_Out_Animation_flag)
				{
						Set_Animation(water_Get_Out_Animation, 1);
						
						water_Get_Out_Animation_flag = true;
				}
				
				else
				{
						//착지 애니메이션이 끝나면 걷기 상태로 돌아간다.
						if(!animation.IsPlaying(water_Get_Out_Animation.name)) StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Walking));
				}
		}
		
		
		/// <summary>
		/// Ground attack: the same sequence as Flying_Attack, but every exit returns to Idle.
		/// </summary>
		public void Attack()
		{
				if(target == null)
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
				}
				
				else if(check_time >= animation[attackAnimation[attack_type].name].length)
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
				}
				
				else if(!attack_flag)
				{
						// ClampForever holds the last frame, so the clip keeps counting as playing
						// and the timer branch above is what ends the attack.
						animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
						Set_Animation(attackAnimation[attack_type], 1);
						
						attack_flag = true;
						
						effect_Sound.Effect_Sound_Play(1, false);
						
						// With rotateSpeed 0 the helper turns nothing but returns the full angle,
						// so this Rotate snaps the gargoyle to face the target in one step.
						_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
				}
				
				else
				{
						//공격 애니메이션이 끝나면 대기 상태로 돌아간다.
						if(!animation.IsPlaying(attackAnimation[attack_type].name)) StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
						
						//공격 판정
						else if(!attack_Check_flag)
						{
								if(animation[attackAnimation[attack_type].name].time >= animation[attackAnimation[attack_type].name].length/2)
								{
										Debug.Log("Attack_Normal==============================");
										
										attack_Check_flag = true;
										
										Check_Multiple_Attack(45);
								}		
						}
				}
		}
		
		
		/// <summary>
		/// Takeoff lasts the takeoff clip's length or until it stops, and then enters flight;
		/// check_time is not reset on entering flight.
		/// </summary>
		public void Legs_to_Air()
		{
				if(check_time >= animation[jump_to_water_Animation.name].length)
				{
						Debug.Log("Legs_to_Air============= end");
						
						Set_Flying_Target_Attack();
				}
				
				else if(!jump_to_water_Animation_flag)
				{
						Debug.Log("Legs_to_Air============= start");
								
						Set_Animation(jump_to_water_Animation, 1);
						
						jump_to_water_Animation_flag = true;
				}
				
				else
				{
						//이륙 애니메이션이 끝나면 비행 추적 상태로 전환한다.
						if(!animation.IsPlaying(jump_to_water_Animation.name)) Set_Flying_Target_Attack();
				}
				
		}
		
		/// <summary>
		/// Enters flight, starts the looping wing sound, and turns off collisions with the four
		/// player layers; they are turned back on only when Attack_End enters Legs_to_Landing.
		/// </summary>
		public void Set_Flying_Target_Attack()
		{
				monster_States = Monster_States_Gargoyle.Flying_Target;
				
				effect_Sound.Effect_Sound_Play(0, true);
				
				// Global layer settings, like those in Start.
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
		}
		
		//데미지를 준다.
		public void Damage(int _damage)
		{
				// A dead gargoyle takes no further damage.
				if(monster_States == Monster_States_Gargoyle.Death) return;
				
				if(_damage > damage_max) _damage = (int)(damage_max);//최대 데미지를 보정한다.
				
				// Takeoff, flying pursuit and landing are immune, but Flying_Attack is not, so a
				// gargoyle can be hit while striking from the air.
				if(monster_States == Monster_States_Gargoyle.Flying_Target) return;
				
				if(monster_States == Monster_States_Gargoyle.Legs_to_Air
						|| monster_States == Monster_States_Gargoyle.Legs_to_Landing
				) return;
				
				// Health can go negative here; it is clamped to 1 or 0 below.
				health -= _damage;
				
				//피격시 피가 튀게 한다.
				Blood();
				
				//먹는 중일 때는 죽지 않도록 보정을 해준다.
				if(health <= 0 && monster_States == Monster_States_Gargoyle.Eating) health = 1;
				
				// Only reachable outside Eating, since the line above keeps an eating gargoyle at
				// 1.
				if(health <= 0)
				{
						//죽는 시점에 Death_Boss 메시지를 보낸다.
						this.gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
						
						// Check_State has no Death branch, so the gargoyle does nothing more after
						// this point.
						monster_States = Monster_States_Gargoyle.Death;
						check_time = 0;
						
						health = 0;
						
						Death();
				}
		}
		
		//죽은 후 시체로 남게 한다.
		public void Death()
		{
				Debug.Log("Death======================");
				
				effect_Sound.Effect_Sound_Play(5, false);
				
				// The dead gargoyle moves to the layer that corpses are moved to when grabbed, and
				// is tagged as a ragdoll.
				this.gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
				this.gameObject.tag = "Ragdoll";
				
				// Plays the death clip once, at half speed.
				animation[deathAnimation.name].wrapMode = WrapMode.Once;
				
				Set_Animation(deathAnimation, 0.5f);
		}
		
		public void Blood()
		{
				// No blood is spawned when no prefab is assigned or before Start has cached the
				// transform.
				if(BloodEffect)
				{
					if(_transform == null) return;
					Instantiate(BloodEffect,_transform.position + Vector3.up * 0.2f, _transform.rotation);
				}
				
		}
		
		//날아서 대상을 뒤쫒는다.
		public void Flying_Target()
		{
				// Retries the player search in flight; Check_Players picks a target but stays in
				// Flying_Target.
				if(target == null) Check_Players();
		
				if(target == null)
				{
						//공격 대상이 없을 경우 착지한다.
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Legs_to_Landing));
				}
				
				else
				{
						//하늘을 나르는 공격 모션
						Set_Animation(flying_Animation, 1.3f);
						
						float target_Angle = 0;
						Vector3 attack_forward = Vector3.zero;
				
						//대상을 바라본다.
						target_Angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
				
						// Same turn-then-advance scaling as in Eat_Chasing, but at run_speed.
						float walk_forward = Mathf.Clamp01((90 - target_Angle) / 90);

						attack_forward = _transform.TransformDirection(Vector3.forward * walk_forward);
						
						float _gravity = -10;
						Vector3 moveDirection = _transform.TransformDirection(Vector3.forward) + new Vector3(0, _gravity, 0);
						
						rigidbody.MovePosition((_transform.position + (attack_forward*run_speed*Time.deltaTime)));
				
						Vector3 _distance = _transform.position - target.position;
				
						//공격 사정 거리 안에 들어오면 공격을 한다.
						if(attack_Distance >= _distance.magnitude)
						{
								// Reaching attack distance starts an air attack, snaps to face the
								// target, and picks attack_type with Random.Range(1, Length),
								// which excludes Length: with 3 clips it gives 1 or 2, never the
								// ground clip 0.
								monster_States = Monster_States_Gargoyle.Flying_Attack;
								check_time = 0;
				
								_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
						
								//공격 타입을 랜덤으로 설정한다.
								attack_type = Random.Range(1, attackAnimation.Length);
						}
				}
		}
		
		//대상을 뒤쫒는다.
		public void Chase_Target()
		{
				// Runs at run_speed toward the target using the same angle scaling as
				// Flying_Target, and within attack_Distance switches to the ground Attack with
				// clip 0.
				if(target == null) //목표가 없을 경우 대기 상태로 돌아간다.
				{
						StartCoroutine_Auto(Attack_End(Monster_States_Gargoyle.Idle));
				}
				
				else
				{
						
						
						// Run clip speed is set per gargoyle through runAnimationSpeed.
						Set_Animation(runAnimation, runAnimationSpeed);
						
						float target_Angle = 0;
						Vector3 attack_forward = Vector3.zero;
				
						//대상을 바라본다.
						target_Angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
				
						float walk_forward = Mathf.Clamp01((90 - target_Angle) / 90);

						attack_forward = _transform.TransformDirection(Vector3.forward * walk_forward);
						
						float _gravity = -10;
						Vector3 moveDirection = _transform.TransformDirection(Vector3.forward) + new Vector3(0, _gravity, 0);
						
						rigidbody.MovePosition((_transform.position + (attack_forward*run_speed*Time.deltaTime)));
				
						Vector3 _distance = _transform.position - target.position;
				
						//공격 사정 거리 안에 들어오면 공격을 한다.
						if(attack_Distance >= _distance.magnitude)
						{
								monster_States = Monster_States_Gargoyle.Attack;
								check_time = 0;
				
								_transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
						
								attack_type = 0;
						}
				}
		}
		
		//적을 찾는다.
		public void Check_Players()
		{
				// Counts players considered; a target is only adopted when at least one was.
				int scan_cnt = 0;
				
				// The first valid player becomes target; each later one either replaces it with
				// the nearer of the two (8 of 11 chances) or replaces it outright (3 of 11).
				foreach(GameObject user_info in Player_Info.users_info)
				{
						if(user_info == null) continue;
						
						//자기 자신은 쫒지 않는다.
						if(user_info.gameObject.name == this.gameObject.name) continue;
						
						// Skipped on the first valid player, so Swap_Target always gets a non-null
						// current target.
						if(scan_cnt > 0)
						{
								//가장 가까운 적을 쫒는다.
								int swap_persent = Random.Range(0, 11);
						
								//일정확률에 따라서 target을 바꾼다.
								if(swap_persent < 8)
								{
										target = Swap_Target(target.gameObject, user_info.gameObject);
								}
						
								else
								{
										target = user_info.gameObject.transform;
								}
						}
						
						else
						{
								target = user_info.gameObject.transform;
						}
				
						scan_cnt++;
				
						//탐색 범위를 보정한다.
						int expect_range = Random.Range(0, 11);
						// After each player, a 5 of 11 chance ends the scan, so later players in
						// the list are often never considered.
						if(expect_range > 5) break;
				}
				
				//개별적으로 떨어진 장소에서 플레이어 검색을 했을 경우에 Idle로 가지 않게 한다.
				if(monster_States == Monster_States_Gargoyle.Flying_Target) return;
				
				// Switching to Chasing also makes the second pass in Check_State start checking
				// for takeoff.
				if(scan_cnt > 0 && target != null)
				{
						monster_States = Monster_States_Gargoyle.Chasing;
						check_time = 0;
				}
		}
		
		//목표물을 리턴 해준다.
		public Vector3 Return_Player_Position()
		{
				// Declares a local target, so the selection is the same random one as in
				// Check_Players but leaves the field untouched.
				Transform target = null;
				int scan_cnt = 0;
				
				foreach(GameObject user_info in Player_Info.users_info)
				{
						if(user_info == null) continue;
						
						//자기 자신은 쫒지 않는다.
						if(user_info.gameObject.name == this.gameObject.name) continue;
						
						if(scan_cnt > 0)
						{
								//가장 가까운 적을 쫒는다.
								int swap_persent = Random.Range(0, 11);
						
								//일정확률에 따라서 target을 바꾼다.
								if(swap_persent < 8)
								{
										target = Swap_Target(target.gameObject, user_info.gameObject);
								}
						
								else
								{
										target = user_info.gameObject.transform;
								}
						}
						
						else
						{
								target = user_info.gameObject.transform;
						}
				
						scan_cnt++;
				
						//탐색 범위를 보정한다.
						int expect_range = Random.Range(0, 11);
						if(expect_range > 5) break;
				}
				
				// Vector3.zero stands for no player found.
				return scan_cnt > 0 && target != null ? target.position : Vector3.zero;
		}
		
		//공격 대기 시간이 끝나고 다시 추적 상태로 돌아간다.
		public IEnumerator Attack_End(Monster_States_Gargoyle _status)
		{
				// StartCoroutine runs this body at once up to the first yield, so the state change
				// and resets take effect in the calling frame.
				monster_States = _status;
				check_time = 0;
				target = null;
				attack_flag = false;
				attack_type = 0;
				attack_Check_flag = false;
				rigidbody.isKinematic = false;
				jump_to_water_Animation_flag = false;
				water_Get_Out_Animation_flag = false;
				
				// Stopped first so the new state's sound is not layered over the old one.
				effect_Sound.Effect_Sound_Stop();

				if(monster_States == Monster_States_Gargoyle.Idle)
				{
						//대기 사운드를 준다.
						if(idleAnimation_type == 0) effect_Sound.Effect_Sound_Play(3, false);
						else
						{
								// Only this branch waits; the landing and flight checks below then
								// run 2 s later against the state current at that moment.
								yield return new WaitForSeconds(2);
								effect_Sound.Effect_Sound_Play(4, false);
						}
				}
				
				// Restores the player collisions that Set_Flying_Target_Attack turned off.
				if(monster_States == Monster_States_Gargoyle.Legs_to_Landing)
				{
						//플레이어들과의 충돌판정을 하게 한다.
						Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), false);
						Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), false);
						Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), false);
						Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), false);
				}
				
				else if(monster_States == Monster_States_Gargoyle.Flying_Target)
				{
						 // Restarts the looping wing sound that was stopped above, when an air
						 // attack returns to pursuit.
						 effect_Sound.Effect_Sound_Play(0, true);
				}
		}
		
		//공격 범위 내에 들어온 전부를 대상으로 공격을 한다.
		public void Check_Multiple_Attack(int _attack_range)
		{
				// Every player, not just target, within attack_Distance + 3 and within
				// ±_attack_range degrees of facing gets Send_Damage.
				foreach(GameObject user_info in Player_Info.users_info)
				{
						//target을 스스로에게 돌릴 경우 처리하지 않는다.
						if(user_info == null
							|| user_info.gameObject.name == this.gameObject.name
						)
						{
								continue;
						}
				
						Vector3 dir_2 = this._transform.position - user_info.gameObject.transform.position;
				
						Debug.Log("distance============== " +dir_2.magnitude);
						Debug.Log(" Mathf.Abs( Angle() )============== " +Mathf.Abs( Angle() ));
				
						// Example: the default attack_Distance 0.8 reaches players up to 3.8 units
						// away.
						if(dir_2.magnitude > attack_Distance+3) continue;
				
						//플레이어가 공격 각도 밖에 있으면 처리하지 않는다.
						if(!(Mathf.Abs(Angle(user_info.transform)) > _attack_range))
						{
								// Sent to this gargoyle's own object with the player as argument,
								// and without DontRequireReceiver.
								this.gameObject.SendMessage("Send_Damage", user_info.gameObject);
						}
				}
		}
		
		//두 대상 중에서 몬스터에게 가장 가까운 곳에 있는 대상을 가져온다.
		public Transform Swap_Target(GameObject taget_0, GameObject taget_1)
		{
				// Compares distances from the gargoyle to both candidates.
				Vector3 dir_0 = this._transform.position - taget_0.gameObject.transform.position;
				Vector3 dir_1 = this._transform.position - taget_1.gameObject.transform.position;
		
				// On a tie the current target is kept.
				GameObject taget = dir_0.magnitude <= dir_1.magnitude ? taget_0 : taget_1;
				return taget.transform;
		}
		
		//대상이 있는 곳을 바라 보게 한다.
		public float RotateTowardsPosition(Vector3 targetPos,float rotateSpeed)
	{
			// Converts the target into local space so the angle is measured from the gargoyle's
			// facing.
			Vector3 dir = transform.InverseTransformPoint(targetPos);
	 
			// Atan2(x, z) gives 0 straight ahead, positive to the right, and up to ±180 behind.
			float angle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
			float maxAngle = rotateSpeed*Time.deltaTime;
			// Caps the turn at rotateSpeed × deltaTime; for example 360°/s at 60 fps allows about
			// 6° per frame.
			float _angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
			
			transform.Rotate(0f, _angle, 0f);
			
			// Returns the unclamped angle, so callers get the full offset even when the turn was
			// capped or zero.
			return angle;
	}
	
//몬스터가 바라보고 있는 방향과 적 유닛과의 각도차이를 구한다.
public float Angle()
	{
			//적이 없을 경우 예외 처리
			if(target == null) return 0;
			
			// Same local-space angle as RotateTowardsPosition, measured to the target field,
			// without turning.
			Vector3 dir = transform.InverseTransformPoint(target.position);
			
			return Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
	}
	
	//각도를 구한다.
public float Angle(Transform _target)
	{
			//적이 없을 경우 예외 처리
			if(_target == null) return 0;
			
			Vector3 dir = transform.InverseTransformPoint(_target.position);
			
			return Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
	}
	
//애니메이션을 설정한다.
public void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
			// Sets the speed on the clip's state before crossfading; the clip must already be on
			// the Animation component under the same name.
			animation[animation_clip.name].speed = animation_speed;
			animation.clip = animation_clip;
			
			animation.CrossFade(animation_clip.name);
	}
	
public void Set_Animation(string animation_clip, float animation_speed)
	{
			// Unlike the clip overload, this does not change the default clip.
			animation[animation_clip].speed = animation_speed;
			
			animation.CrossFade(animation_clip);
	}
}
