/*
 * Drives an AI monster through a timed state machine. Update runs only while isControll is set: it
 * adds the frame time to check_time and runs the handler for monster_States, and each handler
 * switches state and resets check_time when its timer or distance test fires. The monster idles,
 * wanders toward a random point, scans the player list for a target while walking, chases it, and
 * then either bites at close range or leaps from mid range. The attack paths end in Attack_End,
 * which clears the target and attack flags. Damage lowers health by a capped amount per hit and
 * moves the monster into Death.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Barghest : MonoBehaviour {
	public float health = 100;
	public float health_Max = 100;

	float damage_max;

	public float walk_speed = 1.0f;
	public float run_speed = 3.0f;

	public float attack_Distance = 0.8f;

	public GameObject BloodEffect;

	Transform _transform;

	public bool isControll;

	public float check_time;


	public AnimationClip[] idleAnimation;
	public int idleAnimation_type;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip[] attackAnimation;
	public AnimationClip deathAnimation;
	public AnimationClip jump_AttackAnimation;
	private bool jump_AttackAnimation_flag;
	
	public float runAnimationSpeed = 1.0f;
	
	float idle_time = 3;
	float walk_time = 5;
	float attack_time = 1;
	Vector3 freePosition;
	
	Transform target;

	bool attack_flag;
	public int attack_type;
	bool attack_Check_flag;


	Effect_Sound effect_Sound;

	GameObject cameraShake;
	public Monster_States_Barghest monster_States;
	
	
	
	public SphereCollider body_collider;

	public int sound_attack;
	
    public virtual void  Start (){
		_transform = transform;

		cameraShake = GameObject.FindWithTag("CameraShake");
		effect_Sound = (Effect_Sound)gameObject.GetComponent( typeof(Effect_Sound) );
		
		// Reduces to 10000 / 360 for any nonzero health_Max, so one hit can take at most about
		// 27.78; Damage truncates that cap to 27.
		damage_max = health_Max / ( 360 * health_Max / 10000 );
	}
	
	
	public virtual void  Update (){
		if(!isControll)
			return;

		Check_State();
	}

	public virtual void  Check_State (){
		check_time += Time.deltaTime;

		// Death has no branch here, so a dead monster only keeps counting check_time.
		if( monster_States == Monster_States_Barghest.Idle )
			Idle();
		else if( monster_States == Monster_States_Barghest.Walking )
			Warking();
		else if( monster_States == Monster_States_Barghest.Chasing )  
			Chase_Target();
		else if( monster_States == Monster_States_Barghest.Attack )  
			Attack();
		else if( monster_States == Monster_States_Barghest.Jump_Attack )  
			Jump_Attack();
		else if( monster_States == Monster_States_Barghest.Jump_Attack_End )  
			Jump_Attack_End();

		// Runs after the handler, so no player scan happens on the frame the walk times out into
		// Idle.
		if( monster_States == Monster_States_Barghest.Walking )  
			Check_Players ();
	}

	public virtual void  Idle (){
		if( check_time >= idle_time ){

			monster_States = Monster_States_Barghest.Walking;
			
			// The integer Random.Range excludes its upper bound, so each offset is a whole number
			// from -10 to 9.
			freePosition = new Vector3( _transform.position.x + Random.Range(-10, 10), _transform.position.y,  _transform.position.z + Random.Range(-10, 10) );
			
			check_time = 0;

			target = null;

			attack_flag = false;
			attack_type = 0;

			attack_Check_flag = false;

			rigidbody.isKinematic = false;
		}
		else{
			Set_Animation(idleAnimation[idleAnimation_type] , 1.0f);
			// Kinematic while idling so physics does not push the body; leaving Idle and
			// Attack_End set it back to non-kinematic.
			rigidbody.isKinematic = true;
		}
	}

	public virtual void  Warking (){
		if( check_time >= walk_time ){

			monster_States = Monster_States_Barghest.Idle;
			
			check_time = 0;
		}
		else{
			Set_Animation( walkAnimation, 1.0f);

			// Turns at most 180 degrees per second toward the wander point while moving along the
			// current facing.
			RotateTowardsPosition(freePosition, 180);
			
			rigidbody.MovePosition( _transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
		}
	}


	public virtual void  Jump_Attack (){
		if( target == null ){
			Attack_End( Monster_States_Barghest.Idle );
			return;
		}


		// The jump hit is checked once, when check_time reaches the clip length, and then the
		// monster returns to Idle.
		if( check_time >= animation[ jump_AttackAnimation.name ].length ){

			Check_Multiple_Attack( 45 );

			Attack_End( Monster_States_Barghest.Idle );
		}
		else{

			if( !jump_AttackAnimation_flag ){

				jump_AttackAnimation_flag = true;

				Set_Animation( jump_AttackAnimation, 1.0f);

				if( target != null ){
					// With rotate speed 0, RotateTowardsPosition turns nothing, so rotating by its
					// returned full angle snaps the monster to face the target.
					_transform.Rotate( 0, RotateTowardsPosition(target.position, 0), 0 );

				}




				// Applied only on the first frame of the jump, as a push along the monster's own
				// forward axis.
				rigidbody.AddRelativeForce( Vector3.forward * 800  );

				// Picks one of sound indices 2 to 6; the upper bound 7 is excluded.
				sound_attack = Random.Range(2, 7);

				effect_Sound.Effect_Sound_Play( sound_attack, false );
			}
			else{
				if( !animation.IsPlaying( jump_AttackAnimation.name ) ){								

					Attack_End( Monster_States_Barghest.Idle );
				}
			}
		}
	}

	public virtual void  Jump_Attack_End (){

		Set_Animation(idleAnimation[idleAnimation_type] , 1.0f);
		if( check_time >= 1 ){

			Attack_End( Monster_States_Barghest.Walking );
		}
	}

	public virtual void  Attack (){
		if( target == null ){
			Attack_End( Monster_States_Barghest.Idle );
			return;
		}


		if( check_time >= animation[ attackAnimation[attack_type].name ].length ){
			Attack_End( Monster_States_Barghest.Idle );
		}
		else{

			if( !attack_flag ){
				
				attack_flag = true;

				// ClampForever holds the last frame rather than looping, so the attack does not
				// replay while the state lasts.
				animation[ attackAnimation[attack_type].name ].wrapMode = WrapMode.ClampForever;

				Set_Animation( attackAnimation[attack_type], 1.0f);
				
				sound_attack = Random.Range(2, 7);
				
				effect_Sound.Effect_Sound_Play( sound_attack, false );

				_transform.Rotate( 0, RotateTowardsPosition(target.position, 0), 0 );
			}
			else{
				if( !animation.IsPlaying( attackAnimation[attack_type].name ) ){								
					
					Attack_End( Monster_States_Barghest.Idle );
				}
				else{	
					// The hit check fires once, when the clip passes half its length;
					// attack_Check_flag stops it repeating on later frames.
					if( !attack_Check_flag )
						if( animation[ attackAnimation[attack_type].name ].time >= animation[ attackAnimation[attack_type].name ].length / 2 ){

							Debug.Log ( "Attack_Normal==============================" );

							attack_Check_flag = true;

							Check_Multiple_Attack( 45 );
						}
				}
			}
		}
	}

	public virtual void  Damage ( int _damage  ){
		
		if(monster_States == Monster_States_Barghest.Death)
			return;

		// With health_Max 100 the cap is 27, so a hit of 50 removes only 27 health.
		if(_damage > damage_max)
			_damage = (int)damage_max;
		
		health -= _damage;
		
		Blood ();
		
		
		// health is clamped to 0, and the Death state makes later Damage calls return at once.
		if(health <= 0 ){
			monster_States = Monster_States_Barghest.Death;
			check_time = 0;
			health = 0;
			
			Death();
		}
	}
	
	
	public virtual void  Death (){
		Debug.Log ( "Death======================" );

		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";

		effect_Sound.Effect_Sound_Play( 7, false );

		animation[ deathAnimation.name ].wrapMode = WrapMode.Once;
		// Plays once, at half speed, after the layer and tag change.
		Set_Animation ( deathAnimation, 0.5f );
	}
	
	
	public virtual void  Blood (){
		if(BloodEffect){
			if (_transform == null)
				return;

			Instantiate ( BloodEffect, _transform.position + Vector3.up * 0.2f ,  _transform.rotation);
		}
	}
	
	public virtual void  Chase_Target (){
		if( target == null ){
			Attack_End( Monster_States_Barghest.Idle );
			return;
		}

		Set_Animation( runAnimation, runAnimationSpeed );

		// Turns up to 360 degrees per second; the returned signed angle is how far off the target
		// still lies.
		float _angle2 = Mathf.Abs( RotateTowardsPosition(target.position, 360) );

		// Scales speed by facing: 0 degrees gives 1, 45 gives 0.5, and 90 or more gives 0, so the
		// monster turns in place.
		float va = Mathf.Clamp01( (90 - _angle2) / 90 );


		Vector3 forward = _transform.TransformDirection( Vector3.forward * va ) ;
		
		rigidbody.MovePosition( _transform.position + forward * run_speed * Time.deltaTime);
		
		Vector3 _distance = _transform.position - target.position;	
		if( _distance.magnitude <= attack_Distance ){
			monster_States = Monster_States_Barghest.Attack;
			check_time = 0;

			_transform.Rotate( 0, RotateTowardsPosition(target.position, 0), 0 );
			
			attack_type = Random.Range( 0, attackAnimation.Length );
		}
		else if( _distance.magnitude >= attack_Distance * 2 && _distance.magnitude <= attack_Distance * 3 ){
			// With the default attack_Distance of 0.8, targets between 1.6 and 2.4 away start a
			// jump attack; between 0.8 and 1.6, or beyond 2.4, the chase continues.
			monster_States = Monster_States_Barghest.Jump_Attack;
			check_time = 0;

			_transform.Rotate( 0, RotateTowardsPosition(target.position, 0), 0 );
		}
	}

	public virtual void  Check_Players (){
		int player_count = 0;
		// Skips empty slots and any object whose name matches this one's.
		foreach(GameObject _temp in Player_Info.users_info ){
			if( _temp == null )
				continue;
			if( _temp.gameObject.name == gameObject.name )
				continue;

			// Values 0 to 7 out of 0 to 10 (8 in 11) keep whichever of the current and the new
			// player is nearer; otherwise the new player replaces the target outright.
			if( player_count > 0 && Random.Range(0, 11) < 8 ){
				target = Swap_Target( target.gameObject, _temp.gameObject );
			}
			else{
				target = _temp.gameObject.transform;
			}
			player_count ++;

			// Values 6 to 10 (5 in 11) end the scan early, so later players in the list may never
			// be looked at.
			if( Random.Range(0, 11) > 5)
				break;
		}
		if(player_count > 0 && target != null ){
			monster_States = Monster_States_Barghest.Chasing;
			check_time = 0;
		}
	}

	public virtual void  Attack_End ( Monster_States_Barghest _status  ){
		monster_States = _status;
		
		check_time = 0;
		target = null;
		
		attack_flag = false;
		attack_type = 0;
		
		attack_Check_flag = false;

		rigidbody.isKinematic = false;

		jump_AttackAnimation_flag = false;
		
		effect_Sound.Effect_Sound_Stop();

		// Only on return to Idle is a new idle clip picked; sound 0 goes with the first clip and
		// sound 1 with any other.
		if(monster_States == Monster_States_Barghest.Idle){
			idleAnimation_type = Random.Range(0, idleAnimation.Length );

			if(idleAnimation_type == 0)
				effect_Sound.Effect_Sound_Play( 0, false );
			else
				effect_Sound.Effect_Sound_Play( 1, false );
		}
		
		cameraShake.SendMessage("Set_Shake", false, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void  Check_Multiple_Attack( int _attack_range ){
		foreach(GameObject _temp in Player_Info.users_info ){
			if( _temp == null )
				continue;

			if( _temp.gameObject.name == gameObject.name ){
				continue;
			}
			
			float health_Max_current = 0;

			Vector3 _distance_v = _transform.position - _temp.gameObject.transform.position;
			
			
			Debug.Log ( "distance============== " + _distance_v.magnitude );
			Debug.Log ( " Mathf.Abs( Angle() )============== " + Mathf.Abs( Angle() ) );

			// Players within attack_Distance plus 3 (3.8 by default) and within the given angle
			// either side of the facing are hit.
			if( _distance_v.magnitude <= attack_Distance + 3.0f + health_Max_current ){
				
				if( Mathf.Abs( Angle( _temp.transform ) ) <= _attack_range ){
					// Damage is not applied here; Send_Damage is sent to this monster's own
					// components, with the player as argument.
					gameObject.SendMessage( "Send_Damage", _temp.gameObject );
				}
			}
		}
	}

	public virtual Transform  Swap_Target ( GameObject taget_0, GameObject taget_1  ){
		Vector3 _distance_v = _transform.position - taget_0.gameObject.transform.position;
		Vector3 _distance_v_2 = _transform.position - taget_1.gameObject.transform.position;
		
		// Ties go to the first object.
		GameObject _gameObject = ( _distance_v.magnitude <= _distance_v_2.magnitude )? taget_0 : taget_1;
		
		return _gameObject.transform;
	}

	public virtual float  RotateTowardsPosition ( Vector3 targetPos, float rotateSpeed  ){
		
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		// Atan2 of local x over z gives the signed yaw to the point, positive to the right; for
		// example, a point straight to the right gives 90.
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		
		
		// Example: a speed of 180 and a 0.02 s frame allow 3.6 degrees this frame, so a 90 degree
		// offset turns only 3.6.
		float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);

		transform.Rotate(0, clampedAngle, 0);

		// Returns the full, unclamped angle so that callers can judge how far off they still are.
		return angle;
	}

	public virtual float  Angle (){
		if( target == null )
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(target.position);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
		return angle;
	}

	public virtual float  Angle ( Transform _target  ){
		if( _target == null )
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(_target.position);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
		return angle;
	}

	public virtual void  Set_Animation ( AnimationClip animation_clip, float animation_speed  ){
		animation[ animation_clip.name ].speed = animation_speed;
		
		// The clip overload also sets the default clip; the string overload below only sets the
		// speed and crossfades.
		animation.clip = animation_clip;
		animation.CrossFade( animation_clip.name);
	}

	public virtual void  Set_Animation ( string animation_clip, float animation_speed  ){
		animation[ animation_clip ].speed = animation_speed;
		
		animation.CrossFade( animation_clip);
	}
}
