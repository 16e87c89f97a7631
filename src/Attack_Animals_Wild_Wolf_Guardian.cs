/*
 * Runs the AI of a wild wolf guardian as a state machine, on the client whose isControll flag is
 * set, driven from Update through Check_State. The status field selects idle (0), walk (1), chase
 * (2), attack (3) or death (-99), and check_time measures time in the current state, reset on each
 * transition. While walking, it picks a player from Player_Info.users_info and chases it. It then
 * bites or jump-attacks, depending on the player's distance when chosen, and Attack_End returns it
 * to idle or walk. Damage caps each hit, and at zero health the death animation runs until the
 * object is destroyed through Photon.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Attack_Animals_Wild_Wolf_Guardian : MonoBehaviour {
	//Debug
	public					bool debugGizmo = true;
	/// <summary>
	/// Radius around the respawn point, drawn as a gizmo and tested by Check_Player_Exception.
	/// </summary>
	public					float debugGizmo_value = 30;
	//상태 능력치 초기 값
	public 			float health = 100;
	public 			float health_Max = 100;
	/// <summary>
	/// Cap on a single hit, set in Start to health_Max / 500.
	/// </summary>
	private			float damage_max;
	public 					int		status;
									/* Enum_Status
                                    	idle 0 
                                    	walk 1
                                        chase 2
                                        attack 3:  	int attack_type: 0 물기 1. 점프
                               			death -99
                                    */
	public			float walk_speed = 1f;
	public			float run_speed = 3f;
	public			float attack_Distance = 0.8f;
	public			float attack_range = 45;
	//이펙트
	public			GameObject	BloodEffect;
	
	//outline
	private			Transform	_transform;
	public 			_ExtraShaders_Dissolve dissolve;
	
	//플레이어
	public 			bool		isControll;
	//시간 체크
	public 	float	check_time;
	/////////////////////////////////
	//애니메이션 시간
	public			AnimationClip 	idleAnimation;
	public			AnimationClip	walkAnimation	;
	public			AnimationClip	runAnimation	;
	public			AnimationClip[]	attackAnimation	;
	public		 	AnimationClip	deathAnimation	;
	public float runAnimationSpeed = 1;
	private float idle_time = 3;
	private float walk_time = 5;
	/// <summary>
	/// Bite window in seconds; Attack_Head_Butting ends the attack once check_time passes it.
	/// </summary>
	private float attack_time = 1;
	
	//상태
	private Vector3 	freePosition;
	private Transform 	target;
	private bool		attack_flag;
	private int			attack_type;
	/// <summary>
	/// Guards the hit check so each attack deals damage at most once.
	/// </summary>
	private bool		attack_Check_flag;
	//사운드
	private Effect_Sound	effect_Sound;
	
	//리젠 위치
	private	Vector3 	init_position;
	void Start ()
	{
		GameObject	respawn	= GameObject.FindWithTag("Respawn_Guardian");
		// If no object has this tag, init_position stays at Vector3.zero.
		if(respawn) init_position= respawn.transform.position;
		EncryptedPlayerPrefs.keys	= new string[]{"KEY_PLACEHOLDER_01", "KEY_PLACEHOLDER_02", "KEY_PLACEHOLDER_03", "KEY_PLACEHOLDER_04", "KEY_PLACEHOLDER_05", 
			"KEY_PLACEHOLDER_06", "KEY_PLACEHOLDER_07", "KEY_PLACEHOLDER_08", "KEY_PLACEHOLDER_09", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15",
			"KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"};
		// A stored value above zero replaces the inspector health; otherwise the defaults stay.
		int guardian_hp	= EncryptedPlayerPrefs.GetInt("WILD_WOLF_GUARDIAN_HP");
		if(guardian_hp > 0) {
			health_Max	= guardian_hp;
			health	= health_Max;
		}
		//최대 데미지 hp의 1/500
		damage_max	= health_Max/500;
		
		//셀프
		_transform = transform;
		
		//tex animation outline
		dissolve.enabled = false;
		
		//사운드
		effect_Sound  = (Effect_Sound) gameObject.GetComponent(typeof(Effect_Sound));
		
		//몬스터 리젠 여부
		GameObject	spawn_moster	= GameObject.Find("Respawn_Animals");
		// Sends false to the respawn object while this guardian lives; Check_State sends true just
		// before the guardian is destroyed.
		if(spawn_moster) spawn_moster.SendMessage("Set_Respawn_Animals", false, SendMessageOptions.DontRequireReceiver);
	}


	
	void Update ()
	{
		// Only the controlling client runs the AI; the others get pose and state from the remote
		// component.
		if(!isControll) return;
		
		//지형 벗어 났을 경우
		if(_transform.position.y < -100 ||  _transform.position.y > 100 || 
			_transform.position == Vector3.zero) {
			
			// Falling below -100, rising above 100, or sitting exactly at the origin puts the
			// guardian back at its respawn point.
			_transform.position = init_position;	
		}
		
		//상태 체크
		Check_State();
	}

	

	//상태 체크
	public void Check_State() {
		check_time += Time.deltaTime;
		
		if(status == 0) { // Idle
			if(check_time >= idle_time) { //일정 시간 지나면
				//walk 모드로 변경
				status = 1;
				// Random.Range with ints excludes the maximum, so the walk target is offset by -10
				// to 9 on x and z.
				freePosition = new Vector3(_transform.position.x + Random.Range(-10, 10), 
					_transform.position.y, _transform.position.z + Random.Range(-10, 10));
				check_time = 0;	
				target = null;
				attack_flag = false;
				attack_type = 0;
				attack_Check_flag = false;
				
			} else {
				Set_Animation(idleAnimation, 1);
				// Moving to its own position holds the rigidbody in place while idle.
				rigidbody.MovePosition(_transform.position);
			}
		} else if(status == 1) { // Walk
			if(check_time >= walk_time) {
				status = 0;
				check_time = 0;
			} else {
				Set_Animation(walkAnimation, 1);
				
				// Turns at up to 180 degrees per second toward the walk target while moving
				// forward at walk_speed.
				RotateTowardsPosition(freePosition, 180);
				
				rigidbody.MovePosition(_transform.position + _transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
			}
			
		} else if(status == 2) { // Chase  
			Chase_Target();
			
		} else if(status == 3) { //  Attack 
			Attack();
		
		} else if(status == -99) { // Death
			//0.6 부터 셰이더 변경 시작 1일때 사라짐
			if(dissolve.m_fTime >= 0.9f || check_time >= 60) {
			
				//몬스터 리젠 여부
				GameObject	spawn_moster	= GameObject.Find("Respawn_Animals");
				if(spawn_moster) spawn_moster.SendMessage("Set_Respawn_Animals", true, SendMessageOptions.DontRequireReceiver);
				
				PhotonNetwork.Destroy(gameObject);
			}	
		}
		
		//플레이어 체크
		if(status == 1) Check_Players();
	}
	public void  Chase_Target () {
		if(target == null) {
			Attack_End(0);
		
		} else {
			//달리는 속도
			Set_Animation(runAnimation, runAnimationSpeed);	
			
			float angle	= 0;
			angle = Mathf.Abs(RotateTowardsPosition(target.position, 360));	
			
			Vector3 moveVec	= new Vector3(0, 0, 0);
			// Forward speed scales with how well the guardian faces the target: 0° gives full
			// speed, 45° half speed, and 90° or more none, so it turns in place first.
			float temp	= Mathf.Clamp01((90 - angle)/(90));

			moveVec = _transform.TransformDirection(Vector3.forward * temp);
			rigidbody.MovePosition(_transform.position + moveVec * run_speed * Time.deltaTime);

			//체크
			Vector3 diff	= _transform.position - target.position;
			float target_range	= 0;
			// A jump attack starts from 10 units further out, e.g. within 10.8 with the default
			// attack_Distance of 0.8.
			if(attack_type == 1) target_range = 10;
			if(attack_Distance + target_range >= diff.magnitude) {
				//사운드
				effect_Sound.Effect_Sound_Stop();
				status = 3;
				check_time = 0;
			} else {
				status = 2;
				check_time = 0;
			}
		}
	}
	
	public void Attack() {
		if(target == null) {
			Attack_End(0);
		} else if(attack_type == 0){
			Attack_Head_Butting();
		} else if(attack_type == 1) {
			Attack_Jump();
		}
	}
	
	public void Attack_Jump() {
		Debug.Log ("Attack_Jump: " + attack_flag);
		// The jump ends when check_time passes the clip length or the clip stops playing,
		// whichever comes first.
		if(check_time >= animation[attackAnimation[1].name].length) {
			Attack_End(1);

		} else if(!attack_flag) {
			Set_Animation(attackAnimation[1], 1);
			attack_flag = true;
			
			//사운드
			effect_Sound.Effect_Sound_Play_isPlaying(1, false);
		} else if(!animation.IsPlaying(attackAnimation[1].name)) {
			Attack_End(1);
		
		} else  {
			// For the first 1/1.2 of the clip (about 83%), the wolf keeps steering at 120°/s and
			// moving toward the target; past that point it stops moving and deals its single hit.
			if(animation[attackAnimation[1].name].time <=  
				animation[attackAnimation[1].name].length/1.2f) {
					
				//에니메이션 조금 분 동안에는 살짝 회전
				float angle	= 180;
				Vector3 moveVec	= new Vector3(0, 0, 0);
				if(target != null) angle = Mathf.Abs(RotateTowardsPosition(target.position, 120));	
				float temp	= Mathf.Clamp01((90 - angle)/(90));
	
				moveVec = _transform.TransformDirection(Vector3.forward * temp);
				rigidbody.MovePosition(_transform.position + moveVec * run_speed * Time.deltaTime);
			} 
			if(!attack_Check_flag && animation[attackAnimation[1].name].time >= 
				animation[attackAnimation[1].name].length/1.2f) {
				Debug.Log ("Attack_Jump==============================");
				attack_Check_flag = true;
				Check_Multiple_Attack();
			}
		}
	}

	public void Attack_Head_Butting() {
		// Assumes target is set, since Attack only calls this after a null check; the full angle
		// is applied, so the bite snaps to face the target every frame.
		Vector3	relative	= _transform.InverseTransformPoint(target.position);
		float angle	= Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		_transform.Rotate(0, angle, 0);
		
		if(check_time <= attack_time) {
			Set_Animation(attackAnimation[0], 1);
			
			//사운드
			if(!attack_flag) effect_Sound.Effect_Sound_Play_isPlaying(1, false);
			
			attack_flag = true;
			// The hit lands once the bite clip is halfway through.
			if(!attack_Check_flag && animation[attackAnimation[0].name].time >= 
				animation[attackAnimation[0].name].length/2) {
				attack_Check_flag = true;
				Check_Multiple_Attack();
			}
    	} else {
			Attack_End(0);
		}
	}

	/// <summary>
	/// Clears all attack state; callers pass 0 to go idle, or 1 to walk after a jump.
	/// </summary>
	public void Attack_End(int _status) {
		status = _status;
		check_time = 0; 
		target = null;
		attack_flag = false;
		attack_type = 0;
		attack_Check_flag = false;
		//사운드
		effect_Sound.Effect_Sound_Stop();
	}

	public void Check_Multiple_Attack() {
		foreach(GameObject value in Player_Info.users_info) {
			if (value == null) continue;
			if(value.gameObject.name == gameObject.name) { //자기자신 제외
				continue;
			}
		
			Vector3 distance =  _transform.position - value.gameObject.transform.position;
			Debug.Log ("distance============== " + distance.magnitude);
			Debug.Log (" Mathf.Abs( Angle() )============== " + Mathf.Abs(Angle(value.transform)));
			// Hits only players within attack_Distance and within attack_range degrees to either
			// side of the facing direction, e.g. 45° left or right by default.
			if(distance.magnitude > attack_Distance || Mathf.Abs(Angle(value.transform)) > attack_range) continue;
			//상대 Send_Damage 호출
			gameObject.SendMessage("Send_Damage", value.gameObject);//Send_Damage
		}
	}
	
	
	public bool Check_Player_Exception(Vector3 _target) {
		bool	flag	= false;

		// True when the position lies outside the debug radius around the respawn point.
		if((_target - init_position).magnitude > debugGizmo_value) flag = true;

		return	flag;
	}
	//공격할 플레이어를 찾는다. (한명 이상일 경우 거리가 가까운 플레이어)
	public void Check_Players() {
		//점프 공격 중에는 공격 방식을 바꾸지 않음
		if(attack_type == 1 && target != null) return;
			
		int player_num = 0;
		
		foreach(GameObject value in Player_Info.users_info) {
			if (value == null) continue;
			if(value.gameObject.name == gameObject.name) { //자기 제외
				continue;
			}
			
			
			//1명 이상일 경우
			if(player_num > 0) {
				// Keeps whichever of the current and the new player is nearer.
				target = Swap_Target(target.gameObject, value.gameObject);
			} else {
				target = value.gameObject.transform;
			}
			player_num++;
			//선택중이 다른 타겟을 잡는다
			int randNum =  Random.Range(0, 11);
			// Random.Range(0, 11) yields 0 to 10, so after each player there is a 5 in 11 chance
			// to stop; the result is the nearest player in a random leading part of the list.
			if(randNum > 5) break;
		}
		//타겟이 발견되었을 경우 상태 변경
		if(player_num > 0 && target != null) {
			status = 2; // Chase
			check_time = 0; 
			Vector3 distance = _transform.position - target.position;
			distance = _transform.position - target.position;
			
			Debug.Log ("===========distance: " + distance.magnitude);
			Debug.Log ("===========target: " + target);
			//타겟과의 거리가 일정 이상이면 점프 공격을 하지 않음 (점프 공격은 넉백 공격임)
			if(distance.magnitude < 30) {
				attack_type = 0;
			} else {
				attack_type = 1;
			}
			
			//사운드
			effect_Sound.Effect_Sound_Play_isPlaying(0, true);

		}
	}
	
	public void Damage(int _damage) {
		if(status == -99) return;
		
		//최대 데미지 hp의 1/500
		health	-= Mathf.Min(_damage, damage_max);
		
		//이펙트
		Blood();
		//Idle 부터 사망처리 check 초기화
		if(health <= 0) {
			// Death_Boss needs no receiver; after this, the death state waits in Check_State until
			// the object is destroyed.
			gameObject.SendMessage("Death_Boss", SendMessageOptions.DontRequireReceiver); 
			
			status = -99;
			check_time = 0;
			health = 0;
			StartCoroutine(Death());
		}
	}

	
	//이펙트
	public void Blood() {
		if(BloodEffect) {
			if(_transform == null) return;
			
			Instantiate(BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation);
		}
	}
	public IEnumerator Death() {
		Debug.Log ("Death======================");
		gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag = "Ragdoll";
		
		effect_Sound.Effect_Sound_Play(2, false);
		Set_Animation(deathAnimation, 0.3f);
		// Waits the clip's length plus 3 s, then makes the body kinematic.
		yield return new WaitForSeconds(animation[deathAnimation.name].length + 3);
		
		rigidbody.isKinematic = true;
	}
	public Transform Swap_Target(GameObject taget_0, GameObject taget_1) {
		Vector3 distance_0	= _transform.position - taget_0.gameObject.transform.position;
		Vector3 distance_1	= _transform.position - taget_1.gameObject.transform.position;
		GameObject	target;

		// On a tie, the first object is kept.
		if(distance_0.magnitude <= distance_1.magnitude) {
			target = taget_0; 
		} else {
			target = taget_1; 
		}
		return target.transform;
	}

	public float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed) {
		// Compute relative point and get the angle towards it
		Vector3 relative 		= transform.InverseTransformPoint(targetPos);
		// Signed yaw to the target in degrees: 0 straight ahead, 90 to the right, ±180 behind.
		float angle				= Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
		// Clamp it with the max rotation speed
		float maxRotation		= rotateSpeed * Time.deltaTime;
		// Each frame's turn is capped, e.g. 360°/s with 0.02 s frames allows 7.2°, but the
		// unclamped angle is returned so callers can scale speed by it.
		float clampedAngle		= Mathf.Clamp(angle, -maxRotation, maxRotation);
		
		// Rotate
		transform.Rotate(0, clampedAngle, 0);
		return angle;
	}

	public float Angle(Transform _target) {
		Vector3 relative 		= transform.InverseTransformPoint(_target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
	}

	//애니메이션 재생
	public void Set_Animation(AnimationClip animation_clip, float animation_speed) {
		animation[animation_clip.name].speed = animation_speed; 
		// Setting animation.clip matters: the remote component sends animation.clip.name, so other
		// clients play the same clip.
		animation.clip = animation_clip;
		animation.CrossFade(animation_clip.name);
	}
	
	public void OnDrawGizmosSelected() {
		if(debugGizmo) {
			Gizmos.color = Color.red;
		    Gizmos.DrawWireSphere(init_position, debugGizmo_value);
		}
	}
}
