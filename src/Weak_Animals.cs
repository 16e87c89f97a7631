using UnityEngine;

[System.Serializable]
public class Weak_Animals : MonoBehaviour {
	public int health = 10; // 약한동물의 체력
	public int health_Max = 10;
	public GameObject BloodEffect;
	public int status = 0;	//데미지로 출혈을 겪고 있는지 아닌지 체크

	public GameObject ragdoll;
	public string ragdoll_name;
	
	public  AnimationClip[] idleAnimation;	//대기
	private int idleAnimation_cur;

	public  AnimationClip walkAnimation; // 걷기	
	public  AnimationClip runAnimation;	//뛰기	
	private Animation _animation;
	
	public float runAnimationSpeed = 1.0f;	//뛰기 에니매이션 스피드	

	//================== 동물의 이동속도 제어 ==================
	public CharacterState _characterState;	// 어떤 상태인가 체크
	// The speed when walking
	public float walkSpeed = 2f;	//걷기	
	// after trotAfterSeconds of walking we trot with trotSpeed
	public float trotSpeed = 4f;
	// when pressing "Fire3" button (cntrl) we start running
	public float runSpeed = 6f;

	// How fast does the character change speeds?  Higher is faster.
	public float inAirControlAcceleration = 3f;
	
	public float gravity = 20f;
	public float speedSmoothing = 10f;
	public float rotateSpeed = 500f;	//회전 속도
	public float trotAfterSeconds = 3f;	//달리기 속도

	private Vector3 moveDirection = Vector3.zero;
	private float verticalSpeed = 0f;
	private float moveSpeed = 0f;

	private CollisionFlags collisionFlags; 
	
	private bool movingBack = false;
	private bool isMoving = false;
	private float walkTimeStart = 0.0f;
	private Vector3 inAirVelocity = Vector3.zero;

	//상태 체크
	public float freeWalkTime = 10;	//기본적으로 가만히 있는 상태
	public float freeWalkTime_during = 3f;	//움직인다
	private float freeWalkTime_Last = 10;
	
	public Transform[] raycastPoints;	//점
	public LayerMask raycastMask;  //레이어
	
	private int moveRotation = 0;
	private bool moveRotation_Flag = false;
	
	//=======================================
	//     Casnivor 
	//=======================================
	//달리기 방향으로 이동
	private Transform mTrans;
	//최대 범위
	public float maxRange = 10f;
	public float minRange = 5f;	
	private Transform target;
	private bool Carnivore_flag = false;

	//=======================================
	//     money 
	//=======================================	
	private float money_time = 1.0f; // 체력 체크 시간
	private float check_time;

	//랙돌일 경우 움직이지 않도록
	public bool isControll = true;
	//포식동물을 발견하는 시야각
	public int direction_Range = 45;

	public virtual void Start () 
	{	//방향 제어
		moveDirection = transform.TransformDirection(Vector3.forward);
		_animation = GetComponent(typeof(Animation)) as Animation;	//애니매이션
		
		Set_CharacterState_Idle();	//대기
	
		//방향체크 시간 설정
		//모든 것이 같이 방향을 바꾸면 느낌이 자연스럽지 않으니가
		freeWalkTime_during += Random.value*2;
		
		mTrans = transform;	//및치도 변하지 않으니까 변수에 저장해 놓는것이 속도는 빠르다.
	}
	
	//방향제어
	//free_walk는 동물들이 그자리에서 가만히 있지 않고 조금 움직이는 변수
	public virtual void FreeWalk()
	{
		if(_characterState == CharacterState.Idle)	//아무건도 하지 않을때는
		{
			//자유롭게 움직이는 시간
			//앞으로 free_walk_time간에는 계속 가만히 있고
			//그 free_walk_time이 지낫을 경우 그때 시간 체크하고
			//모든 것을 원래 상태로 되돌려 놓는다
			if(Time.time >= freeWalkTime_Last + freeWalkTime)
			{
				//캐릭 상태를 걷기로 바꾸고
                _characterState = CharacterState.Walking;              

				//마시가 시작한 시간을 기록한다
				freeWalkTime_Last = Time.time;
				
				//어떤 방향으로 회전할지 정한다
				//앞으로 갈 때 회전방향을 랜덤하기
				moveRotation = Random.Range(0, 2);
				
			}	
			
		}else if(_characterState == CharacterState.Walking){	//이동을 한다
			//움직이는 시간
			//앞으로 free_walk_time_during 동안에는 계속 이동하고
			//그 free_walk_time_during이 지났을 경우 그때 시간 체크하고
			//모든 것을 원래 상태로 되돌려 놓는다
			if(Time.time >= freeWalkTime_Last + freeWalkTime_during)
			{
				//상태진 대기 상태로 돌린다
				Set_CharacterState_Idle();
				
				//시간 초기화
				freeWalkTime_Last = Time.time;
				
			}
				
		}else{//그(외에) 처음 시작할때는 현재 시간으로
			freeWalkTime_Last = Time.time;
		}
			
		
	}	
	
	//이동하는 상태에 따라 animation을 제어한다
	public virtual void Set_CharacterState_Idle()
	{	//가만히 있도록 한다
		_characterState = CharacterState.Idle;
		
		//랜점으로 셀렉트 한다
		idleAnimation_cur = Random.Range(0,idleAnimation.Length);
	}

	/// <summary>
	/// 데미지
	/// </summary>
	/// <param name='_damage'>
	/// _damage.
	/// </param>
	public virtual void Damage(int _damage)
	{		
		if(status == -99)	//이미 죽은 상태에서 또 죽일 수 없다						
			return;
			
		//체력이 떨어진다
		health -= _damage;
		
		//피 나오는 출력 이펙트를 출력한다
		Blood();
		
		//체력이 다띠면
		if ( health <= 0 )
		{
			status = -99;
			health = 0;
			Death();			
		}
	
	}

	//자식이 이 함수를 오버라이드 하면 된다
	public virtual void Blood()
	{
		if(BloodEffect)
			Instantiate(BloodEffect, transform.position, transform.rotation);
		
	}
	
	public virtual void Death()
	{		
		if(target)
			target.SendMessage("_TriggerExit",SendMessageOptions.DontRequireReceiver);
			
		//업그레이드를 시도하고
		gameObject.SendMessage("Last_Damage", SendMessageOptions.DontRequireReceiver);				
		
		//죽으면 다른 클라이언트에게도 데스트로이를 해준다.
		//꼭 마스터 클라이언트만 해줘야 한다.
		Debug.Log("PhotonNetwork.isMasterClient: " + PhotonNetwork.isMasterClient);
		
		//랙드롤 초기화
		if(ragdoll)
			PhotonNetwork.InstantiateSceneObject("Animals/" + ragdoll.name, transform.position, transform.rotation, 0, null);
		else
			PhotonNetwork.InstantiateSceneObject("Animals/" + ragdoll_name, transform.position, transform.rotation, 0, null);
		
		PhotonNetwork.Destroy(this.gameObject);
	}	
	
	/// <summary>
	/// 이동.
	/// </summary>
	public virtual void UpdateSmoothedMovementDirection ()
	{
		// 카메라 transform이 아니라, 내 transform이다
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;

		//일직선 방향차는 cameraTransform.TransformDirection(Vector3.right);을 해도 값이 0이 나온다. 
		//딱 값이 0은 아니지만 소숫점 자리가 많이 짧아서 캐릭터가 움직이는 등 버그가 생긴다. 꼭 모델링이 정확하게 해도 생긴다.
		Vector3 right = new Vector3(forward.z, 0, -forward.x);	//right 구할 때 저렇게 해줌으로써 근본적으로 막아준다.

		float v = 0;	//위 아래
		float h = 0;	//좌 우
		
		//walk		
		if (_characterState == CharacterState.Walking)
		{
			v = 1.0f;	//앞쪽으로 이동
			
			if(moveRotation == 0)
				h = -0.03f;	//왼쪽으로 회전
			else
				h = 0.03f;	//오른쪽으로 회전
		}	//미친듯이 뛴다
		//run
		else if(_characterState == CharacterState.Running)
		{
			v = 1.0f;	//앞으로 달림
			
			//포식동물 체크
			if(Carnivore_flag)
			{
				//타겟의 각도
				float angle = Angle();				
				
				if(!(Mathf.Abs(angle - 180) <= 30))
					h = 0.5f;
				else
					Carnivore_flag = false;
			}else{
				h = Random.Range(-0.08f, 0.08f);	//미친듯이 뛰기 위해서 
			}
			
		}	

		//뒤로 이동
		if (v < -0.2f)
			movingBack = true;
		else
			movingBack = false;
		
		bool wasMoving = isMoving;
		isMoving = Mathf.Abs (h) > 0.1f || Mathf.Abs (v) > 0.1f;
		
		// 상하 좌우로 얼마나 많이 움직였는지에 따라서 방향을 정한다
		Vector3 targetDirection = h * right + v * forward;
		
		// 내가 타겟 방향으로 가고 있을 때
		if(targetDirection != Vector3.zero)
		{	
			//spint 걷기에서 달리기로 전환 되는 과정 snapping
			if(moveSpeed < walkSpeed * 0.9	)	//걷기 속도보다 느릴때는
			{
				moveDirection = targetDirection.normalized;					
			}else{					//걷기 이상 속도로 갈때는
				// 타겟 방향까지 로테이션을 재 계산하고
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
				moveDirection = moveDirection.normalized;
			}
			//moveDirection은 targetDirection의 방향으로 가지만, 속도의 차이로 회전 시간의 차이가 있다.
		}
		
			
		// 가속도와 속도를 조정한다.
		float curSmooth = speedSmoothing * Time.deltaTime;
		float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);	//캐릭터 방향으로 이동, Mathf.Min 둘 중 더 작은 것을 출력한다.
		
		//방향 제어
		FreeWalk();
		
		if(!CheckCarnivore() && _characterState == CharacterState.Running)
		{
			Set_CharacterState_Idle();
			targetSpeed *= walkSpeed;
		}
		
		//상태가 뛰기 상태면		
		if (_characterState == CharacterState.Running)
			targetSpeed *= runSpeed;
		else if (_characterState == CharacterState.Walking)
			targetSpeed *= walkSpeed;
	
		moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
		
		// 현재 이동 속도가 걷기 속도의 30% 미만일 경우에는 계속해서 walktimestart에 time.time을 부여해준다
		if (moveSpeed < walkSpeed * 0.3)
			walkTimeStart = Time.time;
	}
	
	/// 동물 점프 높이 계산
	/// CalculateJumpVerticalSpeed
	public virtual float CalculateJumpVerticalSpeed (float targetJumpHeight)
	{
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}	
	
	public virtual void Update() 
	{		
		//랙돌일 경우 움직이지 않도록
		if(!isControll)
			return;
					
		//방향 제어
		UpdateSmoothedMovementDirection();
		
		// Calculate actual motion
		Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0);
		//移動速度
		movement *= Time.deltaTime;
				
		//약한 동물들이 이동하도록
		rigidbody.MovePosition (transform.position + moveDirection * moveSpeed * Time.deltaTime );		
		
		// 에니메이션 출력
		if(_animation)
        {
            if(_characterState == CharacterState.Idle)	//대기
            {                			
    			Set_Animation(idleAnimation[idleAnimation_cur], 1);
    			
            }else if(_characterState == CharacterState.Walking)	//걷기
            {            		
    			Set_Animation(walkAnimation, 1);
            }else if(_characterState == CharacterState.Running)	//달리기
            {                		
    			Set_Animation(runAnimation, runAnimationSpeed);
            }
        }
			
		// 이동 방향을 바라보는 방향으로 설정한다
		transform.rotation = Quaternion.LookRotation(moveDirection);
	}
	
	public virtual float GetSpeed()
	{
		return moveSpeed;
	}	
	
	/// <summary>
	/// 포식동물이 있는지 체크
	/// </summary>
	/// <returns>
	/// The carnivore.
	/// </returns>
	public virtual bool CheckCarnivore()
	{
		bool tmp = false;
		GameObject player;
		
		foreach(GameObject user_info in Player_Info.users_info)
		{
			if(user_info == null)
				continue;
				
			//유저 포지션을 넘겨 거기서 계산을 한다
			tmp = _CheckCarnivore(user_info.transform.position);
			
			//포식동물이 있는 경우에는 반복문을 중지한다
			if(tmp)
			{
				player = user_info.gameObject;
				
				target = player.gameObject.transform;
				
				break;	//반복문 중지
			}
		}
		if(!tmp)
			target = null;
		
		return tmp;
	}
	
	/// <summary>
	/// 포식동물이 약한 동물을 찾는 위치 체크
	/// </summary>
	/// <param name='position'>
	/// position.
	/// </param>
	public virtual bool _CheckCarnivore(Vector3 position)
	{		
		//최소 공격 범위 내에 있더라도, 약한 동물이 시선 범위 밖에 있는 경우에는 발견하지 못 한다.
		float tmp_range = minRange;

		//tmp_range 최대인 경우는 포식동물에게 공격 받는 사거리이니까 도망가야 한다.
		if(_characterState == CharacterState.Running)
		{
			tmp_range = maxRange;
		}else{
			//target_position를 현재 오브젝트로부터 상대 좌표로 반환
			Vector3 targetOffset = transform.InverseTransformPoint(position);
		
			float angle = Mathf.Atan2(targetOffset.x, targetOffset.z) * Mathf.Rad2Deg;
			
			//direction_Range 안쪽이 대상을 볼 수 있는 좌우 시야각 구간
			//그 구간 안에 들어오면 발견
			if(Mathf.Abs(angle) < direction_Range)
			{
				//발견했을 경우 max_dis로 도망친다
				tmp_range = maxRange;
			}
		}
		
		//포식동물 위치
		Vector3 dis = mTrans.position - position;
		
		//약한 동물과 포식동물의 위치 차이를 구한다
		float tmp = dis.magnitude;
		
		//최소 공격 범위 or 최대 공격 범위보다 적으면
		if(tmp_range > tmp)
		{
			Carnivore_flag = true;
			
			//도망친다
			_characterState = CharacterState.Running;
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Angle this instance.
	/// </summary>
	public virtual float Angle()
	{
		//포식동물이 없으면 플레이어로 설정한다
		if(target == null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			if(player)
				target = player.transform;
		}
		
		if(target == null)
			return 0;
					
		//target.position를 현재 오브젝트로부터 상대 좌표로 반환
		Vector3 targetOffset = transform.InverseTransformPoint(target.position);
	
	    float angle = Mathf.Atan2(targetOffset.x, targetOffset.z) * Mathf.Rad2Deg;

	    return angle;
	}
	
	//이동 스크립트를 비활성화
	public virtual void Set_Weak_Animal_AI(bool flag)
	{
		this.enabled = flag;
		(GetComponent(typeof(CharacterController)) as CharacterController).enabled = flag;
	}
	
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed)
	{
		this.animation[animation_clip.name].speed = animation_speed;
		this.animation.clip = animation_clip;			
		this.animation.CrossFade(animation_clip.name);		
	}
}
