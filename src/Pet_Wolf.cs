/*
 * Controls a pet wolf that follows and fights beside the local player, with stats that grow from a
 * saved grade. On the owning client, Update finds the player, runs the handler for the current
 * PET_WOLF state, then lets Check_Player override that state from the player's distance and attack
 * target. Grade and experience are kept per character slot in EncryptedPlayerPrefs. Set_EXP levels
 * the pet up, and Set_Init_Data rebuilds size, ranges, speeds and damage from the grade.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Pet_Wolf : MonoBehaviour
{
	public float health;

	public float health_Max;

	public float walk_speed;

	public float run_speed;

	public float attack_Distance;

	public GameObject BloodEffect;
	private Transform _transform;
	/// <summary>
	/// Set by Pet_Wolf_Remote and true only on the owning client, where the AI runs.
	/// </summary>
	public bool isControll;
	
	/// <summary>
	/// Seconds spent in the current state; each handler compares it with its own limit and resets
	/// it on a transition.
	/// </summary>
	public float check_time;

	public AnimationClip[] idleAnimation;

	public int idleAnimation_type;

	public AnimationClip walkAnimation;

	public AnimationClip runAnimation;

	public AnimationClip[] attackAnimation;

	public AnimationClip deathAnimation;

	public AnimationClip jump_AttackAnimation;

	private bool jump_AttackAnimation_flag;

	public float runAnimationSpeed;

	private float idle_time;

	private float attack_idle_time;

	private float walk_time;

	private float attack_time;

	private Vector3 freePosition;

	private Transform target;

	private bool attack_flag;

	public int attack_type;

	private bool attack_Check_flag;

	public PET_WOLF pet_state;

	public SphereCollider body_collider;

	public Transform player;

	public float player_distance_min;

	public float player_distance_max;

	public ThirdPersonController playerController;

	public float body_size;

	/// <summary>
	/// Starts at -1, so the first Set_Grade_Data call with a saved grade of 0 or more always
	/// applies stats.
	/// </summary>
	public int grade;

	/// <summary>
	/// These bases are captured in Start before any grade bonus, so Set_Init adds bonuses to the
	/// base instead of stacking them on each level-up.
	/// </summary>
	private float attack_Distance_temp;

	private float player_distance_min_temp;

	private float player_distance_max_temp;

	private float walk_speed_temp;

	private float run_speed_temp;

	public GameObject create_Effect;

	public PhotonView _PhotonView;

	public int fire_flag;

	public Pet_Wolf()
	{
		health = 100f;
		health_Max = 100f;
		walk_speed = 1f;
		run_speed = 3f;
		attack_Distance = 0.8f;
		runAnimationSpeed = 1f;
		idle_time = 3f;
		attack_idle_time = 1f;
		walk_time = 5f;
		attack_time = 1f;
		player_distance_min = 10f;
		player_distance_max = 30f;
		body_size = 1f;
		grade = -1;
	}
	
	public virtual void Start()
	{
		// Pets and ragdolls do not collide with any of the four player layers.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Pet"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_1"), LayerMask.NameToLayer("Pet"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_2"), LayerMask.NameToLayer("Pet"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_3"), LayerMask.NameToLayer("Pet"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Ragdoll"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_1"), LayerMask.NameToLayer("Ragdoll"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_2"), LayerMask.NameToLayer("Ragdoll"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player_3"), LayerMask.NameToLayer("Ragdoll"), true);
		// The spawn effect appears on every client; everything after the ownership check runs only
		// for the owner.
		UnityEngine.Object.Instantiate(create_Effect, transform.position, transform.rotation);
		if (!_PhotonView.isMine)
		{
			return;
		}
		EncryptedPlayerPrefs.keys = new string[21]
		{
			"KEY_PLACEHOLDER_01", "KEY_PLACEHOLDER_02", "KEY_PLACEHOLDER_03", "KEY_PLACEHOLDER_04", "KEY_PLACEHOLDER_05", "KEY_PLACEHOLDER_06", "KEY_PLACEHOLDER_07", "KEY_PLACEHOLDER_08", "KEY_PLACEHOLDER_09", "KEY_PLACEHOLDER_10",
			"KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20",
			"KEY_PLACEHOLDER_21"
		};
		_transform = transform;
		attack_Distance_temp = attack_Distance;
		player_distance_min_temp = player_distance_min;
		player_distance_max_temp = player_distance_max;
		walk_speed_temp = walk_speed;
		run_speed_temp = run_speed;
		fire_flag = EncryptedPlayerPrefs.GetInt("PET_FIRE_FLAG");
		fire_flag = 1;
		Set_Init_Data();
	}
	
	public virtual void Update()
	{
		if (isControll)
		{
			Search_Player();
			Check_State();
		}
	}
	
	public virtual void Check_State()
	{
		check_time += Time.deltaTime;
		if (pet_state == PET_WOLF.Idle)
		{
			Idle();
		}
		else if (pet_state == PET_WOLF.Walking)
		{
			Warking();
		}
		else if (pet_state == PET_WOLF.Chasing_Player)
		{
			Chasing_Player();
		}
		else if (pet_state == PET_WOLF.Chasing_Target)
		{
			Chasing_Target();
		}
		else if (pet_state == PET_WOLF.Attack)
		{
			Attack();
		}
		else if (pet_state == PET_WOLF.Attack_Idle)
		{
			Attack_Idle();
		}
		// Runs after the state handler, so the distance and player-attack rules can override the
		// state the handler chose this frame.
		Check_Player();
	}
	
	public virtual void Set_Idle()
	{
		pet_state = PET_WOLF.Idle;
		check_time = 0;
	}
	
	public virtual void Check_Player()
	{
		// With no player, Set_Idle resets check_time every frame, so the pet stays idle and never
		// starts a walk.
		if (player == null)
		{
			Set_Idle();
			return;
		}
		Vector3 distance = _transform.position - player.transform.position;
		if (pet_state == PET_WOLF.Idle || pet_state == PET_WOLF.Walking)
		{
			// Falling behind by player_distance_min or more starts a chase; otherwise the pet
			// joins the player's attack on its attackAnimal.
			if (!(distance.magnitude < player_distance_min))
			{
				pet_state = PET_WOLF.Chasing_Player;
			}
			else if (playerController._characterState == CharacterState.Attack && playerController.attackAnimal)
			{
				target = playerController.attackAnimal.gameObject.transform;
				pet_state = PET_WOLF.Chasing_Target;
			}
		}
		else if (pet_state == PET_WOLF.Chasing_Player)
		{
			// The chase ends at half the start distance, e.g. it starts at 10 and ends at 5, so
			// the pet does not flip states at one boundary.
			if (!(distance.magnitude > player_distance_min / 2f))
			{
				pet_state = PET_WOLF.Idle;
			}
		}
		else if (pet_state == PET_WOLF.Attack || pet_state == PET_WOLF.Attack_Idle)
		{
			// While fighting, only a gap of player_distance_max pulls the pet back; the target
			// follows the player's current attackAnimal, and the pet idles when there is none.
			if (!(distance.magnitude < player_distance_max))
			{
				pet_state = PET_WOLF.Chasing_Player;
			}
			else if (playerController != null)
			{
				if (playerController.attackAnimal == null)
				{
					pet_state = PET_WOLF.Idle;
				}
				else
				{
					target = playerController.attackAnimal.gameObject.transform;
				}
			}
		}
		if (pet_state == PET_WOLF.Idle || pet_state == PET_WOLF.Attack_Idle)
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}
		else
		{
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	public virtual void Idle()
	{
		if (check_time < idle_time)
		{
			Set_Animation(idleAnimation[idleAnimation_type], 1f);
		}
		else
		{
			pet_state = PET_WOLF.Walking;
			// Random.Range with ints excludes the maximum, so the walk goal is offset by -10 to 9
			// units on both x and z.
			freePosition = new Vector3(_transform.position.x + UnityEngine.Random.Range(-10, 10), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-10, 10));
			check_time = 0;
			target = null;
			attack_flag = false;
			attack_type = 0;
			attack_Check_flag = false;
		}
	}
	
	public virtual void Attack_Idle()
	{
		if (check_time < attack_idle_time)
		{
			Set_Animation(idleAnimation[idleAnimation_type], 1f);
		}
		else
		{
			// After the pause the pet runs back at the target, and Chasing_Target switches to
			// Attack again once it is in range, repeating the bite cycle.
			pet_state = PET_WOLF.Chasing_Target;
			check_time = 0;
		}
	}
	
	public virtual void Warking()
	{
		if (!(check_time < walk_time))
		{
			Set_Idle();
			return;
		}
		Set_Animation(walkAnimation, 1f);
		// Turns at most 180 degrees per second while moving forward, so the path curves toward
		// freePosition.
		RotateTowardsPosition(freePosition, 180f);
		GetComponent<Rigidbody>().MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
	}
	
	public virtual void Chasing_Player()
	{
		Set_Animation(runAnimation, runAnimationSpeed);
		// The unclamped angle scales speed: 0 degrees gives full run_speed, 45 gives half, and 90
		// or more gives zero, so the wolf turns in place first.
		float angle = Mathf.Abs(RotateTowardsPosition(player.position, 360f));
		float speedModifier = Mathf.Clamp01((90f - angle) / 90f);
		Vector3 direction = _transform.TransformDirection(Vector3.forward * speedModifier);
		GetComponent<Rigidbody>().MovePosition(_transform.position + direction * run_speed * Time.deltaTime);
	}
	
	public virtual void Chasing_Target()
	{
		if (target == null)
		{
			Set_Idle();
			return;
		}
		Set_Animation(runAnimation, runAnimationSpeed);
		float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360f));
		float speedModifier = Mathf.Clamp01((90f - angle) / 90f);
		Vector3 direction = _transform.TransformDirection(Vector3.forward * speedModifier);
		GetComponent<Rigidbody>().MovePosition(_transform.position + direction * run_speed * Time.deltaTime);
		Vector3 distance = _transform.position - target.position;
		if (!(attack_Distance < distance.magnitude))
		{
			pet_state = PET_WOLF.Attack;
		}
	}
	
	public virtual void Attack()
	{
		if (target == null)
		{
			Set_Idle();
			return;
		}
		// When the attack clip is not already playing, the pet faces the target, deals damage and
		// plays its sound. ClampForever then keeps the clip counted as playing, so each pass
		// through Attack lands one hit.
		if (!GetComponent<Animation>().IsPlaying(attackAnimation[attack_type].name))
		{
			check_time = 0;
			GetComponent<Animation>()[attackAnimation[attack_type].name].wrapMode = WrapMode.ClampForever;
			float angle = Angle(target);
			_transform.Rotate(0f, angle, 0f);
			gameObject.SendMessage("Send_Damage", target.gameObject);
			GetComponent<AudioSource>().Play();
		}
		Set_Animation(attackAnimation[attack_type], 1f);
		if (!(check_time < GetComponent<Animation>()[attackAnimation[attack_type].name].length))
		{
			check_time = 0;
			pet_state = PET_WOLF.Attack_Idle;
		}
	}
	
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		// Positive angles are to the right. Each frame's turn is capped at rotateSpeed times
		// deltaTime (360 at 60 fps is 6 degrees), but the full angle is returned.
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp(angle, 0f - maxRotation, maxRotation);
		transform.Rotate(0f, clampedAngle, 0f);
		return angle;
	}

	public virtual float Angle()
	{
		float result;
		if (!(target == null))
		{
			Vector3 relative = transform.InverseTransformPoint(target.position);
			result = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		else
		{
			result = 0f;
		}
		return result;
	}

	public virtual float Angle(Transform _target)
	{
		float result;
		if (!(_target == null))
		{
			Vector3 relative = transform.InverseTransformPoint(_target.position);
			result = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		}
		else
		{
			result = 0f;
		}
		return result;
	}
	
	public virtual void Search_Player()
	{
		// Searches only while no player is cached, and rejects a Player-tagged object that has no
		// ThirdPersonController.
		if (player)
		{
			return;
		}
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		if (playerObject)
		{
			player = (Transform)playerObject.GetComponent(typeof(Transform));
			playerController = (ThirdPersonController)playerObject.GetComponent(typeof(ThirdPersonController));
			if (playerController == null)
			{
				player = null;
			}
			else
			{
				gameObject.layer = player.gameObject.layer;
				player.SendMessage("Set_Pet", gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (player == null)
		{
			pet_state = PET_WOLF.Idle;
		}
	}
	
	public virtual void Set_Init_Data()
	{
		// The save slot is START_CHARACTER minus one, so START_CHARACTER 1 reads PET_GRADE_0.
		int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		int pet_grade = EncryptedPlayerPrefs.GetInt(RuntimeServices.op_Addition("PET_GRADE_", data_save_slot));
		Set_Grade_Data(pet_grade);
		// Each grade adds 10 percent of the base 3, e.g. grade 10 gives 3 + 3 * 1.0 = 6.
		float pet_damage = 3f + 3f * (pet_grade * 0.1f);
		gameObject.SendMessage("Set_Pet_Damage", pet_damage, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Set_Grade_Data(int _grade)
	{
		// Skips the rebuild when the grade is unchanged; Pet_Wolf_Remote calls this on every
		// received update.
		if (_grade != grade)
		{
			grade = _grade;
			Set_Init(grade);
		}
	}
	
	public virtual void Set_Init(int grade)
	{
		// Grows 0.018 per grade, capped at 2.3: grade 10 gives 1.18, and grade 73 would give 2.314
		// and is capped.
		body_size = 1f + grade * 0.018f;
		if (!(body_size <= 2.3f))
		{
			body_size = 2.3f;
		}
		Set_Scale(body_size);
		gameObject.SendMessage("Set_Effect_Wolf_Fire", fire_flag > 0, SendMessageOptions.DontRequireReceiver);
		// Integer division: grades 0 to 2 give size 0, and 3 to 5 give 1.
		int fire_size = grade / 3;
		gameObject.SendMessage("Set_Effect_Wolf_Fire_Size", fire_size, SendMessageOptions.DontRequireReceiver);
		// Bonuses add to the Start-time bases, e.g. grade 10 adds 0.6 to the attack and follow
		// distances, 0.1 to walk speed and 0.3 to run speed.
		attack_Distance = attack_Distance_temp + grade * 0.06f;
		player_distance_min = player_distance_min_temp + grade * 0.06f;
		player_distance_max = player_distance_max_temp + grade * 0.06f;
		walk_speed = walk_speed_temp + grade * 0.01f;
		run_speed = run_speed_temp + grade * 0.03f;
	}
	
	public virtual void Set_Scale(float size)
	{
		// The scale only grows; a size not larger than the current x scale is ignored.
		if (!(size > transform.localScale.x))
		{
			return;
		}
		if (!(size <= 2.3f))
		{
			size = 2.3f;
		}
		transform.localScale = new Vector3(size, size, size);
	}
	
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		// This overload also sets Animation.clip, whose name Pet_Wolf_Remote sends to other
		// clients; the string overload used on receivers leaves the clip unchanged.
		GetComponent<Animation>()[animation_clip.name].speed = animation_speed;
		GetComponent<Animation>().clip = animation_clip;
		GetComponent<Animation>().CrossFade(animation_clip.name);
	}
	
	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		GetComponent<Animation>()[animation_clip].speed = animation_speed;
		GetComponent<Animation>().CrossFade(animation_clip);
	}
	
	public virtual void Set_EXP(float _exp)
	{
		Debug.Log(RuntimeServices.op_Addition("================Pet Wolf Set_EXP: ", _exp));
		int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		// Stored experience is progress toward the next grade; the loop below subtracts each
		// threshold it crosses.
		float pet_exp = EncryptedPlayerPrefs.GetFloat(RuntimeServices.op_Addition("PET_EXP_", data_save_slot)) + _exp;
		EncryptedPlayerPrefs.SetFloat(RuntimeServices.op_Addition("PET_EXP_", data_save_slot), pet_exp);
		bool level_up = false;
		int pet_grade = EncryptedPlayerPrefs.GetInt(RuntimeServices.op_Addition("PET_GRADE_", data_save_slot));
		Debug.Log(RuntimeServices.op_Addition("PET_GRADE : ", pet_grade));
		float needExp = GetNeedExp(pet_grade + 1);
		Debug.Log(RuntimeServices.op_Addition("Pet Wolf pet_exp_next: ", needExp));
		// The body subtracts the threshold, and the iterator part saves the rest, raises and saves
		// the grade, and fetches the next threshold. E.g. at grade 0 with 100 exp: 76 remains at
		// grade 1, 12 at grade 2, and 12 stays below 140.
		for (; pet_exp >= needExp; EncryptedPlayerPrefs.SetFloat(RuntimeServices.op_Addition("PET_EXP_", data_save_slot), pet_exp), pet_grade++, EncryptedPlayerPrefs.SetInt(RuntimeServices.op_Addition("PET_GRADE_", data_save_slot), pet_grade), needExp = GetNeedExp(pet_grade + 1), Debug.Log(RuntimeServices.op_Addition("Pet Wolf pet_exp_next: ", needExp)), level_up = true)
		{
			pet_exp -= needExp;
		}
		if (level_up)
		{
			Set_Init_Data();
		}
	}
	
	public virtual float GetNeedExp(int grade)
	{
		// Integer math with truncating division: grade 1 gives 120/5 = 24, grade 2 gives 324/5 =
		// 64, and grade 3 gives 702/5 = 140.
		int NeedExPoint = 3 * (4 * grade * grade * grade + 5 * (grade * grade) + 25 * grade + 6);
		return NeedExPoint / 5;
	}
	
	public virtual void Main()
	{
	}
}
