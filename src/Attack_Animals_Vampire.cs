/*
 * Drives a boss monster as a per-frame state machine. Update runs a timed transparency cycle once
 * health has fallen to half or below, then Check_State dispatches on monster_States to idle,
 * wander, chase, combo attack, charge and stomp handlers. These handlers time themselves against
 * the shared check_time and usually leave a state through Attack_End, which resets the timer,
 * target and attack bookkeeping. On a return to Idle, Attack_End also restores collisions with the
 * player layers. Targets are picked from Player_Info.users_info by Check_Players, and hits go out
 * through Check_Multiple_Attack sending Send_Damage to each player in a forward arc.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Attack_Animals_Vampire : MonoBehaviour
{

	public Attack_Animals_Vampire()
	{
		health = 100f;
		health_Max = 100f;
		walk_speed = 1f;
		run_speed = 3f;
		attack_Distance = 0.8f;
		runAnimationSpeed = 1f;
		idle_time = 3f;
		walk_time = 5f;
		attack_time = 1f;
		// Seconds of chasing, counted by running_attack_check_time, before a charge sequence
		// starts.
		running_attack_time = 180f;
		transparent_time = 10f;
		// After the 10-second transparent phase, the shader stays normal for this many seconds
		// before transparency repeats.
		transparent_delay_time = 70f;
	}

	public virtual void Start()
	{
		_transform = transform;
		cameraShake = GameObject.FindWithTag("CameraShake");
		effect_Sound = ((Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound)));
		change_shader = ((Change_Shader)gameObject.GetComponentInChildren(typeof(Change_Shader)));
		// The health_Max terms cancel, so the cap is 10000/360 ≈ 27.78 for any nonzero maximum;
		// Damage casts it to int, giving 27 per hit.
		damage_max = health_Max / (360f * health_Max / 10000f);
	}

	/// <summary>
	/// Nothing runs until isControll is set, so the monster stays frozen in its current state and
	/// timers.
	/// </summary>
	public virtual void Update()
	{
		if (!isControll)
		{
			return;
		}
		// Three-phase cycle once health is at half or below: state 0 switches to shader 1, state 1
		// holds for transparent_time while Damage is ignored, state 2 waits transparent_delay_time
		// with shader 0, then the cycle restarts.
		if (transparent_flag)
		{
			transparent_check_time += Time.deltaTime;
			if (transparent_state == 0)
			{
				change_shader.Set_Shader(1);
				transparent_state = 1;
			}
			else if (transparent_state == 1)
			{
				if (!(transparent_check_time < transparent_time))
				{
					transparent_check_time = 0f;
					transparent_state = 2;
					change_shader.Set_Shader(0);
				}
			}
			else if (transparent_state == 2 && !(transparent_check_time < transparent_delay_time))
			{
				transparent_check_time = 0f;
				transparent_state = 0;
			}
		}
		Check_State();
	}

	public virtual void Check_State()
	{
		// running_attack_check_time accumulates in every state but is only tested while chasing,
		// so a long wander can make the first chase trigger a charge at once.
		check_time += Time.deltaTime;
		running_attack_check_time += Time.deltaTime;
		if (monster_States == Monster_States_Vampire.Idle)
		{
			Idle();
		}
		else if (monster_States == Monster_States_Vampire.Walking)
		{
			Warking();
		}
		else if (monster_States == Monster_States_Vampire.Chasing)
		{
			Chase_Target();
		}
		else if (monster_States == Monster_States_Vampire.Attack)
		{
			// A fresh coroutine starts every frame; each runs synchronously up to its first yield,
			// so only the first frame's WaitForSeconds branch continues afterwards.
			StartCoroutine_Auto(Attack());
		}
		else if (monster_States == Monster_States_Vampire.Running_Attack_Ready)
		{
			Running_Attack_Ready();
		}
		else if (monster_States == Monster_States_Vampire.Running_Attack)
		{
			Running_Attack();
		}
		else if (monster_States == Monster_States_Vampire.Stomp_Attack_Ready)
		{
			Stomp_Attack_Ready();
		}
		else if (monster_States == Monster_States_Vampire.Stomp_Attack)
		{
			StartCoroutine_Auto(Stomp_Attack());
		}
		// Player checks run after the handler, so a Walking frame can switch to Chasing before the
		// next frame moves the monster.
		if (monster_States == Monster_States_Vampire.Walking)
		{
			Check_Players();
		}
		else if (monster_States == Monster_States_Vampire.Chasing && !(running_attack_check_time < running_attack_time))
		{
			running_attack_check_time = 0f;
			Attack_End(Monster_States_Vampire.Running_Attack_Ready);
		}
	}

	public virtual void Idle()
	{
		if (!(check_time < idle_time))
		{
			monster_States = Monster_States_Vampire.Walking;
			// Random.Range with ints excludes the upper bound, so each offset is -10 to 9 metres
			// on X and Z around the current spot.
			freePosition = new Vector3(_transform.position.x + UnityEngine.Random.Range(-10, 10), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-10, 10));
			check_time = 0f;
			target = null;
			attack_flag = false;
			attack_type = 0;
			attack_Check_flag = false;
			rigidbody.isKinematic = false;
			idleAnimation_type = 0;
		}
		else
		{
			Set_Animation(idleAnimation[idleAnimation_type], 1f);
			// While idle the body is kinematic so physics pushes cannot move it; the transition
			// above turns that off before walking.
			rigidbody.isKinematic = true;
		}
	}

	public virtual void Warking()
	{
		if (!(check_time < walk_time))
		{
			monster_States = Monster_States_Vampire.Idle;
			check_time = 0f;
		}
		else
		{
			Set_Animation(walkAnimation, 1f);
			// Turns at up to 180 degrees per second toward the wander point while always moving
			// along its own forward axis.
			RotateTowardsPosition(freePosition, 180f);
			rigidbody.MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
		}
	}

	public virtual void Running_Attack_Ready()
	{
		// First entry of a charge sequence: stop colliding with all four player layers and allow
		// one charge per entry in users_info.
		if (!running_attack_ready_flag)
		{
			running_attack_ready_flag = true;
			running_attack_count = Player_Info.users_info.Count;
			running_attack_count_temp = 0;
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
		}
		// Check_Players returns early in this state, so it only refreshes target and never
		// switches to Chasing here.
		Check_Players();
		if (target == null)
		{
			Attack_End(Monster_States_Vampire.Idle);
		}
		else
		{
			running_attack_count_temp++;
			// Example with two entries in users_info: charges one and two go to Running_Attack,
			// the third entry exceeds the count and ends in Idle.
			if (running_attack_count_temp > running_attack_count)
			{
				Attack_End(Monster_States_Vampire.Idle);
			}
			else
			{
				monster_States = Monster_States_Vampire.Running_Attack;
			}
		}
	}

	public virtual void Stomp_Attack_Ready()
	{
		// Attack_End zeroed check_time on entry, so once the ready clip's full length has elapsed
		// the stomp itself begins.
		if (!(check_time < animation[stomp_Attack_ReadyAnimation.name].length))
		{
			Attack_End(Monster_States_Vampire.Stomp_Attack);
		}
		else if (!stomp_Attack_ReadyAnimation_flag)
		{
			stomp_Attack_ReadyAnimation_flag = true;
			Set_Animation(stomp_Attack_ReadyAnimation, 1f);
			effect_Sound.Effect_Sound_Play(7, false);
		}
		else if (!animation.IsPlaying(stomp_Attack_ReadyAnimation.name))
		{
			// The clip stopped before its length elapsed, so the stomp is abandoned.
			Attack_End(Monster_States_Vampire.Idle);
		}
	}

	public virtual System.Collections.IEnumerator Stomp_Attack()
	{
		// The stomp lasts at most its clip's length measured from check_time.
		if (!(check_time < animation[stomp_AttackAnimation.name].length))
		{
			Attack_End(Monster_States_Vampire.Idle);
			yield break;
		}
		if (!attack_flag)
		{
			attack_flag = true;
			Set_Animation(stomp_AttackAnimation, 1f);
			effect_Sound.Effect_Sound_Play(UnityEngine.Random.Range(0, 5), false);
			// The camera shake fires one second into the clip, after the wait on this frame's
			// coroutine.
			yield return new WaitForSeconds(1f);
			cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			if (!animation.IsPlaying(stomp_AttackAnimation.name))
			{
				Attack_End(Monster_States_Vampire.Idle);
				yield break;
			}
			// The area hit is applied once, when the clip reaches its halfway point.
			if (!attack_Check_flag && !(animation[stomp_AttackAnimation.name].time < animation[stomp_AttackAnimation.name].length / 2f))
			{
				attack_Check_flag = true;
				// 45 is a half-angle, so players within about 90 degrees in front and within
				// attack_Distance + 5 are hit.
				Check_Multiple_Attack(45);
			}
		}
	}

	public virtual void Running_Attack()
	{
		if (target == null)
		{
			Attack_End(Monster_States_Vampire.Idle);
		}
		else
		{
			Set_Animation(running_AttackAnimation, 2f);
			float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360f));
			// Forward speed falls with the facing error: 0 degrees gives full speed, 45 gives
			// half, 90 or more gives none while the monster turns.
			float speedModifier = Mathf.Clamp01((90f - angle) / 90f);
			Vector3 direction = _transform.TransformDirection(Vector3.forward * speedModifier);
			rigidbody.MovePosition(_transform.position + direction * run_speed * 2f * Time.deltaTime);
			Vector3 distance = _transform.position - target.position;
			// Reaching the target ends this charge with one hit and returns to
			// Running_Attack_Ready to pick the next target.
			if (!(attack_Distance < distance.magnitude))
			{
				Check_Multiple_Attack(45);
				Attack_End(Monster_States_Vampire.Running_Attack_Ready);
			}
			else if (!(check_time < 0.5f))
			{
				check_time = 0f;
				Check_Multiple_Attack(45);
				effect_Sound.Effect_Sound_Play_isPlaying(UnityEngine.Random.Range(0, 5), false);
			}
		}
	}

	public virtual System.Collections.IEnumerator Attack()
	{
		if (target == null)
		{
			Attack_End(Monster_States_Vampire.Idle);
			yield break;
		}
		// Each clip holds for its length. Then attack_cur advances through attack_min..attack_max.
		// Example: min 1 and max 2 play clips 1 and 2 and end in Idle. Min equal to max plays one
		// clip, leaving attack_cur at 1, which leads to Stomp_Attack_Ready.
		if (!(check_time < animation[attackAnimation[attack_type].name].length))
		{
			attack_cur++;
			if (attack_min + attack_cur > attack_max)
			{
				Debug.Log("Attack ================================== " + attack_max);
				if (attack_cur <= 1)
				{
					Attack_End(Monster_States_Vampire.Stomp_Attack_Ready);
				}
				else
				{
					Attack_End(Monster_States_Vampire.Idle);
				}
				yield break;
			}
			check_time = 0f;
			attack_type = attack_min + attack_cur;
			attack_flag = false;
			attack_Check_flag = false;
		}
		if (!attack_flag)
		{
			attack_flag = true;
			// ClampForever keeps the clip playing on its last frame, so the elapsed-length check
			// above, not the clip stopping, normally moves to the next clip.
			animation[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			Set_Animation(attackAnimation[attack_type], attackAnimation_speed[attack_type]);
			// With speed 0 RotateTowardsPosition turns nothing and only returns the angle, which
			// this Rotate applies in full to snap the monster to face the target.
			_transform.Rotate(0f, RotateTowardsPosition(target.position, 0f), 0f);
			if (attack_type == 2)
			{
				// Clip index 2 is the heavy hit: it shakes the camera and plays sound 5 after 0.6
				// seconds instead of a random sound.
				yield return new WaitForSeconds(0.6f);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
				effect_Sound.Effect_Sound_Play(5, false);
			}
			else
			{
				effect_Sound.Effect_Sound_Play(UnityEngine.Random.Range(0, 5), false);
			}
		}
		else
		{
			if (!animation.IsPlaying(attackAnimation[attack_type].name))
			{
				Attack_End(Monster_States_Vampire.Idle);
				yield break;
			}
			// The hit lands once per clip, at its halfway point; attack_Check_flag is cleared when
			// the next clip starts.
			if (!attack_Check_flag && !(animation[attackAnimation[attack_type].name].time < animation[attackAnimation[attack_type].name].length / 2f))
			{
				Debug.Log("Attack_Normal==============================");
				attack_Check_flag = true;
				Check_Multiple_Attack(45);
			}
		}
	}

	public virtual void Damage(int _damage)
	{
		// Hits are ignored after death and during the transparent phase (state 1).
		if (!(monster_States == Monster_States_Vampire.Death) && transparent_state != 1)
		{
			// Each hit is capped at damage_max; with the defaults, 27 of 100 health.
			if (!(_damage <= damage_max))
			{
				_damage = (int)damage_max;
			}
			health -= _damage;
			// Health at or below half starts the transparency cycle in Update, and it keeps
			// running until Death clears the flag.
			if (!(health_Max / 2f < health))
			{
				transparent_flag = true;
			}
			Blood();
			if (!(health > 0f))
			{
				gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
				// No branch in Check_State handles Death, so no further state handling or movement
				// runs.
				monster_States = Monster_States_Vampire.Death;
				check_time = 0f;
				health = 0f;
				Death();
			}
		}
	}

	public virtual void Death()
	{
		Debug.Log("Death======================");
		transparent_flag = false;
		change_shader.Set_Shader(0);
		// Changing layer and tag marks the body as a ragdoll and stops the transparency shader for
		// good.
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		effect_Sound.Effect_Sound_Play(6, false);
		// Plays once at half speed and is not looped.
		animation[deathAnimation.name].wrapMode = WrapMode.Once;
		Set_Animation(deathAnimation, 0.5f);
	}

	public virtual void Blood()
	{
		if (BloodEffect)
		{
			// Guards calls arriving before Start has cached the transform.
			if (_transform == null)
			{
				return;
			}
			UnityEngine.Object.Instantiate(BloodEffect, _transform.position + Vector3.up * 0.2f, _transform.rotation);
		}
	}

	public virtual void Chase_Target()
	{
		if (target == null)
		{
			Attack_End(Monster_States_Vampire.Idle);
			return;
		}
		Set_Animation(runAnimation, runAnimationSpeed);
		float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360f));
		float speedModifier = Mathf.Clamp01((90f - angle) / 90f);
		Vector3 direction = _transform.TransformDirection(Vector3.forward * speedModifier);
		rigidbody.MovePosition(_transform.position + direction * run_speed * Time.deltaTime);
		Vector3 distance = _transform.position - target.position;
		// Switches to attacking within twice attack_Distance (1.6 with the defaults) and rolls a
		// random combo range over the attack clips.
		if (!(attack_Distance * 2f < distance.magnitude))
		{
			monster_States = Monster_States_Vampire.Attack;
			attack_min = UnityEngine.Random.Range(0, attackAnimation.Length);
			attack_max = UnityEngine.Random.Range(attack_min, attackAnimation.Length);
			attack_cur = 0;
			attack_type = attack_min;
			check_time = 0f;
			_transform.Rotate(0f, RotateTowardsPosition(target.position, 0f), 0f);
		}
	}

	public virtual void Check_Players()
	{
		int count = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Player_Info.users_info);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			// Entries that are not GameObjects are coerced through the Boo runtime before use.
			GameObject player = ((!(current is GameObject)) ? ((GameObject)RuntimeServices.Coerce(current, typeof(GameObject))) : ((GameObject)current));
			if (!(player == null))
			{
				// Skips an entry with this monster's own name and skips null entries.
				if (player.name == gameObject.name)
				{
					continue;
				}
				// For each later valid player, with chance 8 in 11 the closer of current target
				// and this player is kept, otherwise this player replaces it.
				if (count > 0 && UnityEngine.Random.Range(0, 11) < 8)
				{
					target = Swap_Target(target.gameObject, player.gameObject);
					UnityRuntimeServices.Update(enumerator, player);
				}
				else
				{
					target = player.gameObject.transform;
					UnityRuntimeServices.Update(enumerator, player);
				}
				count++;
				// After each valid player the scan stops with chance 5 in 11, so later entries in
				// the list are picked less often.
				if (UnityEngine.Random.Range(0, 11) > 5)
				{
					break;
				}
			}
		}
		// During a charge sequence the state is left alone so Running_Attack_Ready decides what
		// happens next.
		if (monster_States == Monster_States_Vampire.Running_Attack_Ready)
		{
			return;
		}
		if (count > 0 && target != null)
		{
			monster_States = Monster_States_Vampire.Chasing;
			check_time = 0f;
		}
	}

	/// <summary>
	/// Common exit for every attack and charge state; clears target and attack counters so the next
	/// state starts fresh.
	/// </summary>
	public virtual void Attack_End(Monster_States_Vampire _status)
	{
		monster_States = _status;
		check_time = 0f;
		target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		rigidbody.isKinematic = false;
		effect_Sound.Effect_Sound_Stop();
		attack_min = 0;
		attack_max = 0;
		attack_cur = 0;
		stomp_Attack_ReadyAnimation_flag = false;
		stomp_AttackAnimation_flag = false;
		// Only a return to Idle ends a charge sequence: moves into Running_Attack_Ready or
		// Stomp_Attack keep player collisions off and keep the ready flag.
		if (monster_States == Monster_States_Vampire.Idle)
		{
			running_attack_ready_flag = false;
		}
		if (monster_States == Monster_States_Vampire.Idle)
		{
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), false);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), false);
			effect_Sound.Effect_Sound_Play(8, false);
		}
	}

	/// <summary>
	/// Hits every player other than this object within attack_Distance + 5 whose signed angle from
	/// forward is at most _attack_range degrees either side.
	/// </summary>
	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Player_Info.users_info);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			GameObject player = ((!(current is GameObject)) ? ((GameObject)RuntimeServices.Coerce(current, typeof(GameObject))) : ((GameObject)current));
			if (!(player == null))
			{
				if (player.name == gameObject.name)
				{
					continue;
				}
				Vector3 distance = _transform.position - player.gameObject.transform.position;
				UnityRuntimeServices.Update(enumerator, player);
				if (!(distance.magnitude > attack_Distance + 5f) && !(Mathf.Abs(Angle(player.transform)) > _attack_range))
				{
					gameObject.SendMessage("Send_Damage", player.gameObject);
					UnityRuntimeServices.Update(enumerator, player);
				}
			}
		}
	}

	/// <summary>
	/// Returns the nearer of the two; on a tie taget_0 is kept.
	/// </summary>
	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	{
		Vector3 distance_0 = _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1 = _transform.position - taget_1.gameObject.transform.position;
		return ((!(distance_0.magnitude <= distance_1.magnitude)) ? taget_1 : taget_0).transform;
	}

	/// <summary>
	/// Returns the full signed yaw to targetPos in degrees (positive to the right) but turns only
	/// up to rotateSpeed times deltaTime. Example: 90 degrees right at speed 360 and 0.02 s turns
	/// 7.2 and returns 90.
	/// </summary>
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = base.transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp(angle, 0f - maxRotation, maxRotation);
		base.transform.Rotate(0f, clampedAngle, 0f);
		return angle;
	}

	/// <summary>
	/// Same signed yaw as RotateTowardsPosition but without turning; 0 when there is no target.
	/// </summary>
	public virtual float Angle()
	{
		float result;
		if (target == null)
		{
			result = 0f;
		}
		else
		{
			Vector3 relative = base.transform.InverseTransformPoint(target.position);
			result = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		return result;
	}

	public virtual float Angle(Transform _target)
	{
		float result;
		if (_target == null)
		{
			result = 0f;
		}
		else
		{
			Vector3 relative = base.transform.InverseTransformPoint(_target.position);
			result = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		return result;
	}

	/// <summary>
	/// Sets the clip's speed before crossfading and also makes it the component's default clip.
	/// </summary>
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

	/// <summary>
	/// String overload: crossfades by state name without changing the default clip.
	/// </summary>
	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		animation[animation_clip].speed = animation_speed;
		animation.CrossFade(animation_clip);
	}

	public virtual void Main()
	{
	}

	public float health;

	public float health_Max;

	/// <summary>
	/// Per-hit damage cap computed in Start.
	/// </summary>
	private float damage_max;

	public float walk_speed;

	public float run_speed;

	public float attack_Distance;

	public GameObject BloodEffect;

	private Transform _transform;

	public bool isControll;

	/// <summary>
	/// Shared timer for the current state, advanced in Check_State and zeroed on most state
	/// changes.
	/// </summary>
	public float check_time;

	public AnimationClip[] idleAnimation;

	public int idleAnimation_type;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public AnimationClip[] attackAnimation;

	public float[] attackAnimation_speed;

	public AnimationClip deathAnimation;

	public AnimationClip running_AttackAnimation;

	public float runAnimationSpeed;

	public AnimationClip stomp_Attack_ReadyAnimation;

	public AnimationClip stomp_AttackAnimation;

	private bool stomp_Attack_ReadyAnimation_flag;

	private bool stomp_AttackAnimation_flag;

	private float idle_time;

	private float walk_time;

	private float attack_time;

	private Vector3 freePosition;

	private Transform target;

	private bool attack_flag;

	public int attack_type;

	private bool attack_Check_flag;

	private Effect_Sound effect_Sound;

	private GameObject cameraShake;

	public Monster_States_Vampire monster_States;

	public int monster_pattern;

	public SphereCollider body_collider;

	public int running_attack_count;

	public int running_attack_count_temp;

	public bool running_attack_ready_flag;

	public float running_attack_time;

	public float running_attack_check_time;

	/// <summary>
	/// Combo range for Attack: clip indices attack_min through attack_max, with attack_cur counting
	/// clips already played.
	/// </summary>
	private int attack_min;

	private int attack_max;

	private int attack_cur;

	public bool transparent_flag;

	/// <summary>
	/// Phase of the transparency cycle: 0 turning transparent, 1 transparent and immune, 2 normal
	/// and waiting.
	/// </summary>
	public int transparent_state;

	private float transparent_time;

	public float transparent_check_time;

	private float transparent_delay_time;

	public Change_Shader change_shader;
}
