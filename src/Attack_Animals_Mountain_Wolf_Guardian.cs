/*
 * Drives a boss wolf as a per-frame state machine: Update, once isControll is set, calls
 * Check_State, which branches on the integer status and uses the shared check_time timer to decide
 * when each phase ends. On entry the body is pushed down and waits for ground. It then plays a
 * landing jump that hits everyone around it, roars, and alternates between idling and wandering
 * while Check_Players looks for a player to chase. Chase_Target picks an attack; each attack
 * method starts its clip once, applies area damage once partway through, and hands back to idle or
 * wander through Attack_End. Damage is capped per hit, and at zero health the object dies and is
 * network-destroyed after eight seconds.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Attack_Animals_Mountain_Wolf_Guardian : MonoBehaviour
{
    public bool	debugGizmo						 = true;
    public float debugGizmo_value				 = 30;
    public float health							 = 100;
    public float health_Max						 = 100;
    /// <summary>
    /// Largest amount a single Damage call can remove, set in Start to health_Max / 500; with the
    /// default 100 that is 0.2 per hit.
    /// </summary>
    private float damage_max;
    /// <summary>
    /// State code read by Check_State: -1 push down, 0 wait for ground, 1 landing jump, 2 and 7
    /// roar, 3 idle, 4 wander, 5 chase, 6 attack, -99 dead.
    /// </summary>
    public int   status							 = -1;
    public float walk_speed						 = 1;
    public float run_speed						 = 3;
    public float attack_Distance				 = 0.8F;
    public GameObject BloodEffect;
    Transform _transform;
    public bool isControll						 = false;
    /// <summary>
    /// Seconds spent in the current state; every transition resets it to 0, so each state measures
    /// its own duration from here.
    /// </summary>
    public float check_time;
    public AnimationClip jumpAnimation;
    public AnimationClip jump_Start_Animation;
    public AnimationClip roarAnimation;
    public AnimationClip idleAnimation;
    public AnimationClip walkAnimation;
    public AnimationClip runAnimation;
    public AnimationClip[] attackAnimation;
    public AnimationClip deathAnimation;
    public float runAnimationSpeed				 = 1;
    float idle_time								 = 3;
    float walk_time								 = 5;
    float attack_time							 = 1;
    Vector3 freePosition;
    Transform target;
    /// <summary>
    /// Set once the current attack clip has been started, so the start branch runs only on the
    /// first frame of an attack.
    /// </summary>
    bool attack_flag							 = false;
    /// <summary>
    /// Chosen attack while status is 6: 0 normal, 1 hack, 2 spin, 3 front spin, 4 jump, 5 recover.
    /// </summary>
    public int attack_type						 = 0;
    /// <summary>
    /// Set once the mid-clip damage check has fired, so each swing deals damage at most once.
    /// </summary>
    bool attack_Check_flag						 = false;
    Effect_Sound effect_Sound;
    public float test							 = 1;
    public LayerMask raycastMask;
    GameObject cameraShake;
    public GameObject tornadoEffect;
    public GameObject ImpactWave;
    /// <summary>
    /// Seconds of chasing without reaching attack range before Chase_Target switches to the jump
    /// attack.
    /// </summary>
    float jump_attack_time						 = 5;
    /// <summary>
    /// Remaining hack swings, rolled as 1 to 4 when the hack attack is chosen.
    /// </summary>
    int attack_hack_count;

    public virtual void Start ()
    {
        // The key list is assigned before the encrypted read below so that GetInt has its keys
        // available.
        EncryptedPlayerPrefs.keys = new string[] {
            "KEY_PLACEHOLDER_01", "KEY_PLACEHOLDER_02", "KEY_PLACEHOLDER_03",
            "KEY_PLACEHOLDER_04", "KEY_PLACEHOLDER_05", "KEY_PLACEHOLDER_06",
            "KEY_PLACEHOLDER_07", "KEY_PLACEHOLDER_08", "KEY_PLACEHOLDER_09",
            "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12",
            "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15",
            "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18",
            "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"
        };

        int guardian_hp = EncryptedPlayerPrefs.GetInt("MOUNTAIN_WOLF_GUARDIAN_HP");
        // A stored value of 0 or less keeps the inspector health; otherwise it replaces both max
        // and current health, e.g. 50000 gives damage_max 100.
        if(guardian_hp > 0)
        {
            health_Max = guardian_hp;
            health = health_Max;
        }
        damage_max = health_Max /500;

        _transform = transform;
        effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));

        GameObject respawn = GameObject.Find("Respawn_Animals");
        if (respawn)
        {
            // Tells the animal respawner to stop while the guardian is alive; the death branch in
            // Check_State sends true to resume it.
            respawn.SendMessage("Set_Respawn_Animals", false, SendMessageOptions.DontRequireReceiver);
        }

        cameraShake = GameObject.FindWithTag("CameraShake");
    }

    public virtual void Update  ()
    {
        // Nothing moves until isControll is set from elsewhere, so an uncontrolled instance just
        // stands still.
        if(!isControll)
            return ;

        // A body that fell below -100, flew above 100, or sits exactly at the origin is moved back
        // to the Respawn_Guardian spawn point, if one exists.
        if(_transform.position.y < -100 || _transform.position.y > 100 || _transform.position == Vector3.zero)
        {
            GameObject respawn =GameObject.FindWithTag("Respawn_Guardian");
            if(respawn)
                _transform.position = respawn.transform.position;
        }
        Check_State();
    }

    public virtual void  Check_State  ()
    {
        // The timer advances before the branch, so a state that just reset it still sees one frame
        // of time on its next call.
        check_time +=  Time.deltaTime;
        if(status == -1)
        {        rigidbody.AddForce(Vector3.down *  3000);
            status = 0;
        }else
        if(status == 0)
        {
            // Landing is accepted when a 1-unit ground ray hits, or after 3 seconds as a fallback.
            if(Check_Ground( 1 ) ||  check_time >= 3)
            {
                status = 1;
                check_time = 0;
            }
        }else
        if(status == 1)
        {
            // The landing phase lasts one jump clip length; until then the effects below fire
            // whenever the clip is not already playing.
            if( check_time >= animation[jumpAnimation.name].length)
            {
                status = 2;

                check_time = 0;

            }else
            if(!animation.IsPlaying(jumpAnimation.name))
            {
                Set_Animation(jumpAnimation , 1);

                Instantiate(tornadoEffect , transform.position , transform.rotation);
                effect_Sound.Effect_Sound_Play(0 , false);
                cameraShake.SendMessage("Start_Shake" , SendMessageOptions.DontRequireReceiver);
                // A 360-degree range means every player within attack_Distance + 3 takes damage,
                // whichever way the wolf faces.
                Check_Multiple_Attack( 360 );
            }
        }else
        if(status == 2)
        {
            // After the landing roar attack_type is not 2, so Mountain_Guardian_Roar moves on to
            // wandering.
            Mountain_Guardian_Roar();
        }else
        if(status == 3)//====待機
        {
            if( check_time >= idle_time)
            {
                status = 4;
                // Picks a wander goal up to 10 units away on each horizontal axis; the integer
                // Range gives offsets from -10 to 9.
                freePosition = new Vector3(_transform.position.x + UnityEngine.Random.Range(-10, 10), _transform.position.y, _transform.position.z + UnityEngine.Random.Range(-10, 10));
                check_time = 0;
                target 	= null;
                attack_flag = false;
                attack_type = 0;
                attack_Check_flag = false;
                // Physics is re-enabled when wandering starts, because idling keeps the body
                // kinematic so it cannot be pushed.
                rigidbody.isKinematic = false;

            }else
            {
                Set_Animation(idleAnimation , 1);

                rigidbody.isKinematic = true;

            }

        }else
        if(status == 4)//====閒逛
        {
            if( check_time >= walk_time)
            {
                status = 3;

                check_time = 0;

            }else
            {
                Set_Animation(walkAnimation , 1);

                // Turns toward the goal at up to 180 degrees per second while always walking
                // forward, so the path curves toward freePosition.
                RotateTowardsPosition(freePosition , 180);

                int down = -10;
                Vector3 frontCast = _transform.TransformDirection(Vector3.forward) + new Vector3(0, down, 0);
                 rigidbody.MovePosition (_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime); 
            }

        }else
        if(status == 5)
        {
            Chase_Target();
        }else
        if(status == 6)
        {
            Attack();
        }else
        if(status == 7)
        {
            Mountain_Guardian_Roar();
        }else
        if(status == -99)//=======死亡
        {
            // The dead body stays for 8 seconds, then re-enables animal respawns and removes
            // itself over the network.
            if(check_time >= 8)
            {
                GameObject respawn = GameObject.Find("Respawn_Animals");
                if (respawn)
                {
                    respawn.SendMessage("Set_Respawn_Animals", true, SendMessageOptions.DontRequireReceiver);
                }
                PhotonNetwork.Destroy(gameObject);
            }
        }




        // Player search runs only while wandering, after the switch, so a wolf that has just left
        // idle this frame also searches at once.
        if(status == 4)
            Check_Players();

    }

    public virtual void Mountain_Guardian_Roar  ()
    {
        if( check_time >= animation[roarAnimation.name].length )
        {
            // Status 7 is the roar before a spin, so attack_type 2 goes on to the attack state,
            // where Attack runs Attack_Spin; any other roar ends in wandering.
            if(attack_type == 2)
                status = 6;
            else
                status = 4;

            check_time = 0;

        }else
        if(!animation.IsPlaying(roarAnimation.name))
        {
            Set_Animation(roarAnimation , 1);
            effect_Sound.Effect_Sound_Play(1 , false);
        }
    }

    /// <summary>
    /// Casts from 0.1 above the pivot along the body's local down, so the ray still starts above a
    /// ground surface level with the feet.
    /// </summary>
    public virtual bool Check_Ground  ( float distance )
    {
        Vector3 checkPosition = _transform.TransformDirection(Vector3.down);

        if(Physics.Raycast(_transform.position + Vector3.up * 0.1F , checkPosition , distance, raycastMask ))
            return true;
         else
            return false;
    }

    public virtual void  Chase_Target  ()
    {
        // A lost target ends the chase and returns to idle.
        if(target == null)
        {
            Debug.Log("target=================null");

        	Attack_End( 3 );
        	return ;
        }


        Set_Animation(runAnimation , runAnimationSpeed);

        float _angle = 0;
        Vector3 direction = new Vector3();
             
        // Turns up to 360 degrees per second and keeps the absolute bearing to the target that was
        // measured before this frame's turn.
        _angle = Mathf.Abs(RotateTowardsPosition(target.position , 360));

        // Forward speed scales with how well the wolf faces the target: 0 degrees gives full
        // speed, 45 gives half, 90 or more stops it so it turns on the spot.
        float movingRotate =  Mathf.Clamp01((90 - _angle)/90);
        direction = _transform.TransformDirection(Vector3.forward) * movingRotate;



        int down = -10;
        Vector3 frontCast = _transform.TransformDirection(Vector3.forward) + new Vector3(0, down, 0);
        rigidbody.MovePosition (_transform.position + direction * run_speed * Time.deltaTime); 
             
        Vector3 distance = _transform.position - target.position;
        // Attack range is measured in 3D from pivot to pivot.
        if( attack_Distance >= distance.magnitude )
        {
            effect_Sound.Effect_Sound_Stop();
            status = 6;
            check_time = 0;
            // A rotate speed of 0 turns nothing inside RotateTowardsPosition and only returns the
            // bearing, which is then applied here to face the target at once.
            _transform.Rotate(0 , RotateTowardsPosition(target.position , 0) , 0);
            // The integer Range gives 0 to 3; the jump attack (4) can only come from the timeout
            // below.
            attack_type = UnityEngine.Random.Range(0, 4);
            if(attack_type == 2)
                status = 7;
            

            else if(attack_type == 1)
            {
                attack_hack_count = UnityEngine.Random.Range(1, 5);
            }
            
        }else
        if( check_time >= jump_attack_time )
        {
            Debug.Log("check_time: "+ check_time);
            Debug.Log("jump_attack_time: "+ jump_attack_time);
            effect_Sound.Effect_Sound_Stop();
            status = 6;
            check_time = 0;
            attack_type = 4;
        }

    }

    public virtual void Attack  ()
    {
        if(target == null)
            Attack_End(3);
        else
        if(attack_type == 0)
            Attack_Normal();
        else
        if(attack_type == 1)
            Attack_Hack();
        else
        if(attack_type == 2)
            Attack_Spin();
        else
        if(attack_type == 3)
            Attack_Spin_Front();
        else
        if(attack_type == 4)
            Attack_Jump_Attack();
        else
        if(attack_type == 5)
            Attack_Recover();
    }

    public virtual void Attack_Jump_Attack ()
    {
        // The leap lasts the start clip length plus one second; it then re-enters the landing
        // sequence at -1, which deals the 360-degree hit on touchdown.
        if( check_time >= jump_Start_Animation.length + 1)
        {
            Debug.Log("Attack_Jump_Attack================================");
            status = -1;
            check_time = 0;
            attack_flag = false;
        }else
        if(!attack_flag)
        {
            Set_Animation(jump_Start_Animation , 1.3F);
            attack_flag = true;
            effect_Sound.Effect_Sound_Stop();
            effect_Sound.Effect_Sound_Play_isPlaying(3 , false);
            // Launches forward and upward; a forward force of 500 against an upward force of 1000
            // makes it a high arc.
            rigidbody.AddForce(_transform.TransformDirection(Vector3.forward * 500) + Vector3.up * 1000);
        }
    }

    /// <summary>
    /// Runs after the last hack swing; it shares the pattern of the other attacks, but its hit
    /// fires at one fifth of the clip instead of halfway.
    /// </summary>
    public virtual void Attack_Recover ()
    {
        // Reaching the full clip length ends in idle, while a clip that stops playing before that
        // ends in wander through Attack_End(4).
        if( check_time >= animation[attackAnimation[4].name].length )
        {
            Attack_End(3);

        }else
        if(!attack_flag)
        {
            Set_Animation(attackAnimation[4] , 1);
            attack_flag = true;
        }else
        if(!animation.IsPlaying(attackAnimation[4].name))
        {
            Attack_End(4);
        }else
        if(!attack_Check_flag)
        {
            // Compares the playback time of the animation state with the clip length, so a speed
            // other than 1 would change when in real time the hit lands.
            if(animation[attackAnimation[4].name].time >= animation[attackAnimation[4].name].length/5)
            {
                Debug.Log("Attack_Recover==============================");
                attack_Check_flag = true;
                effect_Sound.Effect_Sound_Play(0 , false);
                cameraShake.SendMessage("Start_Shake" , SendMessageOptions.DontRequireReceiver);
                Check_Multiple_Attack(360);
            }
        }
    }

    public virtual void Attack_Spin_Front  ()
    {
        if( check_time >= animation[attackAnimation[3].name].length )
        {
            Attack_End(3);

        }else
        if(!attack_flag)
        {
            Set_Animation(attackAnimation[3] , 1);
            attack_flag = true;
            effect_Sound.Effect_Sound_Play_isPlaying(3 , false);
        }else
        if(!animation.IsPlaying(attackAnimation[3].name))
        {
            Attack_End(4);
        }else
        if(!attack_Check_flag)
        {
            if(animation[attackAnimation[3].name].time >= animation[attackAnimation[3].name].length/2)
            {
                Debug.Log("Attack_Spin==============================");
                attack_Check_flag = true;
                // A 45-degree limit only hits players within 45 degrees either side of straight
                // ahead.
                Check_Multiple_Attack(45);
            }
        }
    }

    public virtual void  Attack_Spin  ()
    {


        if( check_time >= animation[attackAnimation[2].name].length )
        {
            Attack_End(3);

        }else
        if(!attack_flag)
        {
            Set_Animation(attackAnimation[2] , 1);
            effect_Sound.Effect_Sound_Stop();
            effect_Sound.Effect_Sound_Play_isPlaying(3 , false);
            attack_flag = true;
        }else
        if(!animation.IsPlaying(attackAnimation[2].name))
        {
            Attack_End(4);
        }else
        if(!attack_Check_flag)
        {
            if(animation[attackAnimation[2].name].time >= animation[attackAnimation[2].name].length/2)
            {
                Debug.Log("Attack_Spin==============================");
                attack_Check_flag = true;
                // The spin hits all round at the halfway point of its clip.
                Check_Multiple_Attack(360);
            }
        }
    }

    public virtual void  Attack_Hack  ()
    {
        // Each finished swing uses up one hack; while some remain, the wolf re-faces the target
        // and clears the flags so the next frame restarts the same clip.
        if( check_time >= animation[attackAnimation[1].name].length )
        {
            attack_hack_count--;
            if(attack_hack_count > 0)
            {
                if (target != null)
                {
                    _transform.Rotate(0, RotateTowardsPosition(target.position, 0), 0);
                }
                attack_flag         = false;
                attack_Check_flag   = false;
                check_time          = 0;
            }else
            {
                attack_flag         = false;
                status              = 6;
                // When the swings run out, it stays in the attack state but switches to the
                // recover attack instead of ending.
                attack_type         = 5;
                attack_Check_flag   = false;
                check_time = 0;
                attack_hack_count   = 0;
            }
        }else
        if(!attack_flag)
        {
            Set_Animation(attackAnimation[1] , 1);
            effect_Sound.Effect_Sound_Play_isPlaying(3 , false);
            attack_flag = true;
        }else
        if(!animation.IsPlaying(attackAnimation[1].name))
        {
            Attack_End(4);
        }else
        if(!attack_Check_flag)
        {
            if(animation[attackAnimation[1].name].time >= animation[attackAnimation[1].name].length/2)
            {
                Debug.Log("Attack_Hack==============================");
                attack_Check_flag = true;
                effect_Sound.Effect_Sound_Play(0 , false);
                cameraShake.SendMessage("Start_Shake" , SendMessageOptions.DontRequireReceiver);
                // The impact wave is spawned 11 units ahead of the wolf, while damage still uses
                // the same distance check as every other attack.
                Instantiate(ImpactWave , transform.position + _transform.TransformDirection(Vector3.forward * 11) , UnityEngine.Quaternion.identity);
                // A 90-degree limit covers the whole front half.
                Check_Multiple_Attack(90);
            }
        }
    }

    public virtual void  Attack_Normal  ()
    {
        if( check_time >= animation[attackAnimation[0].name].length )
        {
            Attack_End(3);

        }else
        if(!attack_flag)
        {
            Set_Animation(attackAnimation[0] , 1);
            effect_Sound.Effect_Sound_Play_isPlaying(3 , false);
            attack_flag = true;
        }else
        if(!animation.IsPlaying(attackAnimation[0].name))
        {
            Attack_End(4);
        }else
        if(!attack_Check_flag)
        {
            if(animation[attackAnimation[0].name].time >= animation[attackAnimation[0].name].length/2)
            {
                Debug.Log("Attack_Normal==============================");
                attack_Check_flag = true;
                Check_Multiple_Attack(45);
            }
        }
    }

    /// <summary>
    /// Single exit from attacks and chases: it clears target and per-attack flags so the next
    /// attack starts fresh, and plays sound 5 only when returning to idle.
    /// </summary>
    public virtual void Attack_End  ( int _status )
    {
        status              = _status;
        check_time          = 0;
        target              = null;
        attack_flag         = false;
        attack_type         = 0;
        attack_Check_flag   = false;
        effect_Sound.Effect_Sound_Stop();

        if(status == 3)
            effect_Sound.Effect_Sound_Play(5 , false);
    }

    public virtual void Check_Multiple_Attack  ( int _attack_range )
    {
            // Players are filtered by distance (attack_Distance + 3, 3.8 by default) and by signed
            // bearing within plus or minus _attack_range degrees.
            foreach (GameObject taget in Player_Info.users_info)
            {
                if (taget == null)
                    continue;

            	if(taget.gameObject.name == gameObject.name)
            		continue;
            	
            	Vector3 distance = _transform.position - taget.gameObject.transform.position;
            	

            	
            	Debug.Log("distance============== " + distance.magnitude);
            	Debug.Log(" Mathf.Abs( Angle() )============== " + Mathf.Abs( Angle(taget.transform) ));
            	if( distance.magnitude <= attack_Distance + 3 &&  Mathf.Abs( Angle(taget.transform) ) <=  _attack_range )
            	{
            	    // Damage is not applied here; it is sent to a Send_Damage receiver on this
            	    // same object with the player as argument.
            	    gameObject.SendMessage("Send_Damage" ,  taget.gameObject );
            	}
            }
    }

    public virtual void  Check_Players  ()
    {
        //攻擊目標數量
            int target_count = 0;
            //檢查遊戲中的玩家
            foreach (GameObject taget in Player_Info.users_info)
            {
                if (taget == null)
                    continue;

                //跳過自己
                if (taget.gameObject.name == gameObject.name)
                    continue;
                
                //確認目標後，查看是否有其他目標，有機率交換目標
                if (target_count > 0 && UnityEngine.Random.Range(0 , 11) < 8)
                {
                    // Once a target exists, each later player has an 8 in 11 chance of being
                    // compared and the nearer of the two kept; otherwise the later player simply
                    // replaces it.
                    target = Swap_Target(target.gameObject, taget.gameObject);
                }
                else
                {
                    target = taget.gameObject.transform;
                }
                target_count++;

                // After each counted player there is a 5 in 11 chance to stop scanning, so later
                // entries in users_info are reached less often.
                if (UnityEngine.Random.Range(0, 11) > 5 )
                    //退出循環
                    break;
            }

            // Any player found starts a chase with a looping sound 2.
            if (target_count > 0 && target != null)
            {
                Debug.Log("========Check_Players target_count: " + target_count);
                Debug.Log("========Check_Players target: " + target);
                status = 5;
                check_time = 0;
                effect_Sound.Effect_Sound_Play(2, true);
            }
    }

    public virtual void  Damage  ( int _damage )
    {
        // Hits on a dead wolf are ignored, so death runs only once.
        if(status == -99)
            return ;

        // Each hit is capped: with health_Max 100 a hit of 50 removes only 0.2, so it takes 500
        // hits to kill.
        health -=  Mathf.Min(_damage, damage_max);
        Blood();
        if(health <= 0)
        {
            gameObject.SendMessage("Death_Boss" , SendMessageOptions.DontRequireReceiver);
            status = -99;
            check_time = 0;
            health = 0;
            StartCoroutine(Death());
            
        }
    }

    public virtual void  Blood  ()
    {
        if(BloodEffect)
        {
        	// Spawning blood is skipped if Start has not yet cached the transform.
        	if(_transform == null)
        		return ;

        	Instantiate(BloodEffect, _transform.position + Vector3.up * 0.1F, _transform.rotation);
        }
    }

    public virtual IEnumerator Death  ()
    {
        Debug.Log("Death======================");

        // The layer and tag change at once, but the body stays physical until the death clip
        // length plus 3 seconds have passed.
        gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
        gameObject.tag = "Ragdoll";
        effect_Sound.Effect_Sound_Play(4 , false);
        Set_Animation(deathAnimation , 0.5F);
        yield return new WaitForSeconds( animation[deathAnimation.name].length + 3);
        rigidbody.isKinematic = true;
    }

    public virtual Transform  Swap_Target  ( GameObject taget_0 ,   GameObject taget_1  )
    {
        Vector3 target_0_distance = _transform.position - taget_0.gameObject.transform.position;
        Vector3 target_1_distance = _transform.position - taget_1.gameObject.transform.position;

        // Ties keep the first target.
        GameObject target = target_0_distance.magnitude <= target_1_distance.magnitude ? taget_0 : taget_1;
        return target.transform;
    }

    //把目標方向轉向目標
    public virtual float  RotateTowardsPosition  ( Vector3 targetPos ,   float rotateSpeed   )
    {
        // Converts the target into local space so Atan2 of x over z gives a signed yaw: 0 straight
        // ahead, positive to the right, within -180 to 180.
        Vector3 relative = transform.InverseTransformPoint(targetPos);
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
        // The turn this frame is limited to rotateSpeed times deltaTime: at 360 degrees per second
        // and 0.02 s, a target 90 degrees right gives a 7.2-degree turn, but 90 is still returned.
        float maxRotation = rotateSpeed * Time.deltaTime;
        float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
        
        transform.Rotate(0, clampedAngle, 0);

        return angle;
    }

    public virtual float  Angle  ( Transform _target )
    {
        // A missing transform reads as straight ahead, which passes any angle limit.
        if (_target == null)
            return 0;
        
        Vector3 direction = transform.InverseTransformPoint(_target.position);
        return Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
    }

    public virtual void  Set_Animation  ( AnimationClip animation_clip ,   float animation_speed   )
    {
        // The speed is set on the named animation state before the crossfade, so the new clip
        // blends in already at that speed.
        animation[animation_clip.name].speed = animation_speed;
        animation.clip = animation_clip;
        animation.CrossFade(animation_clip.name);
    }



    public virtual void  OnDrawGizmosSelected  ()
    {
    }

    public virtual void  Main  ()
    {
    }
}
