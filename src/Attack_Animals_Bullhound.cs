/*
 * Runs an ad-hoc integer state machine for a Bullhound creature: a dormant state, a leap-and-land
 * entrance, then a loop of idling, wandering, chasing and head-butting players. Update calls
 * Check_State only while isControll is set, and check_time counts the seconds spent in the current
 * status. Players come from Player_Info.users_info. Hits are reported by a Send_Damage message to
 * this object, and incoming damage arrives through Damage, which caps each hit and starts the
 * Death coroutine. Set_Animation records the current clip in animation.clip, so other components
 * can read which clip is playing.
 */
using UnityEngine;
using System.Collections;

public class Attack_Animals_Bullhound : MonoBehaviour 
{
	public float health=100;
	public float health_Max=100;
	public float damage_max;
	/// <summary>
	/// Status codes: -99 dead, -1 dormant, 0-4 entrance sequence, 5 idle, 6 wander, 7 chase, 8
	/// attack.
	/// </summary>
	public int status=-1;
	
	public float walk_speed=1.0f;
	public float run_speed=3.0f;
	public float attack_Distance=0.8f; 
	public float attack_range=45;
	
	public GameObject BloodEffect;
	private Transform _transform;
	
	public bool isControll;
	public float check_time;
	
	public AnimationClip standbyAnimation;
	public AnimationClip idleAnimation; 
	public AnimationClip walkAnimation; 
	public AnimationClip runAnimation; 
	public AnimationClip[] attackAnimation;
	public int[] attackAnimation_Speed;
	
	public AnimationClip deathAnimation;
	public AnimationClip[] jumpAnimation;
	public float runAnimationSpeed=1.0f;
	public AnimationClip[] motionAnimation;
	
	private float idle_time=3;
	private float walk_time=5;
	private float attack_time=1; 
	
	private Vector3 freePosition ;
	private Transform target ;
	private bool attack_flag=false;
	public int attack_type=0;
	private bool attack_Check_flag=false;
	
	private Effect_Sound effect_Sound ;
	
	private Vector3 init_position;
	
	public LayerMask raycastMask;
	public SphereCollider body_collider;
	
	private GameObject cameraShake ;
	
	//=====================
	public void  Start ()
	{
		_transform=transform;
		effect_Sound=(Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound)) ;
		cameraShake=GameObject.FindWithTag("CameraShake");
		
		// This reduces to 10000/360, about 27.78, for any nonzero health_Max, so each hit is
		// capped at 27 after the int cast, and a full 100 health takes at least four hits.
		damage_max = health_Max/((360 * health_Max)/10000);
		
	}//Start 끝~
	//=====================
	public void  Update ()
	{
		
		if(!isControll)
			return;
		
		Check_State();
		
	}//Update 끝~
	
	public void  Check_State ()
	{
		
		check_time+=Time.deltaTime;
		
		if(status==-1){											// 봄상태
			
			Set_Animation(standbyAnimation,1);		
			
		}
		
		else if (status==0){									//초기 움직임 시작상태
			
			Set_Animation(standbyAnimation,1f);
			check_time=0;
			
			status=1;
			
		}
		
		else if (status==1){
			
			// The jump wind-up lasts one play of jumpAnimation[0] at speed 1, and then the body is
			// launched forward and up.
			if(check_time>=animation[jumpAnimation[0].name].length){
				
				status=2;
				check_time=0;
				
				rigidbody.AddForce((gameObject.transform.forward*1000)+(gameObject.transform.up*500));
				
			}
			
			else{
				
				if(!animation.IsPlaying(jumpAnimation[0].name)){
					
					
					Set_Animation(jumpAnimation[0],1);
					effect_Sound.Effect_Sound_Play(1,false);
					
				}
			}
			
		}
		
		else if (status==2){
			
			Set_Animation(jumpAnimation[1],1);	
			
			// Landing needs at least 1 s of flight, and then either ground within 1 unit below or
			// 3 s in the air as a fallback.
			if((check_time>1)&&(Check_Ground(1,body_collider.transform)||check_time>3)){
				
				Debug.Log("Check_Ground==========================");
				
				status=3;
				check_time=0;
				
				Set_Animation(jumpAnimation[2],0.5f);
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
				effect_Sound.Effect_Sound_Play(0,false);
			}
		}
		
		else if (status==3){
			
			// The length is divided by speed because the landing clip plays at 0.5, so it takes
			// twice its length.
			if(check_time>=animation[jumpAnimation[2].name].length/animation[jumpAnimation[2].name].speed){
				check_time=0;
				status=4;
			}
			
			else{
				
				if(!animation.IsPlaying(jumpAnimation[2].name)){
					check_time=0;
					Set_Animation(jumpAnimation[2],0.5f);
					
				}
			}
		}
		
		else if (status==4){
			
			if(check_time>=animation[motionAnimation[0].name].length){
				
				check_time=0;
				status=5;
				
			}
			else{
				
				if(!animation.IsPlaying(motionAnimation[0].name)){
					
					
					Set_Animation(motionAnimation[0],1);
					effect_Sound.Effect_Sound_Play(1,false);
					
				}
			}
			
		}
		
		else if (status==5){
			
			if(check_time>=idle_time){								// 대기상태로 일정시간이 지나면
				
				status=6;
				
				// The int overload of Random.Range gives offsets from -10 to 9 on x and z.
				freePosition = new Vector3(transform.position.x+Random.Range(-10,10),transform.position.y, transform.position.z+Random.Range(-10,10));	// 이동할 위치 정하기	
				
				check_time=0;									// 체크시간 클리어
				target=null;											// 타겟 정보 지우기
				
				rigidbody.isKinematic=false;
				
			}
			
			else{
				
				
				Set_Animation(idleAnimation, 1);
				// While idling, the body is kinematic so that physics does not move it.
				rigidbody.isKinematic=true;
				
			}
			
		}
		
		else if (status==6){
			
			if(check_time>=walk_time){								// 걷는 상태일때에 일정시간이 넘으면
				
				status=5;												// 대기상태로
				check_time=0;
				
				
			}
			
			else{
				
				
				Set_Animation(walkAnimation, 1);
				// This turns at most 180 degrees per second toward the wander point while moving
				// straight ahead.
				RotateTowardsPosition (freePosition, 180);
				
				rigidbody.MovePosition(transform.position+transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);	// 해당 방향으로 이동
				
			}
		}
		
		else if(status==7){ 										// 뛰는상태					
			
			Chase_Target();											// 추적 하거나 공격하기
			
		}
		
		else if(status == 8){
			
			Attack();											// 공격
			
		}
		
		// Players are searched for only while wandering; a target found switches the state to
		// chase.
		if(status == 6)
			Check_Players();											// 캐릭터를 찾는 상태라면 근처에 있는 캐릭터 찾기	
		
	}//Check_State 끝~
	//=====================
	public void  Chase_Target ()
	{
		
		if(target ==null)
			Attack_End(5);
		
		else{
			
			
			Set_Animation(runAnimation,runAnimationSpeed);
			float distance_Angle=0;
			Vector3 dir_new=new Vector3(0,0,0);
			
			distance_Angle=Mathf.Abs(RotateTowardsPosition(target.position,360));		// 타겟을 바라보며 이동그래서 일직선상으로만 가게해주기 위해 각도계산
			// Forward speed scales with facing: 0 degrees off gives full speed, 45 gives half, and
			// 90 or more gives none, so the creature turns in place first.
			float weight = Mathf.Clamp01((90-distance_Angle)/90);
			
			dir_new = _transform.TransformDirection(Vector3.forward * weight );
			
			rigidbody.MovePosition(_transform.position+dir_new * run_speed * Time.deltaTime);	// 해당 방향으로 이동
			
			
			
			Vector3 direction = _transform.position-target.position;					// 타겟 에게 이동하다가 거리가 가까워지면 공격상태로
			if(direction.magnitude<=attack_Distance ){
				
				status=8;
				check_time=0;
				
				// The int overload excludes the upper bound, so any index into attackAnimation can
				// be picked.
				attack_type=Random.Range(0,attackAnimation.Length);
				
				effect_Sound.Effect_Sound_Stop();
				
			}
			
		}
		
	}//Chase_Target 끝~
	//=====================
	public void  Attack ()
	{
		if(target ==null)
			Attack_End(5);
		else
			Attack_Head_Butting();
		
	}//Attack 끝~
	public void  Attack_Head_Butting ()
	{
		
		// The timeout compares against the raw clip length, not the length divided by the speed
		// set from attackAnimation_Speed.
		if(check_time>=animation[attackAnimation[attack_type].name].length){
			
			if(attack_type==3)
				cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
			
			Attack_End(5);
		}
		
		else if(attack_flag==false){
			
			// A rotate speed of 0 turns nothing but returns the full angle to the target, so this
			// line snaps the creature to face the target.
			_transform.Rotate(0,RotateTowardsPosition(target.position,0),0);
			
			Set_Animation(attackAnimation[attack_type],attackAnimation_Speed[attack_type]);
			attack_flag=true;
			
			effect_Sound.Effect_Sound_Play_isPlaying(1,false);
			
		}
		
		else {
			
			if(!animation.IsPlaying(attackAnimation[attack_type].name)){
				
				Attack_End(5);								// 공격중단
				
				return;
			}
			
			// Damage is applied once per attack, when the clip passes its midpoint;
			// attack_Check_flag blocks repeats.
			if((attack_Check_flag==false)&&(animation[attackAnimation[attack_type].name].time>=animation[attackAnimation[attack_type].name].length/2)){
				
				Debug.Log("Attack_Normal==============================");
				
				attack_Check_flag=true;
				
				Check_Multiple_Attack(90);
				
			}
		}
		
	}//Attack_Head_Butting 끝~
	//===================
	public void  Attack_End (int _status)
	{
		
		// Attack_End(5) puts the creature back to idle, clears the target and resets the attack
		// flags for the next attack.
		status = _status;										// 공격끝내기
		check_time=0;
		
		target=null;
		
		attack_flag=false;
		attack_type=0;
		
		attack_Check_flag=false;
		
		rigidbody.isKinematic=false;
		effect_Sound.Effect_Sound_Stop();
		
	}//Attack_End 끝~
	//=====================
	public void  Check_Multiple_Attack (int _attack_range)
	{
		
		foreach(GameObject users in Player_Info.users_info) {			
			
			
			if(users==null)									// 캐릭터가 하나도 없으면 돌아가기
				continue;
			
			if(users.gameObject.name==gameObject.name)											// 캐릭터가 자신자신이면 돌아가기
				continue;
			
			Vector3 distance = _transform.position-users.gameObject.transform.position;		// 타겟 까지의 거리가 계산하기
			
			// Hits reach one unit beyond attack_Distance and, from the call in the attack, 90
			// degrees to either side of forward.
			if(distance.magnitude>attack_Distance+1)									// 거리가 너무멀면 돌아가기
				continue;
			
			if(Mathf.Abs(Angle(users.transform))>_attack_range)									// 각도가 넘어가면 돌아가기
				continue;
			
			// The damage itself is handled by whichever component on this object receives
			// Send_Damage.
			gameObject.SendMessage("Send_Damage",users.gameObject);
			
		}
		
	}
	//=====================
	//=====================
	public void  Check_Players ()
	{
		
		if (target != null)
			return;
		
		int index=0;
		
		foreach(GameObject users in Player_Info.users_info) {
			
			Debug.Log("player: "+users);
			
			if(users==null)
				continue;
			
			if(users.gameObject.name==gameObject.name)											// 캐릭터가 자신자신이면 돌아가기
				continue;
			
			if(index>0){
				
				// After the first valid player, each later one replaces the target only if it is
				// closer, as decided by Swap_Target.
				target=Swap_Target(target.gameObject, users.gameObject);		// 타겟 바꾸기
				
			}
			
			else{
				
				
				target=users.gameObject.transform;
				
			}
			
			index+=1;
			
			
			// After each accepted player the scan stops with chance 5/11 (rolls 6-10), so the
			// chosen target is not always the closest overall.
			int obscureness= Random.Range(0,11);
			if(obscureness>5){
				break;
			}
			
		}
		if(index>0){		// 찾은게 있으면
			
			if(target !=null){
				
				Debug.Log("target===================== "+target);
				
				status = 7;
				check_time=0;
				
				effect_Sound.Effect_Sound_Play_isPlaying(0,true);
			}
		}
		
	}//Check_Players 끝~
	//=========================
	public void  Damage (int _damage)
	{
		
		Debug.Log("Damage: "+gameObject+" / "+_damage);
		Debug.Log("status: "+status);
		// Dead and dormant creatures ignore damage.
		if(status==-99||status==-1)
			return;
		
		if(_damage>damage_max)
			_damage=(int)damage_max;
		
		
		health-=_damage;
		Blood();
		
		// Status -99 stops the state machine from reaching any behaviour branch; the boss
		// notification is optional.
		if(health<=0){								//------------------ 죽음
			
			gameObject.SendMessage("Death_Boss",SendMessageOptions.DontRequireReceiver);								// 보스라면 보스가 죽었다는것을 알려준다
			
			status=-99;
			check_time=0;
			
			health=0;
			StartCoroutine(Death());
			
		}
		
	}//Damage 끝~
	//=============================
	public void  Blood ()
	{
		
		if(BloodEffect){
			
			if(_transform==null)
				return;
			
			Instantiate(BloodEffect, _transform.position + Vector3.up * 0.1f, _transform.rotation);
			
			
		}
		
	}//Blood 끝~
	//===========================
	public IEnumerator  Death ()
	{
		Debug.Log("Death======================");
		gameObject.layer=LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag="Ragdoll";
		
		effect_Sound.Effect_Sound_Play(2,false);
		
		animation[deathAnimation.name].wrapMode=WrapMode.Once;
		
		Set_Animation(deathAnimation,1);		// 죽는 모션
		
		// The creature becomes kinematic three seconds after the death clip ends.
		yield return new WaitForSeconds(animation[deathAnimation.name].length+3);
		
		
		rigidbody.isKinematic=true;
		
	}//Death 끝~
	//=====================
	public Transform  Swap_Target (GameObject taget_0, GameObject taget_1)
	{
		
		Vector3 direction = _transform.position-taget_0.gameObject.transform.position;
		Vector3 direction_1 = _transform.position-taget_1.gameObject.transform.position;
		// On equal distances, the first target is kept.
		GameObject temp=(direction.magnitude<=direction_1.magnitude)?taget_0:taget_1;
		return temp.transform;
		
	}
	//===========================
	public float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed)
	{
		
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		// The result is a signed yaw in degrees, positive when the target is to the right, and it
		// is returned unclamped even when the turn is clamped.
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		// The turn per frame is limited to rotateSpeed degrees per second.
		float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		transform.Rotate(0, clampedAngle, 0);
		
		return angle;
		
	}//RotateTowardsPosition 끝~
	//======================
	public float  Angle ()
	{
		
		// This overload reads the target field directly and has no null check, unlike the overload
		// below.
		Vector3 relative = transform.InverseTransformPoint(target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
	}// Angle 끝~
	//=========================
	public float  Angle (Transform _target)
	{
		
		
		if(_target==null)
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(_target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
	}// Angle 끝~
	//=====================
	public void  Set_Animation (AnimationClip animation_clip, float animation_speed)
	{
		
		// The speed must be set on the clip's state before the crossfade, and animation.clip
		// records the clip for readers elsewhere.
		animation[animation_clip.name].speed=animation_speed;
		animation.clip=animation_clip;
		animation.CrossFade(animation_clip.name);
		
	}//Set_Animation 끝~
	//=====================
	public bool  Check_Ground (float distance, Transform _transform)
	{
		
		Vector3 forward = _transform.TransformDirection(Vector3.down);
		
		// The ray starts 0.1 above the pivot so that it is not already inside the ground when
		// cast.
		return Physics.Raycast(_transform.position+Vector3.up*0.1f, forward, distance, raycastMask)?true:false;
		
	}//Check_Ground 끝~
	//=====================
	public void  Set_status (int _status)
	{
		
		// Setting status 0 from outside starts the entrance sequence from the dormant state.
		status=_status;
		
	}//Set_status 끝~
	
}
