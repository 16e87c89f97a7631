/*
 * A status-driven predator. Once isControll is set, each frame Check_State advances check_time and
 * acts on status: idle and wander alternate on idle_time and walk_time, Check_Players starts a
 * chase when a player in users_info comes within watch_Distance, Chase_Target runs at it until it
 * is in reach, and Attack plays the bite and sends Send_Damage partway through. check_time is
 * shared by every state and reset on each change; Attack_End sends everything back to idle. Damage
 * lowers health and spawns blood, and at zero Death sends Last_Damage, spawns the corpse as a
 * network scene object and destroys this object through PhotonNetwork.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Attack_ animals.
/// The networked predator: on the master client it chases and bites the nearest player (Attack_Animals_Remote mirrors it).
/// </summary>
public class Attack_Animals : MonoBehaviour
{
	//==============================
	//==============================Health
	public float health = 30;
	public float health_Max = 30;
	public GameObject BloodEffect;
	public Collider body_collider;	//Attack_Animals_Remote toggles isTrigger

	public GameObject ragdoll;
	public string ragdoll_name;

	//==============================
	//==============================Animation
	public AnimationClip[] idleAnimation;
	private int idleAnimation_cur;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip attackAnimation;
	public float runAnimationSpeed = 1f;

	//==============================
	//==============================Status
	public int status;	//0 idle, 1 walk, 2 chase, 3 attack, -99 death

	//==============================
	//==============================Move
	public float walk_speed = 1f;
	public float run_speed = 4f;
	public float watch_Distance = 30;
	public float attack_Distance = 1.5f;
	public float attack_range = 45;

	public float idle_time = 3;
	public float walk_time = 5;
	public float attack_time = 1.5f;
	public float attack_damage_point = 2;	//the bite lands at clip length / attack_damage_point

	private float check_time;
	private Vector3 freePosition;
	private Transform target;

	//==============================
	//==============================Attack
	private bool attack_flag;
	private bool attack_Check_flag;

	public bool isControll;	//Control Start Flag (set by Attack_Animals_Remote on the master)

	public virtual void Start ()
	{
		// Picks one idle clip at random; the int Range excludes its upper bound, so the index runs
		// from 0 to Length-1.
		idleAnimation_cur = Random.Range(0, idleAnimation.Length);
		Set_Animation(idleAnimation[idleAnimation_cur], 1);

		// Varies each animal's run speed, so the default 4 becomes a value from 3.5 to 4.5.
		run_speed = Random.Range(run_speed - 0.5f, run_speed + 0.5f);
	}

	public virtual void Update ()
	{
		// Nothing moves until isControll is set, and a dead animal stays frozen.
		if(!isControll) return;		//Use Control Flag
		if(status == -99) return;

		Check_State();
	}

	public virtual void Check_State ()
	{
		check_time += Time.deltaTime;

		if(status == 0)
		{
			Set_Animation(idleAnimation[idleAnimation_cur], 1);

			if(check_time >= idle_time)
			{
				status = 1;
				check_time = 0;
				// The wander point is offset by -10 to 9 on x and z (int Range), with the height
				// unchanged.
				freePosition = new Vector3(transform.position.x + Random.Range(-10, 10), transform.position.y, transform.position.z + Random.Range(-10, 10));
			}
		}
		else if(status == 1)
		{
			if(check_time >= walk_time)
			{
				status = 0;
				check_time = 0;
				idleAnimation_cur = Random.Range(0, idleAnimation.Length);
			}
			else
			{
				Set_Animation(walkAnimation, 1);
				// Turns at most 120 degrees a second while stepping along its own forward, so it
				// curves toward the point; the walk ends by time, not on arrival.
				RotateTowardsPosition(freePosition, 120);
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

		// Players are only looked for while idle or wandering, so during chase and attack the
		// target stays fixed until it is lost.
		if(status == 0 || status == 1)
			Check_Players();
	}

	//the nearest player in sight
	public virtual void Check_Players ()
	{
		target = null;

		foreach(GameObject _user in Player_Info.users_info)
		{
			if(_user == null) continue;

			Vector3 distance = transform.position - _user.transform.position;

			if(distance.magnitude <= watch_Distance)
			{
				// Keeps the nearest player in range: with players at 10 and 25 and watch_Distance
				// 30, the one at 10 wins.
				if(target == null || distance.magnitude < (transform.position - target.position).magnitude)
					target = _user.transform;
			}
		}

		if(target)
		{
			status = 2;
			check_time = 0;
		}
	}

	public virtual void Chase_Target ()
	{
		if(target == null || (transform.position - target.position).magnitude > watch_Distance)
		{
			Attack_End();
			return;
		}

		Set_Animation(runAnimation, runAnimationSpeed);

		float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));
		// Slows while facing away: 0 degrees off gives full speed, 45 gives half, and 90 or more
		// gives none, so it turns in place first.
		float speedModifier = Mathf.Clamp01((90 - angle) / 90);
		rigidbody.MovePosition(transform.position + transform.TransformDirection(Vector3.forward) * speedModifier * run_speed * Time.deltaTime);

		if((transform.position - target.position).magnitude <= attack_Distance)
		{
			status = 3;
			// Preset so that Attack's attack_time check passes on the first frame.
			check_time = attack_time;	//bite at once when in reach
		}
	}

	public virtual void Attack ()
	{
		if(target == null)
		{
			Attack_End();
			return;
		}

		float distance = (transform.position - target.position).magnitude;

		if(attack_flag == false)
		{
			// Between bites, a target that has stepped out of reach sends it back to chasing.
			if(distance > attack_Distance)
			{
				status = 2;
				return;
			}

			RotateTowardsPosition(target.position, 360);

			if(check_time >= attack_time)
			{
				check_time = 0;
				Set_Animation(attackAnimation, 1);
				attack_flag = true;
				attack_Check_flag = false;

				if(audio)
					audio.Play();	//bite sound
			}
			else
				Set_Animation(idleAnimation[idleAnimation_cur], 1);
			return;
		}

		AnimationState state = animation[attackAnimation.name];

		// Gives one hit per bite, at clip length divided by attack_damage_point. A 1.2 s clip with
		// the default 2 lands at 0.6 s, and only if the target is still in reach and within
		// attack_range degrees of straight ahead.
		if(attack_Check_flag == false && state.time >= state.length / attack_damage_point)
		{
			attack_Check_flag = true;

			if(distance <= attack_Distance && Mathf.Abs(Angle()) <= attack_range)
				gameObject.SendMessage("Send_Damage", target.gameObject);
		}

		// Resetting check_time makes the next bite wait a full attack_time.
		if(state.time >= state.length || animation.IsPlaying(attackAnimation.name) == false)
		{
			attack_flag = false;
			check_time = 0;
		}
	}

	public virtual void Attack_End ()
	{
		status = 0;
		check_time = 0;
		target = null;
		attack_flag = false;
		attack_Check_flag = false;
	}

	public virtual void Damage (int _damage)
	{
		if(status == -99) return;

		health -= _damage;

		Blood();

		if(health <= 0)
		{
			// Status becomes -99 before Death, so Update and any later Damage calls stop at once.
			status = -99;
			health = 0;
			Death();
		}
	}

	public virtual void Blood ()
	{
		if(BloodEffect)
			Instantiate(BloodEffect, transform.position + Vector3.up * 0.1f, transform.rotation);
	}

	public virtual void Death ()
	{
		// Tells the chased player to let go of this animal before the reward message, the corpse
		// spawn under Animals/ and the network destroy.
		if(target)
			target.SendMessage("_TriggerExit", SendMessageOptions.DontRequireReceiver);

		//reward the hunter
		gameObject.SendMessage("Last_Damage", SendMessageOptions.DontRequireReceiver);

		//the corpse
		if(ragdoll)
			PhotonNetwork.InstantiateSceneObject("Animals/" + ragdoll.name, transform.position, transform.rotation, 0, null);
		else
			PhotonNetwork.InstantiateSceneObject("Animals/" + ragdoll_name, transform.position, transform.rotation, 0, null);

		PhotonNetwork.Destroy(gameObject);
	}

	/// <summary>
	/// Returns the full signed bearing in degrees, positive to the right, but turns only
	/// rotateSpeed times deltaTime: at 360 and 60 fps that is 6 degrees a frame.
	/// </summary>
	public virtual float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed)
	{
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;

		float clampedAngle = Mathf.Clamp(angle, -rotateSpeed * Time.deltaTime, rotateSpeed * Time.deltaTime);
		transform.Rotate(0, clampedAngle, 0);

		return angle;
	}

	public virtual float Angle ()
	{
		Vector3 relative = transform.InverseTransformPoint(target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The clip must be in the Animation component under its own name, since the speed, the default
	/// clip and the crossfade all go through that name.
	/// </summary>
	public virtual void Set_Animation (AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}
}
