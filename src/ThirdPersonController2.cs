/*
 * Drives the locally controlled animal. Awake reads the mode, mission and animal index from
 * PlayerPrefs, then calls SetStatus to turn stored upgrade levels into run speed and a
 * regeneration amount. Each frame Update reads keyboard or NGUI joystick input relative to the
 * camera, picks Idle, Walking or Running, smooths the speed, applies gravity, moves the
 * CharacterController and cross-fades the matching clip, then ticks regeneration. Damage reduces
 * the hit by the defence level and spawns blood. At zero hp it either asks a network object to
 * create the ragdoll or, offline, spawns the ragdoll itself and ends the game. isControllable
 * gates input, regeneration and damage.
 */
using UnityEngine;

[System.Serializable]
public class ThirdPersonController2 : MonoBehaviour
{
	public	string	wolf_Texture;								// wolf 질감

	public	float hp = 100.0f;
	public	float hpmax = 100.0f;
	public float eat;
	public	float eatmax = 100;
	private GUITexture life_bar;
	
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;

	public AnimationClip deathAnimation;

	public float walkMaxAnimationSpeed = 0.75f;
	public float runMaxAnimationSpeed = 1.0f;
	
	private Animation _animation;
	
	public	GameObject	ragdoll;
	public 	GameObject	BloodEffect;
	public 	GameObject	FloatingText;
	public	GameObject	HealEffect;
	
	
	/// <summary>
	/// Written by UpdateSmoothedMovementDirection and Update every frame; Attack stops Update from
	/// switching idle, walk and run clips, and Eating forces the target speed to zero.
	/// </summary>
	public CharacterState _characterState;

	public float walkSpeed = 2.0f;
	public float runSpeed = 6.0f;
	public float inAirControlAcceleration = 3.0f;

	public float gravity = 20.0f;

	public float speedSmoothing = 10.0f;
	public float rotateSpeed = 500.0f;

	private float jumpRepeatTime = 0.05f;
	private float jumpTimeout = 0.15f;
	private float groundedTimeout = 0.25f;
	
	private Vector3 moveDirection = Vector3.zero;
	private float verticalSpeed = 0.0f;
	private float moveSpeed = 0.0f;

	private CollisionFlags collisionFlags; 
	private bool jumping = false;
	private bool jumpingReachedApex = false;

	private Vector3 inAirVelocity = Vector3.zero;

	private float lastGroundedTime = 0.0f;

	public bool isControllable = true;

	private UIJoystick NGUI_Joystic;
	
	private bool eat_enable;
	private float v;
	private float h;
	private int animal;
	
	private int level_defence;
	private int level_move;
	
	private Transform cameraTransform;
	
	private bool run_walk_flag;
	
	private bool network_flag;
	
	private GameObject gameUI_button_attack;
	
	private int select_animal;
	
	/// <summary>
	/// Seconds gathered toward the next regeneration tick; Set_AutoHP resets it to zero each time
	/// autoHp_Time (10 s) is reached.
	/// </summary>
	private float autoHP_deltaTime;
	private float autoHp_Time = 10.0f;
	
	/// <summary>
	/// Overwritten by SetStatus with 3% of hpmax, so 3 hp per tick when hpmax is 100.
	/// </summary>
	private float autoHP = 3;
	
	private int mission;
	
	public virtual void Awake()
	{

			
		// In this scene only the component removes itself, so none of the setup below runs there.
		if(Application.loadedLevelName == "Life Of Black Tiger Scene Animals")
			Destroy(this);
		else
		{
			if(PlayerPrefs.GetInt("NETWORK")>0)
				network_flag = true;
			else
			{
				// Offline play has no use for the attack button, so it is removed from the UI.
				gameUI_button_attack = GameObject.Find("Button Attack");
				Debug.Log("gameUI_button_attack: " + gameUI_button_attack);
				
				if(gameUI_button_attack)
					Destroy(gameUI_button_attack);
			}
			
			mission = PlayerPrefs.GetInt("MISSION");
			
			// When GAME_TYPE is 1, OPEN_MISSION replaces MISSION, and that value also decides the
			// offline animal below.
			if(PlayerPrefs.GetInt("GAME_TYPE")==1)	// 사막 미션
				mission = PlayerPrefs.GetInt("OPEN_MISSION");
			
			// 동물 캐릭터 선택
			select_animal = PlayerPrefs.GetInt("SELECT_ANIMAL_CUR");
			
			// 단일 게임 캐릭터 설정
			if(!network_flag)
			{
				// Offline the stored selection is ignored: mission 24 gives 21, mission 33 or
				// above gives 8, and every other mission gives 18.
				select_animal = 18;	// 눈표범
				if(mission==24)
					select_animal = 21; // 회색곰 (사막)
				else if(mission>= 33) // 북극
					select_animal = 8; // 북극곰
			}

			// Players pass through each other and through bodies on the Ragdoll_No_Eat layer.
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Player"));
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Ragdoll_No_Eat"));

			moveDirection = transform.TransformDirection(Vector3.forward);
			
			_animation = GetComponent(typeof(Animation)) as Animation;
		
			if(Application.platform != RuntimePlatform.OSXEditor)
			{
				Debug.Log("ThirdPersonController2 ==============");
				// The joystick is looked up only off the OSX editor, and
				// UpdateSmoothedMovementDirection reads it under the same platform test, so the
				// two conditions must stay in step.
				NGUI_Joystic = GameObject.FindWithTag("NGUI_JOYSTICK").GetComponent("UIJoystick") as UIJoystick;
			}
			
			(GetComponent(typeof(CharacterController)) as CharacterController).detectCollisions = false;
			
			animal = PlayerPrefs.GetInt("PLAYER_ANIMAL");
			
			// Must come after select_animal is chosen, because SetStatus builds its PlayerPrefs
			// keys from it.
			SetStatus();
			
			cameraTransform = GameObject.Find("Camera").GetComponent(typeof(Transform)) as Transform;
			cameraTransform = Camera.main.transform;			
		}
	}
	
	public virtual void SetStatus()
	{
		if(!isControllable)
			return;

		// The key is the animal index followed by a stat digit, so animal 18 reads
		// "ANIMAL_STATUS_LEVEL 181" for defence and "...182" for movement.
		level_defence = PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL "+select_animal+"1");	// 방어력
		level_move = PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL "+select_animal+"2");		// 이동력
		
		// Adds to the current value, so every call stacks; level 5 turns the default 6.0 into 6.5.
		runSpeed += level_move*0.1f;
		autoHP = hpmax*0.03f;
	}
	
	/// <summary>
	/// Turns raw input into moveDirection and moveSpeed, which Update combines with verticalSpeed
	/// before moving the controller.
	/// </summary>
	public virtual void UpdateSmoothedMovementDirection ()
	{
		bool grounded = IsGrounded();
		
		Vector3 cameraForward = cameraTransform.TransformDirection(Vector3.forward);
		cameraForward.y = 0;
		cameraForward = cameraForward.normalized;
		
		// The camera forward rotated 90° about the vertical axis, giving camera right; a forward
		// of (0,0,1) yields (1,0,0).
		Vector3 rt = new Vector3(cameraForward.z, 0, -cameraForward.x);
		
		v = Input.GetAxisRaw("Vertical");
		h = Input.GetAxisRaw("Horizontal");
		
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			v = NGUI_Joystic.position.y;
			h = NGUI_Joystic.position.x;			
		}
		
		// Each axis falls back to the keyboard on its own whenever the joystick reads exactly zero
		// on it.
		if(v==0)			
			v = Input.GetAxisRaw("Vertical");
		
		if(h==0)
			h = Input.GetAxisRaw("Horizontal");
		
		Vector3 targetDirection = h * rt + v * cameraForward;
		
		if (grounded)
		{
			// 캐릭터 회전
			if (targetDirection != Vector3.zero) {
				// Turns at most rotateSpeed radians per second toward the input, so the body
				// swings round rather than snapping.
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Time.deltaTime, 0);
				moveDirection = moveDirection.normalized;
				
				_characterState = CharacterState.Idle;
			}

			float curSmooth = speedSmoothing * Time.deltaTime;
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);

			if(_characterState != CharacterState.Eating)
				_characterState = CharacterState.Idle;
	

			// Runs on Shift, on two or more touches, or when |v|+|h| exceeds 1; a diagonal of
			// v=0.8 and h=0.5 sums to 1.3 and runs.
			if ( Input.GetKey (KeyCode.LeftShift) || Input.GetKey (KeyCode.RightShift) || (Input.touchCount)>1 ||
			!(Mathf.Abs(v)+Mathf.Abs(h)<=1.0f) )
			{
				targetSpeed *= runSpeed;
				_characterState = CharacterState.Running;
			}
			else if(_characterState != CharacterState.Eating)
			{
				targetSpeed *= walkSpeed;
				_characterState = CharacterState.Walking;
			}
				
			// Eating keeps its state through the walk branch and stops all forward movement.
			if(_characterState == CharacterState.Eating)
				targetSpeed = 0;
			
			// Closes 10·deltaTime of the gap each frame, about a sixth of it at 60 fps.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
		}
	}
	
	public virtual void ApplyJumping () {
		return;
	}
	
	public virtual void ApplyGravity ()
	{
		if (isControllable)
		{
			if (jumping && !jumpingReachedApex && verticalSpeed <= 0.0f)
			{
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}

			// Grounded state comes from the previous frame's Move, so the fall speed is reset one
			// frame after landing.
			if (IsGrounded ())
				verticalSpeed = 0.0f;
			else
				verticalSpeed -= gravity * Time.deltaTime;
		}	
	}
	
	public virtual float CalculateJumpVerticalSpeed (float targetJumpHeight) {
		// From v² = 2gh: a height of 1 with gravity 20 gives √40 ≈ 6.32.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}

	public virtual void DidJump () {
		return;
	}
	
	
	public virtual void Update()
	{
		if (!isControllable)
			return;

		UpdateSmoothedMovementDirection();
		
		ApplyGravity ();
		
		ApplyJumping ();
		
		// Built in units per second and scaled by deltaTime, so movement does not depend on frame
		// rate; Move's collision flags feed IsGrounded on the next frame.
		Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
		movement *= Time.deltaTime;

		CharacterController controller = (GetComponent(typeof(CharacterController)) as CharacterController);
		
		collisionFlags = controller.Move(movement);
		
		if (_animation)
		{
			if(_characterState != CharacterState.Attack)
			{

				// A velocity below about 0.32 units per second counts as standing, which overrides
				// the Walking or Running state set earlier this frame.
				if (controller.velocity.sqrMagnitude < 0.1f)
				{
					_animation.CrossFade(idleAnimation.name);
					_characterState = CharacterState.Idle;
				}
				else
				{					
					if(eat_enable)
						eat = 0;
						
					if(_characterState == CharacterState.Running)
					{
						// Playback speed follows real ground speed, capped at
						// runMaxAnimationSpeed, so a speed of 4 plays the run clip at 1.0.
						_animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, runMaxAnimationSpeed);					
						_animation.CrossFade(runAnimation.name);	
						Camera.main.SendMessage("Enabled_Run", SendMessageOptions.DontRequireReceiver);
					}
					else if(_characterState == CharacterState.Walking)
					{
						_animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, walkMaxAnimationSpeed);
						_animation.CrossFade(walkAnimation.name);
					}
				}
			}
		}		

		if ( IsGrounded() ) 
			transform.rotation = Quaternion.LookRotation(moveDirection);
		
		
		Set_AutoHP();
	}
	
		
	public virtual void OnControllerColliderHit (ControllerColliderHit hit)
	{
		if (hit.moveDirection.y > 0.01f)
			return;
	}

	
	public virtual float GetSpeed ()
	{
		return moveSpeed;
	}
	
	public virtual bool IsGrounded ()
	{
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}

	public virtual Vector3 GetDirection ()
	{
		return moveDirection;
	}

	public virtual bool IsGroundedWithTimeout () {
		return lastGroundedTime + groundedTimeout > Time.time;
	}
	
	
	// 리셋
	public virtual void Reset () {
		gameObject.tag = "Player";
	}
	
	public virtual void Blood()
	{
		// Online every hit makes a new effect; offline a new one appears only while four or fewer
		// objects tagged Blood exist.
		if(network_flag)
			Instantiate(BloodEffect, this.transform.position, this.transform.rotation);
		else
		{
			GameObject[] blood_clone = GameObject.FindGameObjectsWithTag("Blood");
			
			if(blood_clone.Length<=4)
				Instantiate(BloodEffect, this.transform.position, this.transform.rotation);
		}
	}
	
	public virtual void Damage(float damage)
	{
		Debug.Log("Damage: " + damage);
		
		// Runs before the isControllable check, so a character that is not controllable still
		// shows blood but loses no hp.
		Blood();
		
		Debug.Log("isControllable: " + isControllable);		
		if(!isControllable)
			return;
		
		// Each defence level removes 1%: level 20 turns a 10-point hit into 8.
		damage -= damage * (level_defence) *0.01f;
		
		if(damage<=0)	damage *= 0.1f;;
			
		hp -= damage;
		
		if(hp<=0)
			hp = 0;

		if(hp<=0)
		{
			if(network_flag)
			{
				// Online the death is only counted and handed to Master_Join; control stays on
				// here.
				PlayerPrefs.SetInt("DEATH_COUNT", PlayerPrefs.GetInt("DEATH_COUNT")+1);
				
				GameObject master = GameObject.Find("Master_Join");
				PlayerPrefs.SetString("RAGDOLL_NAME", ragdoll.gameObject.name);
				
				if(master)
					master.SendMessage("Network_Create_Ragdoll", gameObject,	SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				isControllable = false;
				
				Camera.main.SendMessage("Set_GameOver", true, SendMessageOptions.DontRequireReceiver);
					
				if(ragdoll)
				{
					// The ragdoll copy takes the Player tag and the stored texture before this
					// object is destroyed.
					GameObject clone = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
					
					clone.tag = "Player";
					
					if(!string.IsNullOrEmpty(wolf_Texture))	 
						(clone.GetComponentInChildren(typeof(TextureSwapper)) as TextureSwapper).ChangeTexture(wolf_Texture);
					
					Destroy(this.gameObject);
				}
				else
					_animation.CrossFade(deathAnimation.name);
			}
		}
	}
	
	public virtual void OnApplicationPause (bool paused)
	{

	}
	
	public virtual void OnApplicationQuit()
	{
		EndTime();
	}
	
	public virtual void EndTime()
	{

	}
	
	public virtual void CheckTime()
	{


	
	}
	
	
	public virtual void Hunting(Collider other)
	{
		if(other.transform.root != transform && (other.tag == "Target" || other.tag == "AttackAnimal" || LayerMask.LayerToName(other.gameObject.layer) == "Animal"))
			other.SendMessage("Damage", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	
	public virtual void Init_Date()
	{
		PlayerPrefs.SetInt("DATETIME_HOUR", 0);
		PlayerPrefs.SetInt("DayOfYear", 0);
		
		PlayerPrefs.SetInt("WOLF_LIFE", 0);
		PlayerPrefs.SetInt("PLAYER_LIFE", 0);
		
		// 배고픔 초기화
		PlayerPrefs.SetInt("PLAYER_HUNGRY", 0);
	}

	// game UI 설정
	public virtual void Set_GameUI()
	{
	}
	
	public virtual void FixedUpdate()
	{
	}
		
	public virtual void OnTriggerEnter(Collider other)
	{		
		// A body the player stands on is eaten: it dissolves and heals the player.
		if(isControllable && LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll")
			other.transform.root.SendMessage("Start_Destroy", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
	}
	
	public virtual void AttackON()
	{
		if(!isControllable)
			return;
		
		Camera.main.SendMessage("Enabled_Attack", SendMessageOptions.DontRequireReceiver);
		foreach(Collider other in Physics.OverlapSphere(transform.position, 2.0f))
			Hunting(other);
	}
	
	public virtual void AttackOFF()
	{
	}
	
	
	public virtual void ShowPoint(int point)
	{
		
	}
	
	public virtual void AddFloatingText(Vector3 pos, string text, Color color)
	{
		if(FloatingText)
		{
		}
	}
	
	public virtual void AddFloatingText(Vector3 pos, string text)
	{
	}
	
	public virtual void Set_HP(float heal)
	{	
		// Capped at hpmax only; a negative heal lowers hp with no lower bound.
		hp += heal;
		if(hp>hpmax)	hp = hpmax;
		
		if(heal > 0) Camera.main.SendMessage("Enabled_Eat", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Set_AutoHP()
	{		
		if(!isControllable)
			return;
		
		if(_characterState == CharacterState.Death)
			return;
			
		if(hp < hpmax)
		{
			autoHP_deltaTime += Time.deltaTime;
			
			// With hp 95, hpmax 100 and autoHP 3, one tick gives 98 and the next is capped at 100.
			if(autoHP_deltaTime >= autoHp_Time)
			{
				autoHP_deltaTime = 0;
			
				hp += autoHP;
				if(hp>hpmax)	hp = hpmax;
			}
		}
	}
	
	public virtual void Set_StateIDLE()
	{
		_characterState = CharacterState.Idle;
		_animation.CrossFade(idleAnimation.name);
	}
	

	public virtual void Set_isControllable(bool flag)
	{
		isControllable = flag;
	}
	
	public virtual void PlayHowl()
	{
	}
	
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		// Compute relative point.
		Vector3 relative = transform.InverseTransformPoint(targetPos);

		// Work out the angle we need to rotate to face that relative position.
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
			
		return angle;
	}
	
	public virtual void SetRun_Walk()
	{
		if(run_walk_flag)
			run_walk_flag = false;
		else
			run_walk_flag = true;
	}
}
