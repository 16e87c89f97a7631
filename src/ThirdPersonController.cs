/*
 * Drives a third-person animal character. Each Update reads keyboard or on-screen joystick input
 * relative to the camera, smooths speed and facing, applies gravity and buffered jumps, moves the
 * CharacterController, and chooses an animation for the resulting state. SetStatus derives damage,
 * run speed, max health and defence from saved levels and boss-clear counts, starting from base
 * values captured in Awake. Trigger callbacks track one current target collider plus a set of
 * nearby target roots, and the attack clip sends a damage message partway through. Incoming damage
 * is reduced by defence and clamped; on death it is handed off to a ragdoll via messages, while
 * health regenerates slowly over time.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ThirdPersonController : MonoBehaviour {
	public float damage = 3;
	/// <summary>
	/// Unmodified inspector damage, captured in Awake so SetStatus always rebuilds damage from this
	/// base instead of compounding on earlier results.
	/// </summary>
	private float damage_temp;
	public float hp = 100;
	public float hpmax = 100;
	/// <summary>
	/// Unmodified inspector max health, the base SetStatus scales from.
	/// </summary>
	private float hpmax_temp;
	
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip jumpPoseAnimation;
	public AnimationClip howlAnimation;
	
	public AnimationClip[] _attackAnimation;
	public float[] _attackAnimationSpeed;
	public AnimationClip hitAnimation;
	
	public float walkMaxAnimationSpeed = 0.75f;
	public float runMaxAnimationSpeed = 1.0f;
	public float attackAnimationSpeed = 1f;
	public float howlAnimationSpeed = 1f;
	private Animation _animation;
	
	public GameObject ragdoll;
	
	public GameObject attackEffect, attackEffect2;
	/// <summary>
	/// Divisor on the attack clip length that sets when the hit lands: with 2 the damage message
	/// goes out at half the clip.
	/// </summary>
	public float attack_time = 2;
	public Transform attack_position;
	/// <summary>
	/// Set when an attack swing starts and cleared once its damage point has passed, so each swing
	/// sends damage at most once.
	/// </summary>
	private bool attackEffect_flag;
	/// <summary>
	/// The single collider currently locked on as the attack target; the first qualifying trigger
	/// wins and keeps it until it exits or is destroyed.
	/// </summary>
	public Collider attackAnimal;
	private bool attackAnimal_flag;
	
	/// <summary>
	/// Root GameObjects of every qualifying collider now inside the trigger, without duplicates;
	/// Send_Attack_AttackAnimals drains it.
	/// </summary>
	private ArrayList attackAnimals = new ArrayList();
	private bool attack_flag;
	
	public GameObject BloodEffect, HealEffect;
	
	public CharacterState _characterState;
	
	public float walkSpeed = 2.0f;
	
	public float runSpeed = 6.0f;
	/// <summary>
	/// Unmodified run speed, the base SetStatus adds the move level to.
	/// </summary>
	private float runSpeed_temp = 6.0f;

	private int jumpHeight = 13;
	private float gravity = 20.0f;
	private float speedSmoothing = 10.0f;
	private float rotateSpeed = 500.0f;
	private float trotAfterSeconds = 3.0f;
	public bool canJump = true;
	/// <summary>
	/// Minimum seconds between two jumps, checked against lastJumpTime.
	/// </summary>
	private float jumpRepeatTime = 0.05f;
	/// <summary>
	/// Seconds a jump press stays buffered, so pressing slightly before landing still jumps.
	/// </summary>
	private int jumpTimeout = 1;
	
	private Vector3 moveDirection = Vector3.zero;
	private float verticalSpeed = 0.0f;
	private float moveSpeed = 0.0f;
	private CollisionFlags collisionFlags;
	private bool jumping = false;
	private bool jumpingReachedApex = false;
	private float walkTimeStart = 0.0f;
	/// <summary>
	/// A value far in the past means no jump press is pending.
	/// </summary>
	private float lastJumpButtonTime = -10.0f;
	private float lastJumpTime = -1.0f;
	private float lastJumpStartHeight = 0.0f;
	private Vector3 inAirVelocity = Vector3.zero;
	private float lastGroundedTime = 0.0f;
	
	public bool isControllable = true;
	
	public UIJoystick NGUI_Joystic;
	
	private bool eat_enable;
	
	private float v, h;
	
	private int level_attack, level_defence, level_move, level_strength;
	
	private Transform cameraTransform;
	
	public virtual void Awake (){
		PhotonView photonView = GetComponent(typeof(PhotonView)) as PhotonView;
		Physics.IgnoreLayerCollision(
			LayerMask.NameToLayer("Animal"), 
			LayerMask.NameToLayer("Ragdoll"), 
			true
		);
		Physics.IgnoreLayerCollision(
			LayerMask.NameToLayer("Animal"), 
			LayerMask.NameToLayer("Ragdoll_No_Eat"), 
			true
		);
		
		// ClampForever keeps the hit clip from looping back to zero, so Update can detect that
		// time has reached its length and clear hit_flag.
		animation[hitAnimation.name].wrapMode = WrapMode.ClampForever;
		
		// Only the locally owned instance continues; other instances keep just the layer and
		// animation settings above.
		if(!photonView.isMine) return;
		
		EncryptedPlayerPrefs.keys = new string[] {"KEY_PLACEHOLDER_01","KEY_PLACEHOLDER_02","KEY_PLACEHOLDER_03","KEY_PLACEHOLDER_04","KEY_PLACEHOLDER_05","KEY_PLACEHOLDER_06","KEY_PLACEHOLDER_07","KEY_PLACEHOLDER_08","KEY_PLACEHOLDER_09","KEY_PLACEHOLDER_10","KEY_PLACEHOLDER_11","KEY_PLACEHOLDER_12","KEY_PLACEHOLDER_13","KEY_PLACEHOLDER_14","KEY_PLACEHOLDER_15","KEY_PLACEHOLDER_16","KEY_PLACEHOLDER_17","KEY_PLACEHOLDER_18","KEY_PLACEHOLDER_19","KEY_PLACEHOLDER_20","KEY_PLACEHOLDER_21"};
		
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		if(Application.loadedLevelName == "4Force Online Map Water") water_splash_flag = true;
		
		// Base values must be captured before SetStatus, which reads them.
		damage_temp = damage;
		runSpeed_temp = runSpeed;
		
		Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Ragdoll_No_Eat"));
		
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Fish"));
		
		sound = GetComponent(typeof(PlayerSound)) as PlayerSound;
		
		moveDirection = transform.TransformDirection(Vector3.forward);
		
		_animation = GetComponent(typeof(Animation)) as Animation;
		
		Debug.Log("ThirdPersonController ==============");
		Set_NGUI_Joystic();
		
		hpmax_temp = hpmax;
		SetStatus();
		// Set after SetStatus so the character starts at the boosted maximum.
		hp = hpmax;
		
		cameraTransform = GameObject.Find("Camera").GetComponent(typeof(Transform)) as Transform;
		cameraTransform = Camera.main.transform;
		Camera.mainCamera.SendMessage("Set_Button_Howl", true, SendMessageOptions.DontRequireReceiver);
		
		// Starts the three-second window in which Damage ignores hits.
		respawn_time = 0;
		
		if(camera_target != null) 
			Camera.mainCamera.SendMessage("Set_Camera_Target", camera_target, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Set_NGUI_Joystic(){
		GameObject joystick = GameObject.FindWithTag("NGUI_JOYSTICK");
		if(joystick) NGUI_Joystic = joystick.GetComponent("UIJoystick") as UIJoystick;
	}
	
	/// <summary>
	/// Returns early for non-controllable or hellrot characters, leaving the inspector stats in
	/// place.
	/// </summary>
	public virtual void SetStatus(){
		if(!isControllable) return;
		if(hellrot_flag) return;
		
		// The saved character number is 1-based; the status keys use a 0-based index.
		int char_num = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		
		level_attack = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_0_"+char_num); 
		level_defence = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_1_"+char_num);
		level_move = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_2_"+char_num);
		level_strength = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_3_"+char_num);
		
		int assist = EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_"+char_num);
		
		// Example: base 3, attack level 2, assist 100 gives 3 + (3 * 0.2 + 0.3) = 3.9.
		damage = damage_temp + (damage_temp*( level_attack * 0.1f) + assist * 0.003f);
		gameObject.SendMessage("Set_Damage", damage, SendMessageOptions.DontRequireReceiver);
		
		runSpeed = runSpeed_temp + level_move * 0.03f;
		// Each strength level adds a quarter of the base, so base 100 at level 2 gives 150.
		hpmax = hpmax_temp + hpmax_temp * level_strength * 0.25f;
		
		float heell_bonus = 0.0f;
		float defence_bonus = 0.0f;
		float strength_bonus = 0.0f;
		int i = 0;
		int result = 0;
		// Each cleared boss adds one percent to a bonus; for example, all 12 here plus all 3 in
		// the third group raise max health by 15 percent below.
		for(i=0;i<12;i++){
			result = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_0_"+i);
			if(result > 0) heell_bonus += 1.0f;
		}
		
		for(i=0;i<7;i++){
			result = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_1_"+i);
			if(result > 0) defence_bonus += 1.0f;
		}
		
		for(i=0;i<3;i++){
			result = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_2_"+i);
			if(result > 0){
				defence_bonus += 1.0f;
				heell_bonus += 1.0f;
			}
		}
		
		for(i=0;i<1;i++){
			result = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_3_"+i);
			if(result > 0){
				strength_bonus += 1.0f;
				defence_bonus += 1.0f;
			}
		}
		
		Debug.Log("health_bonus_count: "+heell_bonus);
		Debug.Log("defence_bonus_count: "+defence_bonus);
		Debug.Log("strength_bonus_count: "+strength_bonus);
		
		hpmax += hpmax * (heell_bonus / 100.0f);
		// The percentage bonus is truncated to an int, so small defence levels often gain nothing:
		// level 10 with 5 percent gives 10.5, stored as 10.
		level_defence = (int)(level_defence + level_defence * (defence_bonus / 100.0f));
		damage += damage * (strength_bonus / 100.0f);
	}
	
	/// <summary>
	/// Sets moveDirection, moveSpeed and _characterState, which Update then uses to move and
	/// animate. Both return paths give false.
	/// </summary>
	public virtual bool UpdateSmoothedMovementDirection (){
		bool grounded = IsGrounded();
		
		// Forward vector relative to the camera along the x-z plane	
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		
		// Right vector relative to the camera
		// Always orthogonal to the forward vector
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		
		// In the editor the keyboard axes are read first; a joystick reading overrides them.
		if(Application.platform == RuntimePlatform.WindowsEditor){
			v = Input.GetAxisRaw("Vertical");
			h = Input.GetAxisRaw("Horizontal");
		}
		
		// When no joystick was found yet, the search is retried each frame.
		if(NGUI_Joystic != null){
			v = NGUI_Joystic.position.y;
			h = NGUI_Joystic.position.x;
		}else Set_NGUI_Joystic();
		
		// A zero joystick axis falls back to the keyboard axis, so either input works.
		if(v == 0) v = Input.GetAxisRaw("Vertical");
		if(h == 0) h = Input.GetAxisRaw("Horizontal");
		
		Vector3 targetDirection = h * right + v * forward;
		
		// Speed and facing change only on the ground or during a trampoline jump; in the air the
		// previous values carry on.
		if(grounded || trampoline_flag){			
			// Smooth the speed based on the current target direction
			float curSmooth = speedSmoothing * Time.deltaTime;
			
			// Choose target speed
			//* We want to support analog input but make sure you cant walk faster diagonally than just forward or sideways
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
			
			if(targetDirection != Vector3.zero){
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Time.deltaTime, 0);
				moveDirection = moveDirection.normalized;
				
				_characterState = CharacterState.Idle;
			}
			
			// Splash speed follows input strength only while the character is at or below height
			// 0.8 on a water map; otherwise it is zero.
			if(water_splash_flag){
				water_splash_speed = targetSpeed;
				if(transform.position.y <= 0.8f) water_splash_speed = targetSpeed;
				else water_splash_speed = 0;
			}else{
				water_splash_speed = 0;
			}
			
			if(_characterState != CharacterState.Eating){
				_characterState = CharacterState.Idle;
			}
			
			// In the editor, Fire3 while carrying an animal drops it and skips this frame's speed
			// update.
			if(Application.platform == RuntimePlatform.WindowsEditor && Input.GetButtonDown("Fire3") && catch_animal_flag){
				Release_Animal();
				return false;	
			}
			
			// Pick speed modifier
			if(attack_flag){
				targetSpeed = 0;
				_characterState = CharacterState.Attack;
			}else if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || 
			         Input.touchCount > 1 || 
			         !((Mathf.Abs(v) + Mathf.Abs(h)) <= 1)){
				targetSpeed *= runSpeed;
				_characterState = CharacterState.Running;
			}else if(_characterState != CharacterState.Eating){
				targetSpeed *= walkSpeed;
               	_characterState = CharacterState.Walking;
			}
			
			// Eating holds the character in place whatever the input.
			if(_characterState == CharacterState.Eating) targetSpeed = 0;
			
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
			
		}
		return false;
	}
	
	public virtual void ApplyJumping (){
		// Prevent jumping too fast after each other
		if (lastJumpTime + jumpRepeatTime > Time.time)
			return;
		
		if (IsGrounded()) {
			// Jump
			// - Only when pressing the button down
			// - With a timeout so you can press the button slightly before landing		
			if(Time.time < lastJumpButtonTime + jumpTimeout) {
				// Larger characters jump higher: with a scale of 2 the height grows by 1.
				verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight+(transform.localScale.x-1));
				DidJump();
			}
		}
	}
	
	public virtual void ApplyGravity (){
		// When grounded, vertical speed resets each frame; ApplyJumping runs afterwards in Update,
		// so a jump's speed is not cancelled the same frame.
		if(isControllable){
			if (IsGrounded())
               verticalSpeed = 0.0f;
			else
               verticalSpeed -= gravity * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Launch speed from v = sqrt(2gh), also scaled by size: height 13, gravity 20 and scale 1 give
	/// sqrt(520), about 22.8. A pending trampoline multiplies the height once and is then consumed.
	/// </summary>
	public virtual float CalculateJumpVerticalSpeed (float targetJumpHeight){
		
		if(trampoline_flag){
			targetJumpHeight *= trampoline_force;
			trampoline_flag = false;
		}
		
		return Mathf.Sqrt(2 * targetJumpHeight * gravity * transform.localScale.x);
	}
	
	public virtual void DidJump (){
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		// Clears the buffered press so a single press gives a single jump.
		lastJumpButtonTime = -10;
	}
	
	/// <summary>
	/// On true, buffers a jump and switches to low gravity with a fivefold height, so the next
	/// grounded ApplyJumping launches with sqrt(2 * 65 * 1), about 11.4, and falls slowly. False
	/// restores normal gravity and clears the buffer.
	/// </summary>
	public virtual void Jump_Weightless(bool flag){
		
		if(flag){
			lastJumpButtonTime = Time.time;
			trampoline_flag = true;
			gravity = 1.0f;
			trampoline_force = 5;
			
		}else{
			lastJumpButtonTime = -10;
			trampoline_flag = false;
			gravity = 20.0f;
			trampoline_force = 0;
		}
		
	}
	
	public virtual void Update() {
		if(!isControllable){
			return;
		}
		
		// Counts time alive toward the grace period checked in Damage.
		respawn_time += Time.deltaTime;
		
		if(Input.GetButtonDown ("Jump")) lastJumpButtonTime = Time.time;
		if(Input.GetButtonDown("Fire3")) AttackON();
		
		// Order matters: direction and state first, then gravity, then jumping, then the move,
		// whose collision flags the grounded checks below read.
		UpdateSmoothedMovementDirection();
		
		ApplyGravity();
		ApplyJumping();
		
		// Combines horizontal movement, vertical speed and carried air velocity, then scales by
		// frame time, since Move takes a displacement.
		Vector3 velocity = moveDirection * moveSpeed + new Vector3(0, verticalSpeed, 0) + inAirVelocity;
		velocity *= Time.deltaTime;
		
		// Moving
		collisionFlags = controller.Move(velocity);
		
		if(_animation){
			if(_characterState == CharacterState.Jumping){
				Set_Animation(runAnimation, runMaxAnimationSpeed);
			}else if(_characterState == CharacterState.Attack){
				
				_animation[_attackAnimation[attack_animation_cur].name].speed = _attackAnimationSpeed[attack_animation_cur];
				_animation[_attackAnimation[attack_animation_cur].name].wrapMode = WrapMode.ClampForever;
				
				// A swing begins when the current clip is at time zero: play a random sound, pick
				// a random attack clip and start it.
				if(attackEffect_flag == false 
				   && _animation[_attackAnimation[attack_animation_cur].name].time == 0)
				{
					if(sound) sound.SetAudioPlay(UnityEngine.Random.Range(0, sound.audio_clip.Length), false);
					attackEffect_flag = true;
					attack_animation_cur = UnityEngine.Random.RandomRange(0, _attackAnimation.Length);
					Set_Animation(_attackAnimation[attack_animation_cur], _attackAnimationSpeed[attack_animation_cur]);
					TriggerExit();
				}
				
				// Once the clip passes length / attack_time, face the target and send one damage
				// message if a target is locked.
				if(attackEffect_flag == true && 
				   _animation[_attackAnimation[attack_animation_cur].name].time >= _animation[_attackAnimation[attack_animation_cur].name].length/attack_time)
				{
					if(attackAnimal){
						moveDirection = (attackAnimal.transform.position - transform.position);
						moveDirection.y = 0;
					}
					
					attackEffect_flag = false;
					if(attackAnimal_flag && attackAnimal) gameObject.SendMessage("Send_Damage", attackAnimal.gameObject);
				}
				
				// The swing ends when the clip reaches its full length.
				if(_animation[_attackAnimation[attack_animation_cur].name].time >= 
				   _animation[_attackAnimation[attack_animation_cur].name].length) AttackOFF();
			}
			else if(controller.velocity.sqrMagnitude < 0.01f){
				
				// A finished howl returns to Idle once the character is still.
				if(_characterState == CharacterState.howl){
					_characterState = CharacterState.Idle;
				}else{
					// The hit clip plays until it reaches its length, and idle takes over
					// afterwards.
					if(hit_flag == true){
						if(hitAnimation != null){
							Set_Animation(hitAnimation, 1);
							
							if(_animation[hitAnimation.name].time >= _animation[hitAnimation.name].length) 
								hit_flag = false;
						}else{
							hit_flag = false;
						}
					}
					if(hit_flag == false)	Set_Animation(idleAnimation, 1);
					_characterState = CharacterState.Idle;
				}
			}
			else{
				if(_characterState == CharacterState.Running){
					// The clip speed follows actual movement speed, capped at the state's maximum.
					_animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, runMaxAnimationSpeed);
					Set_Animation(runAnimation, _animation[runAnimation.name].speed);
				}
				else if(_characterState == CharacterState.Walking){
					_animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, walkMaxAnimationSpeed);
					Set_Animation(walkAnimation, _animation[walkAnimation.name].speed);
				}
				hit_flag = false;
			}
			
		}
		
		if(IsGrounded ()){
			// LookRotation needs a non-zero vector, so a zero direction is replaced with +x.
			if(moveDirection == Vector3.zero){
				Debug.Log("+++++++++++++++++++++++++===============moveDirection "+moveDirection);
				moveDirection = new Vector3(1,0,0);
			}
			transform.rotation = Quaternion.LookRotation(moveDirection);
		}else{
			// In the air the character faces its horizontal travel, only when that is large enough
			// to give a stable direction.
			Vector3 xzMove = velocity;
			xzMove.y = 0;
			if (xzMove.sqrMagnitude > 0.001f)
            	transform.rotation = Quaternion.LookRotation(xzMove);
		}
		
		// We are in jump mode but just became grounded
		if(IsGrounded()){
			lastGroundedTime = Time.time;
			inAirVelocity = Vector3.zero;
			// The first grounded frame after a jump tells other components on this object that it
			// landed.
			if (jumping){
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		Set_AutoHP();
	}
	
	/// <summary>
	/// Spawns the effect for attack type 0 or 1 at the attack point; other values spawn nothing.
	/// </summary>
	public virtual void Attack_Effect(int attack){
		if(attack == 0)
			Instantiate(attackEffect, attack_position.position, transform.rotation);
		else if(attack == 1){
			
			Instantiate(attackEffect2, attack_position.position, transform.rotation);
		}
	}
	
	public virtual void OnControllerColliderHit (ControllerColliderHit  hit ){
		if (hit.moveDirection.y > 0.01f) 
			return;
	}
	
	public virtual float GetSpeed (){
		return moveSpeed;
	}
	
	/// <summary>
	/// Reflects the collision flags of the most recent Move.
	/// </summary>
	public virtual bool IsGrounded (){
		return (collisionFlags  & CollisionFlags.CollidedBelow ) != 0;
	}
	
	public virtual Vector3 GetDirection (){
		return moveDirection;
	}
	
	public virtual void Reset (){
		gameObject.tag = "Player";
	}
	
	public virtual void Blood (){
		Instantiate(BloodEffect, transform.position, transform.rotation);
	}
	/// <summary>
	/// Ignores hits during the first three seconds after setup and once health is zero. Defence
	/// subtracts 0.3 per level: 10 damage at defence 10 becomes 7. The result is at least 1 and at
	/// most hpmax - 1, so a single hit at full health never kills.
	/// </summary>
	public virtual void Damage (float damage){
		
		if(respawn_time <= 3.0f) return;
		
		if(hp <= 0) return;
		Debug.Log("Damage: "+damage);
		Blood();
		damage -= level_defence * 0.3f;
		if(damage <= 0) damage = 1;
		if(damage >= hpmax) damage = hpmax - 1;
		
		hp -= damage;
		if(hp <= 0) hp = 0;
		
		// Death hides the HUD, notifies this object, increments the saved death count, stores the
		// ragdoll name and asks the Master_Join object to create the ragdoll.
		if(hp <= 0){
			Camera.main.SendMessage("CharacterHUD_SetOnOff", false, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("Last_Damage", SendMessageOptions.DontRequireReceiver);
			EncryptedPlayerPrefs.SetInt("PLAYER_DEATH", EncryptedPlayerPrefs.GetInt("PLAYER_DEATH") + 1);
			
			GameObject Master = GameObject.Find("Master_Join");
			EncryptedPlayerPrefs.SetString("RAGDOLL_NAME", "Players/"+ragdoll.gameObject.name);
			
			if(Master) Master.SendMessage("Network_Create_Ragdoll", gameObject, SendMessageOptions.DontRequireReceiver);
		}
		hit_flag = true;
	}
	
	public virtual void FixedUpdate(){
	}
	
	public virtual void OnTriggerEnter(Collider other){
		
		// Colliders on this character or on an allied root are ignored.
		if(other.gameObject.transform.root.tag == "OurWolf") return;
		if(other.gameObject.transform.root.gameObject == this.gameObject) return;
		
		if(LayerMask.LayerToName(other.gameObject.layer) == "Animal" || 
		   other.tag == "Target" || 
		   other.tag == "EnemyWolf" || 
		   other.tag == "Fantasy_AttackAnimal"){
			// Locks onto the first qualifying collider only when nothing is locked yet.
			if(attackAnimal_flag == false && attackAnimal == null){
				attackAnimal_flag = true;
				attackAnimal = other;
			}
			
			
		}else if(LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll" || 
		         LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll_No_Eat"){
			if(attackAnimal == other) attackAnimal = null;
		}
	}
	
	public virtual void OnTriggerStay(Collider other){
		
		if(other.gameObject.transform.root.tag == "OurWolf") return;
		if(other.gameObject.transform.root.gameObject == this.gameObject) return;
		
		if(LayerMask.LayerToName(other.gameObject.layer) == "Animal" || 
		   other.tag == "Target" || 
		   other.tag == "EnemyWolf" || 
		   other.tag == "Fantasy_AttackAnimal"
		   ){
			
			// Every qualifying root staying in the trigger is recorded for area attacks.
			Add_AttackAnimals(other.transform.root.gameObject);
			
			if(attackAnimal_flag == false && attackAnimal == null){
				attackAnimal_flag = true;
				attackAnimal = other;
			}else{
				
				if(attackAnimal_flag && eat_enable) TriggerExit();
				// A set flag with a null target means the target was cleared or destroyed;
				// resetting both lets the next stay event lock a new one.
				if(attackAnimal_flag && attackAnimal == null) _TriggerExit();
			}
			
		}else if(LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll" || 
		         LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll_No_Eat"){
			if(attackAnimal == other) attackAnimal = null;
		}
	}
	
	public virtual void Remove_AttackAnimals(GameObject obj){
		if(attackAnimals.Contains(obj)) attackAnimals.Remove(obj);
	}
	
	public virtual void Add_AttackAnimals(GameObject obj){
		if(attackAnimals.Contains(obj)) return;
		attackAnimals.Add(obj);
	}
	
	/// <summary>
	/// Sends damage to each recorded root that still exists, then empties the set; later stay
	/// events refill it.
	/// </summary>
	public virtual void Send_Attack_AttackAnimals(){
		GameObject animal = null;
		for(int i=0; i<attackAnimals.Count; i++){
			animal = (GameObject) attackAnimals[i];
			if(animal) gameObject.SendMessage("Send_Damage", animal.gameObject);
		}
		attackAnimals.Clear();
	}
	
	public virtual void OnTriggerExit(Collider other){
		
		if(other.gameObject.transform.root.gameObject == this.gameObject) return;
		if(LayerMask.LayerToName(other.gameObject.layer) == "Animal" || 
		   other.tag == "Target" || 
		   other.tag == "EnemyWolf" || 
		   other.tag == "Fantasy_AttackAnimal" 
		   ){
			// Leaving removes the root from the area set, and unlocks the target if it was this
			// collider.
			Remove_AttackAnimals(other.transform.root.gameObject);
			if(attackAnimal == other){
				attackAnimal_flag = false;
				attackAnimal = null;
			}
		}else if(LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll" || 
		         LayerMask.LayerToName(other.gameObject.layer) == "Ragdoll_No_Eat"){
			if(attackAnimal == other) attackAnimal = null;
		}
		
	}
	
	/// <summary>
	/// Stops the sound and leaves the Eating state, only when eating is enabled.
	/// </summary>
	public virtual void TriggerExit(){
		if(eat_enable){
			if(sound) sound.AudioStop();
			if(_characterState == CharacterState.Eating) _characterState = CharacterState.Idle;
		}
	}
	
	public virtual void _TriggerExit(){
		attackAnimal_flag = false;
		attackAnimal = null;
	}
	
	public AudioClip audio_attack;
	public int attack_animation_cur;
	private bool catch_animal_flag;
	public GameObject catch_animal;
	public float water_splash_speed;
	private bool water_splash_flag;
	private int mission;
	
	private float autoHP_deltaTime;
	private float autoHp_Time = 10;
	private float autoHP = 3;
	private int game_type;
	
	private PlayerSound sound;
	
	/// <summary>
	/// Health regenerated per tick and seconds between ticks sit in autoHP and autoHp_Time above.
	/// </summary>
	private int eat_value = 30;
	private CharacterController controller;
	private float respawn_time;
	
	public Transform camera_target;
	
	/// <summary>
	/// Finds the hinge joint in the children; if it holds a body, that body's root is told to
	/// schedule destruction and reset its hunter, and all its rigidbodies move to the Ragdoll
	/// layer, which Awake set to ignore the Animal layer. The joint is then disconnected.
	/// </summary>
	public virtual void Release_Animal(){
		catch_animal_flag = false;
		HingeJoint joint = GetComponentInChildren(typeof(HingeJoint)) as HingeJoint;
		Debug.Log("============================joint : "+  joint);
		
		if(joint != null && joint.connectedBody){
			Debug.Log("============================joint.connectedBody : "+  joint.connectedBody);
			GameObject animal = joint.connectedBody.transform.root.gameObject;
			
			animal.transform.root.gameObject.SendMessage("Set_Time_Destroy", SendMessageOptions.DontRequireReceiver);
			animal.transform.root.gameObject.SendMessage("Reset_Hunter", SendMessageOptions.DontRequireReceiver);
			Component[] rigidbodys = animal.transform.root.gameObject.GetComponentsInChildren(typeof(Rigidbody)); 
				foreach(Rigidbody rigidbody in rigidbodys){
					if(rigidbody != null) rigidbody.gameObject.layer = LayerMask.NameToLayer("Ragdoll");
				}
		}
		
		if(joint != null) joint.connectedBody = null;
		catch_animal = null;
		Debug.Log("Release_Animal==================================");
	}
	
	/// <summary>
	/// Ignored while already attacking. Sets the request that UpdateSmoothedMovementDirection turns
	/// into the Attack state on its next grounded frame.
	/// </summary>
	public virtual void AttackON(){
		if(_characterState == CharacterState.Attack) return;
		attack_flag = true;
		attackEffect_flag = false;
		hit_flag = false;
	}
	public virtual void AttackOFF(){
		_characterState = CharacterState.Idle;
		attack_flag = false;
	}
	
	/// <summary>
	/// A positive value restores full health and notifies the camera; a negative one goes through
	/// Damage, so grace time and defence apply; zero does nothing.
	/// </summary>
	public virtual void Set_HP(float heal){
		if(heal > 0)hp = hpmax;
		else if(heal < 0) Damage(-heal);
		
		if(heal > 0) Camera.mainCamera.SendMessage("Enabled_Eat" , SendMessageOptions.DontRequireReceiver);
	}
	public virtual void Set_HP_Full(){
		hp = hpmax;
		if(HealEffect) Instantiate(HealEffect, transform.position + Vector3.up, transform.rotation);
	}
	
	/// <summary>
	/// The timer advances only while below maximum and keeps its count while full. Each 10 seconds
	/// adds 3 health, clamped: 98 of 100 becomes 100, not 101.
	/// </summary>
	public virtual void Set_AutoHP(){
		if(!isControllable) return;
		
		if(_characterState == CharacterState.Death) return;
		if(hp >= hpmax) return;
		autoHP_deltaTime += Time.deltaTime;
		if(autoHP_deltaTime >= autoHp_Time){
			autoHP_deltaTime = 0;
			hp += autoHP;
			if(hp > hpmax) hp = hpmax;
		}
	}
	
	/// <summary>
	/// Turning control off makes Update return early for the howl's length, pausing movement,
	/// regeneration and the respawn timer. The Howl state set here is switched to Idle by Update
	/// once the character is still.
	/// </summary>
	public virtual IEnumerator PlayHowl(){
		Debug.Log("===============PlayHowl");
		isControllable = false;
		if(attackAnimal){
			moveDirection = (attackAnimal.transform.position - transform.position);
			moveDirection.y = 0;
			transform.rotation = Quaternion.LookRotation(moveDirection);
		}
		
		_characterState = CharacterState.howl;
		if(howlAnimation){
			_animation[howlAnimation.name].speed = howlAnimationSpeed;
			_animation.CrossFade(howlAnimation.name);
			yield return new WaitForSeconds(howlAnimation.length);
		}
		
		isControllable = true;
		_animation.Blend(idleAnimation.name);
		
	}
	
	/// <summary>
	/// Returns the signed angle in degrees from forward to the target in local space: a target
	/// directly to the right gives atan2(1, 0), 90.
	/// </summary>
	public virtual float RotateTowardsPosition (Vector3 targetPos, float rotateSpeed){
		Vector3 localTarget = transform.InverseTransformPoint(targetPos);
		return Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
	}
	
	public virtual void SetRun_Walk(){
		if(run_walk_flag) run_walk_flag = false;
		else run_walk_flag = true;
	}
	
	public virtual void Set_isControllable(bool flag){
		isControllable = flag;
	}
	
	public virtual void Set_Texture(string name){}
	
	public virtual void Set_Body_Size(){}
	
	public virtual void Set_Scale(float size){
	}
	
	/// <summary>
	/// Buffers a jump unless attacking; ApplyJumping consumes it within jumpTimeout.
	/// </summary>
	public virtual void JumpOn(){
		if(_characterState == CharacterState.Attack) return;
		lastJumpButtonTime = Time.time;
	}
	
	/// <summary>
	/// A speed of zero or less keeps the clip's current speed. The clip also becomes the default
	/// before the crossfade.
	/// </summary>
	public virtual void Set_Animation(AnimationClip animation_clip, float animation_speed){
		if(animation_speed > 0) _animation[animation_clip.name].speed = animation_speed;
		_animation.clip = animation_clip;
		_animation.CrossFade(animation_clip.name);
		
	}
	
	bool run_walk_flag;
	private bool hit_flag;
	/// <summary>
	/// When set, SetStatus leaves stats at their inspector values.
	/// </summary>
	public bool hellrot_flag;
	private bool trampoline_flag;
	/// <summary>
	/// Jump height multiplier used once by CalculateJumpVerticalSpeed while trampoline_flag is set.
	/// </summary>
	private int trampoline_force;
	
	public virtual void Main(){}
}
