/*
 * A networked boss enemy runs a per-frame state machine kept in status: 0 idles, 1 wanders toward
 * a random point and looks for players, 2 chases the chosen target, 3 performs the attack picked
 * by attack_type, and -99 plays death and later destroys itself over the network. Update calls
 * Check_State, and check_time is the one timer every state reads; each transition resets it to
 * zero. Attacks are dispatched by Attack and finished through Attack_End, which clears target and
 * the per-attack flags. Copies spawned as "other self" ignore damage, expire after
 * other_self_live_time, and are destroyed when the main boss dies.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Attack_Animals_Snow_Wolf_Guardian : MonoBehaviour
{
    public bool debugGizmo = true;
    public float debugGizmo_value = 30f;

    // Health
    public float health = 100;
    public float health_Max = 100;
    /// <summary>
    /// Cap on damage taken per hit, set in Start as health_Max / 500; with the default 100 HP a hit
    /// removes at most 0.2.
    /// </summary>
    float damage_max;

    // Status
    public int status;

    // Move Speed
    public float walk_speed = 1;
    public float run_speed = 3;

    // Attack Distance
    public float attack_Distance = 0.8f;

    // Damage
    public GameObject BloodEffect;

    // Transform
    Transform _transform;

    // Controll
    public bool isControll;

    // check time
    public float check_time;

    // animations
    public AnimationClip jumpAnimation;
    public AnimationClip jump_Start_Animation;
    public AnimationClip roarAnimation;
    public AnimationClip idleAnimation;
    public AnimationClip walkAnimation;
    public AnimationClip runAnimation;
    public AnimationClip[] attackAnimation;
    public AnimationClip deathAnimation;

    // animations speed
    public float runAnimationSpeed = 1f;

    // idle and patrol time
    float idle_time = 3;
    float walk_time = 5;

    // attack times
    float attack_time = 1;
    /// <summary>
    /// Wander destination, picked each time the boss leaves idle.
    /// </summary>
    Vector3 freePosition;
    Transform target;
    /// <summary>
    /// Set once the current attack's animation has been started, so the start step runs once per
    /// attack.
    /// </summary>
    bool attack_flag;
    /// <summary>
    /// 0 normal bite, 1 frost wave, 2 frost stakes, 3 to 5 the start, flight and landing phases of
    /// the jump attack.
    /// </summary>
    public int attack_type;
    /// <summary>
    /// Set once the current attack's hit check or effect has fired, so it fires only once per
    /// attack.
    /// </summary>
    bool attack_Check_flag;
    // sound
    Effect_Sound effect_Sound;

    public float test = 1;
    public LayerMask raycastMask;
    GameObject cameraShake;

    // special
    public GameObject tornadoEffect;
    public GameObject ImpactWave;
    float jump_attack_time = 5;

    int attack_hack_count;

    public GameObject frostWave;
    public Transform frostWave_position;
    public GameObject frostStakes;
    public GameObject snowBoomEffect;

    // OhterServer Boss
    public bool other_self_flag;
    public float other_self_create_time = 60f;
    public float other_self_live_time = 30f;
    /// <summary>
    /// Counts up in Check_State for both roles: on the main boss it paces copy spawning, on a copy
    /// it measures its lifetime.
    /// </summary>
    public float other_self_check_time;

    // Use this for initialization
	void Start () {
        // The key list must be assigned before the GetInt call below reads the stored value.
        EncryptedPlayerPrefs.keys = new String[] {"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6", "KEY_PLACEHOLDER_7", "KEY_PLACEHOLDER_8", "KEY_PLACEHOLDER_9", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"};

        int guardian_hp = EncryptedPlayerPrefs.GetInt("SNOW_WOLF_GUARDIAN_HP");

        // A stored value of zero or less keeps the inspector's health values.
        if (guardian_hp > 0)
        {
            health_Max = guardian_hp;
            health = health_Max;
        }

        // Computed after the override so the cap scales with the stored HP, e.g. 50000 HP allows
        // at most 100 per hit.
        damage_max = health_Max / 500;

        _transform = transform;

        isControll = true;

        effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));

        // respawn flag
        GameObject _respawn_animals = GameObject.Find("Respawn_Animals");
        // Stops the respawn manager while the guardian lives; the main boss re-enables it 8
        // seconds after its death.
        if (_respawn_animals) _respawn_animals.SendMessage("Set_Respawn_Animals", false, SendMessageOptions.DontRequireReceiver);

        cameraShake = GameObject.FindWithTag("CameraShake");
	}
	
	// Update is called once per frame
	void Update () {
        // Set true in Start; while false the boss does nothing at all, including the fail-safe
        // below.
        if (!isControll) return;

        // Fail-safe: a boss that has fallen below -1000 or sits exactly at the origin is moved to
        // the respawn marker, if one exists.
        if (_transform.position.y < -1000 || _transform.position == Vector3.zero)
        {
            GameObject fail_safe = GameObject.FindWithTag("Respawn_Guardian");
            if (fail_safe)
                _transform.position = fail_safe.transform.position;
        }

        Check_State();
        Check_Other_Self();
	}

    /// <summary>
    /// Only the main boss spawns copies: when the timer reaches other_self_create_time (60 s by
    /// default) it resets it and spawns two scene objects one unit left and one unit right of the
    /// boss, one unit up, marking each as a copy through Set_On_Other_Self.
    /// </summary>
    public virtual void Check_Other_Self()
    {
        if (!other_self_flag && other_self_check_time >= other_self_create_time)
        {
            other_self_check_time = 0;

            GameObject fail_safe = GameObject.FindWithTag("Respawn_Guardian");

            GameObject mobSpawn = PhotonNetwork.InstantiateSceneObject("Raid Monsters/Snow_queen", transform.position + Vector3.left + Vector3.up, transform.rotation, 0, null);
            mobSpawn.SendMessage("Set_On_Other_Self", SendMessageOptions.DontRequireReceiver);

            mobSpawn = PhotonNetwork.InstantiateSceneObject("Raid Monsters/Snow_queen", transform.position + Vector3.right + Vector3.up, transform.rotation, 0, null);
            mobSpawn.SendMessage("Set_On_Other_Self", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Check_State()
    {
        other_self_check_time += Time.deltaTime;

        // Copies die when their lifetime runs out; the status check keeps Death from restarting
        // every frame.
        if (other_self_flag && status != -99 && other_self_check_time >= other_self_live_time)
        {
            status = -99;
            check_time = 0;
            health = 0;

            StartCoroutine(Death());
        }

        check_time += Time.deltaTime;

        if (status == 0)
        {
            // After idle_time (3 s) a wander point up to 100 units away on x and z is chosen and
            // any leftover attack state is cleared.
            if (check_time >= idle_time)
            {
                status = 1;
                // for test
                freePosition = new Vector3(_transform.position.x + UnityEngine.Random.Range(-100, 100), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-100, 100));

                check_time = 0;

                target = null;
                attack_flag = false;
                attack_type = 0;
                attack_Check_flag = false;

                // Physics is switched on for movement; while idling the body is kinematic so
                // nothing pushes it.
                rigidbody.isKinematic = false;
            }
            else
            {
                Set_Animation(idleAnimation, 1);

                rigidbody.isKinematic = true;
            }
        }
        else if (status == 1)
        {
            // Wandering lasts walk_time (5 s), then the boss returns to idle.
            if (check_time >= walk_time)
            {
                status = 0;
                check_time = 0;
            }
            else
            {
                Set_Animation(walkAnimation, 1);

                // Turning is limited to 180 degrees per second while the body moves along its
                // current facing, so the path curves toward the point.
                RotateTowardsPosition(freePosition, 180);

                int down = -10;
                Vector3 relativePos = _transform.TransformDirection(Vector3.forward) + new Vector3(0, down, 0);
                rigidbody.MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
            }
        }
        else if (status == 2)
        {
            Chase_Target();
        }
        else if (status == 3)
        {
            Attack();
        }
        else if (status == -99)
        {
            // Eight seconds after death the object is removed on all clients; only the main boss
            // turns animal respawning back on.
            if (check_time >= 8f)
            {
                if (!other_self_flag)
                {
                    GameObject _respawn_animals = GameObject.Find("Respawn_Animals");
                    if (_respawn_animals) _respawn_animals.SendMessage("Set_Respawn_Animals", true, SendMessageOptions.DontRequireReceiver);
                }

                PhotonNetwork.Destroy(gameObject);
            }
        }

        // Players are searched for only while wandering; a found target switches the state to
        // chase.
        if (status == 1)
            Check_Players();
    }

    /// <summary>
    /// Casts from 0.1 above the pivot along the local down axis and reports a hit on raycastMask
    /// within distance.
    /// </summary>
    public virtual bool Check_Ground(float distance)
    {
        Vector3 down = _transform.TransformDirection(Vector3.down);

        if (Physics.Raycast(_transform.position + Vector3.up * 0.1f, down, distance, raycastMask))
            return true;

        return false;
    }

	/// <summary>
	/// A missing target sends the boss back to wandering.
	/// </summary>
	public virtual void Chase_Target()
	{
        if (target == null)
        {
            UnityEngine.Debug.Log("target=================null");
            Attack_End(3);
        }
        else
        {
            Set_Animation(runAnimation, runAnimationSpeed);

            float angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));

            // Forward speed falls off with the angle to the target: 0 degrees gives full speed, 45
            // gives half, 90 or more gives none, so the boss turns before it runs.
            float speed = Mathf.Clamp01((90 - angle) / 90);
            Vector3 move = _transform.TransformDirection(Vector3.forward * speed);

            int down = -10;

            Vector3 relativePos = _transform.TransformDirection(Vector3.forward) + new Vector3(0, down, 0);
            rigidbody.MovePosition(_transform.position + move * run_speed * Time.deltaTime);

            Vector3 distance = _transform.position - target.position;

            // In reach, one of types 0 to 2 is picked at random (the integer upper bound is
            // exclusive). Otherwise, after jump_attack_time (5 s) of chasing, a target 30 or more
            // units away draws the jump attack and a closer one the frost wave.
            if (distance.magnitude <= attack_Distance)
            {
                status = 3;
                check_time = 0;

                attack_type = UnityEngine.Random.Range(0, 3);
            }
            else if (check_time >= jump_attack_time)
            {
                status = 3;
                check_time = 0;

                if (distance.magnitude >= 30f)
                {
                    attack_type = 3;
                }
                else
                {
                    attack_type = 1;
                }
            }
        }
	}

	/// <summary>
	/// With no target the attack ends and the boss wanders.
	/// </summary>
	public virtual void Attack()
	{
        if (target == null)
            Attack_End(1);
        else if (attack_type == 0)          // basic
            Attack_Normal();
        else if (attack_type == 1)          // frostWave
            Attack_FrostWave();
        else if (attack_type == 2)          // frostStakes
            Attack_FrostStakes();
        else if (attack_type == 3)          // jump attact start
            Attack_Jump_Attack_Start();
        else if (attack_type == 4)          // jump
            Attack_Jump();
        else if (attack_type == 5)          // jump attact end
            Attack_Jump_Attack_End();
    }

    /// <summary>
    /// When the clip's full length has passed, the bite chains straight into the frost wave with
    /// the flags reset, staying in the attack state.
    /// </summary>
    public virtual void Attack_Normal()
    {
        if (check_time >= animation[attackAnimation[0].name].length)
        {
            attack_type = 1;
            attack_flag = false;
            attack_Check_flag = false;
            check_time = 0;
            return;
        }

        if (!attack_flag)
        {
            // A rotate speed of 0 turns nothing and returns the full angle, so this Rotate snaps
            // the boss to face the target.
            transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);

            Set_Animation(attackAnimation[0], 1);
            attack_flag = true;
        }
        else if (!animation.IsPlaying(attackAnimation[0].name))
            Attack_End(0);
        else if (!attack_Check_flag)
        {
            // The hit lands at half the clip, against players within 45 degrees of the facing.
            if (animation[attackAnimation[0].name].time >= animation[attackAnimation[0].name].length / 2)
            {
                attack_Check_flag = true;
                Check_Multiple_Attack(45);
            }
        }
    }

	/// <summary>
	/// A timeout returns to idle, while a clip that stops playing first returns to wandering.
	/// </summary>
	public virtual void Attack_FrostWave()
	{
        if (check_time >= animation[attackAnimation[1].name].length)
        {
            Attack_End(0);
        }
        else if (!attack_flag)
        {
            transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);

            Set_Animation(attackAnimation[1], 1);
            attack_flag = true;
        }
        else if (!animation.IsPlaying(attackAnimation[1].name))
            Attack_End(1);
        else if (!attack_Check_flag)
        {
            // At half the clip the wave is spawned and a 45-degree hit check runs.
            if (animation[attackAnimation[1].name].time >= animation[attackAnimation[1].name].length / 2)
            {
                UnityEngine.Debug.Log("Attack_FrostWave==============================");
                attack_Check_flag = true;
                Create_FrostWave();

                Check_Multiple_Attack(45);
            }
        }
	}

    /// <summary>
    /// The wave is instantiated locally at frostWave_position, told its parent, then told to fire.
    /// </summary>
    public virtual void Create_FrostWave()
    {
        GameObject create = Instantiate(frostWave, frostWave_position.position, frostWave_position.rotation) as GameObject;
        create.SendMessage("Set_Parent", gameObject, SendMessageOptions.DontRequireReceiver);
        create.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
    }

	public virtual void Attack_FrostStakes()
	{
        if (check_time >= animation[attackAnimation[2].name].length)
        {
            Attack_End(0);
            return;
        }

        if (!attack_flag)
        {
            transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);

            Set_Animation(attackAnimation[2], 1);
            attack_flag = true;
        }
        else if (!animation.IsPlaying(attackAnimation[2].name))
            Attack_End(1);
        else if (!attack_Check_flag)
        {
            // The stakes appear at length / 1.6, about 62% into the clip; this attack runs no hit
            // check of its own.
            if (animation[attackAnimation[2].name].time >= animation[attackAnimation[2].name].length / 1.6f)
            {
                UnityEngine.Debug.Log("Attack_FrostWave==============================");
                Create_FrostStakes();
                attack_Check_flag = true;
            }
        }
	}

    /// <summary>
    /// Spawns the stakes at the boss, plays sound 0 and shakes the camera.
    /// </summary>
    public virtual void Create_FrostStakes()
    {
        GameObject create = Instantiate(frostStakes, transform.position, transform.rotation) as GameObject;
        create.SendMessage("Set_Parent", gameObject, SendMessageOptions.DontRequireReceiver);

        effect_Sound.Effect_Sound_Play(0, false);
        cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The start clip plays at 1.3 speed with a single upward force of 1000. After the clip length
    /// plus one second the boss is placed 3 units above the target and switches to the flight
    /// phase.
    /// </summary>
    public virtual void Attack_Jump_Attack_Start()
    {
        if (check_time >= animation[attackAnimation[3].name].length + 1f)
        {
            UnityEngine.Debug.Log("Attack_Jump_Attack================================");
            check_time = 0;
            attack_flag = false;
            attack_type = 4;

            transform.position = target.position + Vector3.up * 3;
        }
        else if (!attack_flag)
        {
            Set_Animation(attackAnimation[3], 1.3f);
            attack_flag = true;

            rigidbody.AddForce(Vector3.up * 1000);
        }
    }

    /// <summary>
    /// Flight ends once ground is within 1 unit below, or after 3 seconds.
    /// </summary>
    public virtual void Attack_Jump()
    {
        if (Check_Ground(1f) || check_time >= 3.0f)
        {
            attack_type = 5;
            check_time = 0;
        }
    }

    public virtual void Attack_Jump_Attack_End()
    {
        // Elapsed time is scaled by the clip speed: at speed 2, a 1.2 s clip ends the attack after
        // 0.6 s, and the boss then wanders.
        if (check_time * animation[attackAnimation[4].name].speed >= animation[attackAnimation[4].name].length)
        {
            Attack_End(1);
        }
        else if (!attack_flag && !animation.IsPlaying(attackAnimation[4].name))
        {
            attack_flag = true;

            // On the first landing frame the blast effect spawns and every player in range is hit,
            // whatever the angle.
            Set_Animation(attackAnimation[4], 2);

            Create_SnowBoomEffect();
            Check_Multiple_Attack(360);
        }
    }

    public virtual void Create_SnowBoomEffect()
    {
        Instantiate(snowBoomEffect, transform.position, transform.rotation);

        effect_Sound.Effect_Sound_Play(0, false);
        cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Resets the shared timer and all per-attack state, and sets the next status (0 idle, 1
    /// wander, 3 attack).
    /// </summary>
    public virtual void Attack_End(int _status)
	{
		status = _status;
		check_time = 0;

		target = null;
		attack_flag = false;
        attack_type = 0;
        attack_Check_flag = false;
	}

    /// <summary>
    /// A player is hit when within attack_Distance + 3 (3.8 by default) and within the given number
    /// of degrees either side of the facing. Nulls and objects sharing this object's name are
    /// skipped, and the damage goes out through a Send_Damage message to this object.
    /// </summary>
    public virtual void Check_Multiple_Attack(int _attack_range)
    {
        foreach (GameObject _gameObject in Player_Info.users_info)
        {
            if (_gameObject == null)
                continue;

            if (_gameObject.gameObject.name == gameObject.name)
                continue;

            Vector3 distance = _transform.position - _gameObject.gameObject.transform.position;

            Debug.Log("distance============== " + distance.magnitude);
            Debug.Log(" Mathf.Abs( Angle() )============== " + Mathf.Abs(Angle(_gameObject.transform)));

            if (distance.magnitude <= attack_Distance + 3f && Mathf.Abs(Angle(_gameObject.transform)) <= _attack_range)
            {
                // send damage
                gameObject.SendMessage("Send_Damage", _gameObject.gameObject);
            }
        }
    }

	/// <summary>
	/// The first valid player becomes the target; each later one has an 8 in 11 chance of replacing
	/// it with whichever of the two is nearer. After each player there is a 5 in 11 chance (x of 6
	/// to 10) of stopping the scan.
	/// </summary>
	public virtual void Check_Players()
	{
        int cnt = 0;

        foreach (GameObject _gameObject in Player_Info.users_info)
        {
            if (_gameObject == null)
                continue;

            if (_gameObject.gameObject.name == gameObject.name)
                continue;

            if (cnt > 0 && UnityEngine.Random.Range(0, 11) < 8)
                target = Swap_Target(target.gameObject, _gameObject.gameObject);
            else
                target = _gameObject.gameObject.transform;

            cnt += 1;

            int x = UnityEngine.Random.Range(0, 11);

            if (x > 5)
                break;
        }

        if (cnt > 0 && target != null)
        {
            UnityEngine.Debug.Log("========Check_Players target_count: " + cnt);
            UnityEngine.Debug.Log("========Check_Players target: " + target);
            
            status = 2;
            check_time = 0;
        }
	}

    /// <summary>
    /// Dead bosses and copies take no damage, and each hit is capped at damage_max.
    /// </summary>
    public virtual void Damage(int _damage)
    {
        if (status == -99 || other_self_flag) return;

        health -= Mathf.Min(_damage, damage_max);

        Blood();

        if (health <= 0)
        {
            gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver);

            status = -99;
            check_time = 0;

            health = 0;
            StartCoroutine(Death());

            // When the main boss dies, every guardian is told to Set_Destroy, which removes only
            // the copies.
            if (!other_self_flag)
            {
                Attack_Animals_Snow_Wolf_Guardian[] _attack_animals_snow_wolf_guardian = (Attack_Animals_Snow_Wolf_Guardian[])FindObjectsOfType(typeof(Attack_Animals_Snow_Wolf_Guardian));

                for (int i = 0; i < _attack_animals_snow_wolf_guardian.Length; i++)
                {
                    _attack_animals_snow_wolf_guardian[i].Set_Destroy();
                }
            }
        }
    }

    public virtual void Blood()
    {
        if (BloodEffect)
        {
            if (_transform == null)
                return;
            
            Instantiate(BloodEffect, (_transform.position) + Vector3.up * 0.1f, _transform.rotation);
        }
    }

    /// <summary>
    /// The layer and tag change at once; physics is frozen only after the death clip plus three
    /// seconds.
    /// </summary>
    public virtual IEnumerator Death()
    {
        UnityEngine.Debug.Log("Death======================");

        gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
        gameObject.tag = "Ragdoll";

        Set_Animation(deathAnimation, 1);

        yield return new WaitForSeconds(animation[deathAnimation.name].length + 3);

        rigidbody.isKinematic = true;
    }

    /// <summary>
    /// Returns whichever object is nearer; on a tie the first one wins.
    /// </summary>
    public virtual Transform Swap_Target(GameObject taget_0, GameObject taget_1)
    {
        Vector3 distance_0 = _transform.position - taget_0.gameObject.transform.position;
        Vector3 distance_1 = _transform.position - taget_1.gameObject.transform.position;

        GameObject swap_Target = (distance_0.magnitude <= distance_1.magnitude ? taget_0 : taget_1);
        return swap_Target.transform;
    }

    /// <summary>
    /// Returns the full signed yaw to the target (positive to the right) but turns at most
    /// rotateSpeed times deltaTime. Example: target 90 degrees right, speed 180, deltaTime 0.02
    /// turns 3.6 degrees and returns 90.
    /// </summary>
    public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
    {
        Vector3 relative = transform.InverseTransformPoint(targetPos);

        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
        float maxRotation = rotateSpeed * Time.deltaTime;
        float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);

        transform.Rotate(0, clampedAngle, 0);

        return angle;
    }

    /// <summary>
    /// Same signed yaw as RotateTowardsPosition without turning; a null target gives 0.
    /// </summary>
    public virtual float Angle(Transform _target)
    {
        float angle = 0;

        if (_target != null)
        {
            Vector3 diff = transform.InverseTransformPoint(_target.position);
            float angle_1 = Mathf.Atan2(diff.x, diff.z) * Mathf.Rad2Deg;
            angle = angle_1;
        }
        else
            angle = 0;

        return angle;
    }

    /// <summary>
    /// Speed is set on the clip's state before the crossfade, so the clip must be registered in the
    /// Animation component.
    /// </summary>
    public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		animation[animation_clip.name].speed = animation_speed;
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}

    /// <summary>
    /// Called by the spawner through SendMessage to mark this instance as a copy.
    /// </summary>
    public virtual void Set_On_Other_Self()
    {
        other_self_flag = true;
    }

    /// <summary>
    /// Only copies are removed; on the main boss the call does nothing.
    /// </summary>
    public virtual void Set_Destroy()
    {
        if (!other_self_flag)
            return;

        PhotonNetwork.Destroy(gameObject);
    }

    public virtual void OnDrawGizmosSelected()
	{
	}

    public virtual void Main()
    {
    }

}
