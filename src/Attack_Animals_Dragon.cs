/*
 * A boss dragon driven by status. Idle and walk alternate, and walking picks a player to chase.
 * The chase leads to a bite, to a timed roar and flame, or to a timed flight along scene waypoints
 * that ends in a landing. Each controlled frame Check_State advances three timers: check_time,
 * which is reset on every state change, and fly_check_time and flame_check_time, which count
 * across all states and gate flight and flame. Damage caps each hit and ignores hits in the air;
 * at zero it starts the Death coroutine. Attack_End is the common exit: it sets the next status
 * and clears the target and hit flags.
 */
using UnityEngine;
using System.Collections;

// 드래곤: 대기(0), 걷기(1), 추적(2), 공격(3), 웨이포인트 비행(4), 이륙(5), 착지(6), 포효(7), 화염(8), 죽음(-99)
public class Attack_Animals_Dragon : MonoBehaviour 
{
	public float health=100;
	public float health_Max=100;
	public float damage_max;
	public int status=0;
	
	public float walk_speed=1.0f;
	public float run_speed=3.0f;
	public float fly_speed=8.0f;
	public float attack_Distance=0.8f; 
	public float flame_Distance=10.0f; 
	
	public GameObject BloodEffect;
	private Transform _transform;
	
	public bool isControll;
	public float check_time;
	
	public AnimationClip idleAnimation; 
	public AnimationClip runAnimation; 
	public AnimationClip attackAnimation;
	public AnimationClip deathAnimation;
	public AnimationClip takeoffAnimation;
	public AnimationClip flyAnimation;
	public AnimationClip landingAnimation;
	public AnimationClip roarAnimation;
	public AnimationClip flameAnimation;
	public float runAnimationSpeed=1.0f;
	
	private float idle_time=3;
	private float walk_time=5;
	
	public Transform[] waypoints;
	public int currentWaypoint;
	public bool fly_Animation_flag;
	public float fly_check_time;
	public float fly_delay=120;
	
	public GameObject flame;
	public float flame_time=5;
	public float flame_check_time;
	public float flame_delay=40;
	
	private Vector3 freePosition ;
	private Transform target ;
	private bool attack_flag=false;
	private bool attack_Check_flag=false;
	
	private Effect_Sound effect_Sound ;
	
	//=====================
	public void  Start ()
	{
		_transform=transform;
		effect_Sound=(Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound)) ;
		
		// health_Max cancels out: 100/(360*100/10000) = 100/3.6 ≈ 27.8, and any nonzero health_Max
		// gives the same 10000/360. Damage truncates this cap to 27.
		damage_max = health_Max/((360 * health_Max)/10000);
		
		// With no waypoints assigned, uses every object tagged Waypoint_Dragon, in the order
		// FindGameObjectsWithTag returns them.
		if(waypoints==null || waypoints.Length==0){					// 비행 웨이포인트는 아레나의 씬 포인트(태그 Waypoint_Dragon)
			GameObject[] points = GameObject.FindGameObjectsWithTag("Waypoint_Dragon");
			waypoints = new Transform[points.Length];
			for(int i=0;i<points.Length;i++)
				waypoints[i]=points[i].transform;
		}
		
		// The flame object stays hidden until a roar ends.
		Set_Flame(false);
		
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
		fly_check_time+=Time.deltaTime;
		flame_check_time+=Time.deltaTime;
		
		if(status==0){												// 대기상태
			
			if(check_time>=idle_time){
				
				status=1;
				
				// The wander point is -10 to 9 from here on x and z with the height kept, and any
				// old target is cleared.
				freePosition = new Vector3(_transform.position.x+Random.Range(-10,10),_transform.position.y, _transform.position.z+Random.Range(-10,10));
				check_time=0;
				target=null;
				
			}
			
			else
				Set_Animation(idleAnimation, 1);
			
		}
		
		else if (status==1){										// 걷기
			
			if(check_time>=walk_time){
				
				status=0;
				check_time=0;
				
			}
			
			else{
				
				// Looks up the walk state by the name walk, through the string overload.
				Set_Animation("walk", 1);
				RotateTowardsPosition (freePosition, 180);
				
				rigidbody.MovePosition(_transform.position+_transform.TransformDirection(Vector3.forward) * walk_speed * Time.deltaTime);
				
				// Unlike idle, the walk looks for players on every frame.
				Check_Players();
				
			}
		}
		
		else if(status==2)											// 추적
			Chase_Target();
		
		else if(status==3)											// 공격
			Attack();
		
		else if(status==4)											// 웨이포인트를 따라 비행
			Fly_Waypoints();
		
		else if(status==5){											// 이륙
			
			Set_Animation(takeoffAnimation, 1);
			
			// Takeoff lasts one takeoff clip. Flight then starts at waypoint 0, and the dragon's
			// layer stops colliding with the four player layers until the landing restores them.
			if(check_time>=animation[takeoffAnimation.name].length){
				
				status=4;
				check_time=0;
				currentWaypoint=0;
				
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
			}
		}
		
		else if(status==6){											// 착지
			
			fly_Animation_flag=false;
			Set_Animation(landingAnimation, 1);
			
			if(check_time>=animation[landingAnimation.name].length){
				
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), false);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), false);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), false);
				Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), false);
				
				// Returns to idle once the landing clip has played.
				Attack_End(0);
			}
		}
		
		else if(status==7){											// 포효 후 화염
			
			Set_Animation(roarAnimation, 1);
			
			if(check_time>=animation[roarAnimation.name].length){
				
				status=8;
				check_time=0;
				// After the roar clip, the flame object turns on and status 8 begins.
				Set_Flame(true);
			}
		}
		
		else if(status==8)											// 화염
			Flame();
		
	}//Check_State 끝~
	//=====================
	public void  Chase_Target ()
	{
		
		if(target ==null){
			Attack_End(0);
			return;
		}
		
		// Every fly_delay seconds (120 by default) of controlled time, a chase turns into a
		// takeoff, as long as any waypoints exist.
		if(fly_check_time>=fly_delay && waypoints.Length>0){				// 일정 시간마다 날아오른다
			
			fly_check_time=0;
			Attack_End(5);
			return;
		}
		
		Vector3 direction = _transform.position-target.position;
		
		// Uses the distance from before this frame's move. A flame needs flame_delay seconds since
		// the last one and a target within flame_Distance.
		if(flame_check_time>=flame_delay && direction.magnitude<=flame_Distance){	// 일정 시간마다 화염을 뿜는다
			
			flame_check_time=0;
			
			// With speed 0 the helper turns nothing and returns the whole bearing, which Rotate
			// then applies, so the dragon snaps to face the target.
			_transform.Rotate(0,RotateTowardsPosition(target.position,0),0);
			
			status=7;
			check_time=0;
			return;
		}
		
		Set_Animation(runAnimation,runAnimationSpeed);
		
		float distance_Angle=Mathf.Abs(RotateTowardsPosition(target.position,360));
		// 0 degrees off gives full run_speed, 45 gives half, and 90 or more gives none, so it
		// turns before running.
		float weight = Mathf.Clamp01((90-distance_Angle)/90);
		
		rigidbody.MovePosition(_transform.position+_transform.TransformDirection(Vector3.forward * weight) * run_speed * Time.deltaTime);
		
		if(direction.magnitude<=attack_Distance ){
			
			status=3;
			check_time=0;
			
			// Stops the effect sound as the bite begins.
			effect_Sound.Effect_Sound_Stop();
		}
		
	}//Chase_Target 끝~
	//=====================
	public void  Attack ()
	{
		// The attack lasts one attack clip length, measured on check_time, which is reset on
		// entering status 3.
		if(target ==null || check_time>=animation[attackAnimation.name].length){
			Attack_End(0);
		}
		
		else if(attack_flag==false){
			
			_transform.Rotate(0,RotateTowardsPosition(target.position,0),0);
			
			Set_Animation(attackAnimation,1);
			attack_flag=true;
		}
		
		else if((attack_Check_flag==false)&&(animation[attackAnimation.name].time>=animation[attackAnimation.name].length/2)){
			
			attack_Check_flag=true;
			// At half the clip, hits every player within attack_Distance + 3 (3.8 with the default
			// 0.8) and within 45 degrees of forward, not only the target.
			Check_Multiple_Attack(attack_Distance+3, 45);
		}
		
	}//Attack 끝~
	//=====================
	public void  Fly_Waypoints ()
	{
		
		fly_Animation_flag=true;
		Set_Animation(flyAnimation,1);
		
		// Passing the last waypoint switches to landing.
		if(currentWaypoint>=waypoints.Length){						// 마지막 웨이포인트에 닿으면 착지한다
			
			status=6;
			check_time=0;
			return;
		}
		
		Vector3 direction = waypoints[currentWaypoint].position-_transform.position;
		
		// Counts a waypoint as reached once it lies within one frame's step, so the dragon does
		// not overshoot at fly_speed.
		if(direction.magnitude<=fly_speed*Time.deltaTime)
			currentWaypoint++;
		
		else{
			
			// Faces the horizontal direction. If the waypoint is straight above or below, it keeps
			// its current heading, since that flattened vector has no direction.
			_transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z).normalized == Vector3.zero ? _transform.forward : new Vector3(direction.x, 0, direction.z));
			rigidbody.MovePosition(_transform.position+direction.normalized * fly_speed * Time.deltaTime);
		}
		
	}//Fly_Waypoints 끝~
	//=====================
	public void  Flame ()
	{
		
		Set_Animation(flameAnimation,1);
		
		// The flame lasts flame_time, and its single damage check comes at half that time, over
		// flame_Distance and 45 degrees.
		if(check_time>=flame_time){
			
			Set_Flame(false);
			Attack_End(0);
		}
		
		else if((attack_Check_flag==false)&&(check_time>=flame_time/2)){
			
			attack_Check_flag=true;
			Check_Multiple_Attack(flame_Distance, 45);
		}
		
	}//Flame 끝~
	//=====================
	public void  Set_Flame (bool _flag)
	{
		
		if(flame)
			flame.SetActive(_flag);
		
	}//Set_Flame 끝~
	//===================
	public void  Attack_End (int _status)
	{
		
		// The argument picks the next state, 0 for idle or 5 for takeoff; physics is made
		// non-kinematic again.
		status = _status;
		check_time=0;
		
		target=null;
		
		attack_flag=false;
		attack_Check_flag=false;
		
		rigidbody.isKinematic=false;
		effect_Sound.Effect_Sound_Stop();
		
	}//Attack_End 끝~
	//=====================
	public void  Check_Multiple_Attack (float _distance, int _attack_range)
	{
		
		foreach(GameObject users in Player_Info.users_info) {
			
			if(users==null)
				continue;
			
			// Skips any object that has the dragon's own name.
			if(users.gameObject.name==gameObject.name)
				continue;
			
			Vector3 distance = _transform.position-users.gameObject.transform.position;
			
			if(distance.magnitude>_distance)
				continue;
			
			if(Mathf.Abs(Angle(users.transform))>_attack_range)
				continue;
			
			gameObject.SendMessage("Send_Damage",users.gameObject);
			
		}
		
	}//Check_Multiple_Attack 끝~
	//=====================
	public void  Check_Players ()
	{
		
		int index=0;
		
		foreach(GameObject users in Player_Info.users_info) {
			
			if(users==null)
				continue;
			
			if(users.gameObject.name==gameObject.name)
				continue;
			
			if(index>0)
				target=Swap_Target(target.gameObject, users.gameObject);
			else
				target=users.gameObject.transform;
			
			index+=1;
			
			// Random.Range(0,11) yields 0 to 10, so after each candidate 5 of the 11 values stop
			// the scan. The target is the nearest of a random leading run of the list.
			if(Random.Range(0,11)>5)
				break;
		}
		
		if(index>0 && target !=null){
			
			status = 2;
			check_time=0;
		}
		
	}//Check_Players 끝~
	//=========================
	public void  Damage (int _damage)
	{
		
		if(status==-99)
			return;
		
		// No damage is taken during flight, takeoff or landing.
		if(status==4 || status==5 || status==6)							// 날고 있는 동안에는 맞지 않는다
			return;
		
		if(_damage>damage_max)
			_damage=(int)damage_max;
		
		health-=_damage;
		Blood();
		
		if(health<=0){
			
			// Death_Boss goes out before the state changes, and no receiver is required.
			gameObject.SendMessage("Death_Boss",SendMessageOptions.DontRequireReceiver);
			
			status=-99;
			check_time=0;
			
			health=0;
			Set_Flame(false);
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
		gameObject.layer=LayerMask.NameToLayer("Ragdoll_No_Eat");
		gameObject.tag="Ragdoll";
		
		effect_Sound.Effect_Sound_Play(6,false);
		
		// ClampForever holds the last frame of the death clip.
		animation[deathAnimation.name].wrapMode=WrapMode.ClampForever;
		Set_Animation(deathAnimation,1);
		
		// The body turns kinematic 3 seconds after the death clip ends.
		yield return new WaitForSeconds(animation[deathAnimation.name].length+3);
		
		rigidbody.isKinematic=true;
		
	}//Death 끝~
	//=====================
	public Transform  Swap_Target (GameObject taget_0, GameObject taget_1)
	{
		
		Vector3 direction = _transform.position-taget_0.gameObject.transform.position;
		Vector3 direction_1 = _transform.position-taget_1.gameObject.transform.position;
		// On a tie, the first argument is kept.
		GameObject temp=(direction.magnitude<=direction_1.magnitude)?taget_0:taget_1;
		return temp.transform;
		
	}
	//===========================
	public float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed)
	{
		
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
		transform.Rotate(0, clampedAngle, 0);
		
		return angle;
		
	}
	//=========================
	public float  Angle (Transform _target)
	{
		
		// A null target counts as straight ahead (0), which passes any angle test.
		if(_target==null)
			return 0;
		
		Vector3 relative = transform.InverseTransformPoint(_target.position);
		return Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
	}
	//=====================
	public void  Set_Animation (AnimationClip animation_clip, float animation_speed)
	{
		
		animation[animation_clip.name].speed=animation_speed;
		animation.clip=animation_clip;
		animation.CrossFade(animation_clip.name);
		
	}
	//=====================
	public void  Set_Animation (string animation_clip, float animation_speed)
	{
		
		// Makes the named state's clip the default clip before crossfading.
		animation[animation_clip].speed=animation_speed;
		animation.clip=animation[animation_clip].clip;
		animation.CrossFade(animation_clip);
		
	}
}
