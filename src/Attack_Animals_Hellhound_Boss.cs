using UnityEngine;

using System;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Boss creature driven by the integer status: -1 standby, 0 to 4 a jump-in intro (windup,
/// airborne, landing, motion), 5 idle, 6 wander, 7 chase, 8 attack and -99 dead, with one shared
/// timer, check_time, reset on each change of status.
/// </summary>
[Serializable]
public class Attack_Animals_Hellhound_Boss : MonoBehaviour
{
	public float health = 100f;

	public float health_Max = 100f;

	/// <summary>
	/// Set in Start to health_Max / (360 * health_Max / 10000), which cancels to about 27.78 for
	/// any nonzero health_Max, so a single hit can take at most 27 health.
	/// </summary>
	public float damage_max;

	/// <summary>
	/// Damage is ignored while this is -1 or -99; Set_status lets other code move it, for example
	/// to 0 to begin the intro.
	/// </summary>
	public int status = -1;

	public float walk_speed = 1f;

	public float run_speed = 3f;

	public float attack_Distance = 0.8f;

	public float attack_range = 45f;

	public GameObject BloodEffect;

	private Transform _transform;

	public bool isControll;

	public float check_time;

	public AnimationClip standbyAnimation;

	public AnimationClip idleAnimation;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public float runAnimationSpeed = 1f;

	public AnimationClip[] attackAnimation;

	/// <summary>
	/// Read in step with attackAnimation by attack_type, so it needs at least as many entries.
	/// </summary>
	public int[] attackAnimation_Speed;

	public AnimationClip deathAnimation;

	public AnimationClip[] jumpAnimation;

	public AnimationClip[] motionAnimation;

	private float idle_time = 3f;

	private float walk_time = 5f;

	private float attack_time = 1f;

	/// <summary>
	/// Wander goal picked on leaving idle.
	/// </summary>
	private Vector3 freePosition;

	private Transform target;

	/// <summary>
	/// Raised on the first attack frame so the facing snap and the clip start happen once per
	/// attack.
	/// </summary>
	private bool attack_flag;

	public int attack_type;

	/// <summary>
	/// Raised once the half-clip hit check has run, so each attack deals damage at most once.
	/// </summary>
	private bool attack_Check_flag;

	private Effect_Sound effect_Sound;

	private Vector3 init_position;

	private GameObject cameraShake;

	public LayerMask raycastMask;

	public SphereCollider body_collider;

	public Change_Shader change_shader;

	public bool transparent_flag;

	/// <summary>
	/// Cycle of 0 (switch to shader 1), 1 (wait transparent_time, immune to damage), 2 (shader 0,
	/// wait transparent_delay_time), then back to 0.
	/// </summary>
	public int transparent_state;

	private float transparent_time = 20f;

	public float transparent_check_time;

	private float transparent_delay_time = 80f;

	public virtual void Start()
	{
		_transform = transform;
		change_shader = (Change_Shader)gameObject.GetComponentInChildren(typeof(Change_Shader));
		damage_max = health_Max / (360f * health_Max / 10000f);
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));
		cameraShake = GameObject.FindWithTag("CameraShake");
	}

	public virtual void Update()
	{
		if (isControll)
		{
			// Only set once health falls to half or less: 20 s of immunity follow, then 80 s of
			// being hittable, and so on.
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
			// A new Check_State coroutine starts every controlled frame; only the landing branch
			// yields, so the rest runs to its end within this call.
			StartCoroutine_Auto(Check_State());
		}
	}

	public virtual IEnumerator Check_State()
	{
		check_time += Time.deltaTime;
		if (status == -1)
		{
			Set_Animation(standbyAnimation, 1f);
		}
		else if (status == 0)
		{
			Set_Animation(standbyAnimation, 1f);
			check_time = 0f;
			status = 1;
		}
		else if (status == 1)
		{
			if (!(check_time < animation[jumpAnimation[0].name].length))
			{
				status = 2;
				check_time = 0f;
				// Impulse forward and up that throws the body into the jump once the windup clip
				// has had its full length.
				rigidbody.AddForce(gameObject.transform.forward * 1000f + gameObject.transform.up * 500f);
			}
			else if (!animation.IsPlaying(jumpAnimation[0].name))
			{
				Set_Animation(jumpAnimation[0], 1f);
				effect_Sound.Effect_Sound_Play(1, false);
			}
		}
		else if (status == 2)
		{
			Set_Animation(jumpAnimation[1], 1f);
			// Lands after more than 1 s in the air, either when the ground is within 1 unit below
			// the body collider or after 3 s at the latest.
			if (!(check_time <= 1f) && (Check_Ground(1f, body_collider.transform) || !(check_time <= 3f)))
			{
				Debug.Log("Check_Ground==========================");
				status = 3;
				check_time = 0f;
				Set_Animation(jumpAnimation[2], 0.5f);
				// Only this coroutine instance waits; the shake and landing sound come 1 s after
				// the switch to status 3.
				yield return new WaitForSeconds(1f);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
				effect_Sound.Effect_Sound_Play(0, false);
			}
		}
		else if (status == 3)
		{
			// Clip length divided by its speed: a 2 s landing clip at speed 0.5 holds status 3 for
			// 4 s.
			if (!(check_time < animation[jumpAnimation[2].name].length / animation[jumpAnimation[2].name].speed))
			{
				check_time = 0f;
				status = 4;
			}
			else if (!animation.IsPlaying(jumpAnimation[2].name))
			{
				check_time = 0f;
				Set_Animation(jumpAnimation[2], 0.5f);
			}
		}
		else if (status == 4)
		{
			if (!(check_time < animation[motionAnimation[0].name].length))
			{
				check_time = 0f;
				status = 5;
			}
			else if (!animation.IsPlaying(motionAnimation[0].name))
			{
				Set_Animation(motionAnimation[0], 1f);
				effect_Sound.Effect_Sound_Play(1, false);
			}
		}
		else if (status == 5)
		{
			if (!(check_time < idle_time))
			{
				status = 6;
				// Integer Random.Range leaves out its maximum, so each offset is a whole number
				// from -10 to 9.
				freePosition = new Vector3(transform.position.x + UnityEngine.Random.Range(-10, 10), transform.position.y, transform.position.z + UnityEngine.Random.Range(-10, 10));
				check_time = 0f;
				target = null;
				rigidbody.isKinematic = false;
			}
			else
			{
				Set_Animation(idleAnimation, 1f);
				// Kinematic while idling so physics does not shift the body; turned back off for
				// the walk.
				rigidbody.isKinematic = true;
			}
		}
		else if (status == 6)
		{
			if (!(check_time < walk_time))
			{
				status = 5;
				check_time = 0f;
			}
			else
			{
				Set_Animation(walkAnimation, 1f);
				// Turns at most 180 degrees per second toward freePosition while moving along its
				// current forward.
				RotateTowardsPosition(freePosition, 180f);
				rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
			}
		}
		else if (status == 7)
		{
			Chase_Target();
		}
		else if (status == 8)
		{
			Attack();
		}
		if (status == 6)
		{
			// Players are sought only while wandering, so idle and the intro never start a chase.
			Check_Players();
		}
	}

	public virtual void Chase_Target()
	{
		if (target == null)
		{
			Attack_End(5);
		}
		else
		{
			Set_Animation(runAnimation, runAnimationSpeed);
			float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360f));
			// Speed falls with the heading error: 0 degrees gives full run_speed, 45 gives half,
			// 90 or more gives 0, so it turns in place first.
			float scalar = Mathf.Clamp01((90f - angle) / 90f);
			Vector3 direction = _transform.TransformDirection(Vector3.forward * scalar);
			rigidbody.MovePosition(_transform.position + direction * run_speed * Time.deltaTime);
			Vector3 target_distance = _transform.position - target.position;
			if (!(attack_Distance < target_distance.magnitude))
			{
				status = 8;
				check_time = 0f;
				// Integer Random.Range gives any index of attackAnimation.
				attack_type = UnityEngine.Random.Range(0, attackAnimation.Length);
				effect_Sound.Effect_Sound_Stop();
			}
		}
	}

	public virtual void Attack()
	{
		if (target == null)
		{
			Attack_End(5);
		}
		else
		{
			Attack_Head_Butting();
		}
	}

	public virtual void Attack_Head_Butting()
	{
		// Ends on unscaled clip length, even when attackAnimation_Speed changes the playback rate.
		if (!(check_time < animation[attackAnimation[attack_type].name].length))
		{
			if (attack_type == 3)
			{
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
			}
			Attack_End(5);
		}
		else if (!attack_flag)
		{
			// With a rotate speed of 0 the helper turns nothing and returns the full signed angle,
			// which is then applied at once so the attack faces the target.
			_transform.Rotate(0f, RotateTowardsPosition(target.position, 0f), 0f);
			Set_Animation(attackAnimation[attack_type], attackAnimation_Speed[attack_type]);
			attack_flag = true;
			effect_Sound.Effect_Sound_Play_isPlaying(1, false);
		}
		else if (!animation.IsPlaying(attackAnimation[attack_type].name))
		{
			Attack_End(5);
		}
		else if (!attack_Check_flag && !(animation[attackAnimation[attack_type].name].time < animation[attackAnimation[attack_type].name].length / 2f))
		{
			attack_Check_flag = true;
			Debug.Log("Attack_Normal==============================");
			Check_Multiple_Attack(90);
		}
	}

	/// <summary>
	/// Clears every per-attack flag and the target so the next chase starts fresh; callers pass 5
	/// to return to idle.
	/// </summary>
	public virtual void Attack_End(int _status)
	{
		status = _status;
		check_time = 0f;
		target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		rigidbody.isKinematic = false;
		effect_Sound.Effect_Sound_Stop();
	}

	public virtual void Check_Multiple_Attack(int _attack_range)
	{
		Debug.Log("Check_Multiple_Attack=========================");
		foreach (GameObject obj in Player_Info.users_info)
		{
			if (!(obj == null) && !(obj.gameObject.name == gameObject.name))
			{
				Vector3 distance = _transform.position - obj.gameObject.transform.position;
				// Hits players within attack_Distance + 1 and within _attack_range degrees either
				// side of forward; the hit is sent as a Send_Damage message to this object.
				if (!(distance.magnitude > attack_Distance + 1f) && !(Mathf.Abs(Angle(obj.transform)) > _attack_range))
				{
					gameObject.SendMessage("Send_Damage", obj.gameObject);
				}
			}
		}
	}

	public virtual void Check_Players()
	{
		// Only looks for a new target while none is held.
		if (!(target != null))
		{
			int count = 0;
			foreach (GameObject obj in Player_Info.users_info)
			{
				Debug.Log("player: " + obj);
				if (!(obj == null) && !(obj.gameObject.name == gameObject.name))
				{
					if (count > 0)
					{
						// Keeps whichever of the current and new candidate is nearer, so the
						// target is the closest player scanned so far.
						target = Swap_Target(target.gameObject, obj.gameObject);
					}
					else
					{
						target = obj.gameObject.transform;
					}
					count++;
					// Values 6 to 10 of 0 to 10 stop the scan, a 5 in 11 chance after each valid
					// player, so later players may go unchecked.
					if (UnityEngine.Random.Range(0, 11) > 5)
					{
						break;
					}
				}
			}
			if (count > 0 && !(target == null))
			{
				Debug.Log("target===================== " + target);
				status = 7;
				check_time = 0f;
				effect_Sound.Effect_Sound_Play_isPlaying(0, true);
			}
		}
	}

	public virtual void Damage(int _damage)
	{
		Debug.Log("Damage: " + gameObject + " / " + _damage);
		Debug.Log("status: " + status);
		Debug.Log("transparent_state: " + transparent_state);
		// Ignored when dead, in standby, or in the immune transparent phase.
		if (status != -99 && transparent_state != 1 && status != -1)
		{
			if (_damage > damage_max)
			{
				// Example: a hit of 50 becomes (int)27.78, so health drops by 27.
				_damage = (int)damage_max;
			}
			health -= _damage;
			if (!(health_Max / 2f < health))
			{
				transparent_flag = true;
			}
			Blood();
			if (health <= 0)
			{
				gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);
				status = -99;
				check_time = 0f;
				health = 0f;
				// Health is pinned at 0 and status -99 blocks further damage and all state
				// branches.
				StartCoroutine_Auto(Death());
			}
		}
	}

	public virtual void Blood()
	{
		if (BloodEffect)
		{
			if (_transform == null)
			{
				return;
			}
			// Spawned 0.1 units above the pivot with the body's rotation.
			UnityEngine.Object.Instantiate(BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation);
		}
	}

	public virtual IEnumerator Death()
	{
		Debug.Log("Death======================");
		transparent_flag = false;
		change_shader.Set_Shader(0);
		// Layer and tag change at once so other systems treat the body as a ragdoll during the
		// death clip.
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		effect_Sound.Effect_Sound_Play(2, false);
		animation[deathAnimation.name].wrapMode = WrapMode.Once;
		Set_Animation(deathAnimation, 1f);
		// Physics is frozen only after the death clip plus 3 s, letting the body settle first.
		yield return new WaitForSeconds(animation[deathAnimation.name].length + 3f);
		rigidbody.isKinematic = true;
	}

	public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
	{
		Vector3 distance_0 = _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1 = _transform.position - taget_1.gameObject.transform.position;
		// Ties keep taget_0.
		return ((!(distance_0.magnitude <= distance_1.magnitude)) ? taget_1 : taget_0).transform;
	}

	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		// Signed yaw to the point in local space: positive means to the right, 0 straight ahead,
		// ±180 behind.
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		// Turn this frame is limited to rotateSpeed degrees per second; the unclamped angle is
		// still returned.
		float clampedAngle = Mathf.Clamp(angle, 0f - maxRotation, maxRotation);
		transform.Rotate(0f, clampedAngle, 0f);
		return angle;
	}

	public virtual float Angle()
	{
		// Reads the target field, so it needs a target set.
		Vector3 relative = transform.InverseTransformPoint(target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
	}

	public virtual float Angle(Transform _target)
	{
		float result;
		if (_target == null)
		{
			// No target counts as straight ahead.
			result = 0f;
		}
		else
		{
			Vector3 relative = transform.InverseTransformPoint(_target.position);
			result = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		return result;
	}

	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		// Speed is set on the clip's animation state before the crossfade, so it applies from the
		// first blended frame.
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

	public virtual bool Check_Ground(float distance, Transform _transform)
	{
		Vector3 down = _transform.TransformDirection(Vector3.down);
		// Ray starts 0.1 units above the given transform so a body resting on the ground still
		// hits it, and follows that transform's own down axis.
		if (!Physics.Raycast(_transform.position + Vector3.up * 0.1f, down, distance, raycastMask))
		{
			return false;
		}
		return true;
	}

	public virtual void Set_status(int _status)
	{
		status = _status;
	}

	public virtual void Main()
	{
	}
}
