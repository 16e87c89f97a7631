/*
 * Keeps one networked player in step across Photon clients. Awake sets up the owned instance: it
 * enables its controller, HUD, camera distance by team layer and pet button, and saves its layer
 * name. Remote copies lose their CharacterController and are tagged as ally or enemy against that
 * saved name. OnPhotonSerializeView writes state, hp, pose, effect flag and the current clip from
 * the owner, and reads them in the same order on remote copies. Those copies replay the clip, play
 * blood and attack sounds on changes, and Update glides them toward the received pose.
 */
using UnityEngine;

[System.Serializable]
public class ThirdPersonNetwork : Photon.MonoBehaviour
{
	
	public ThirdPersonController	controllerScript;	

	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	
	private	int attack_animation_cur;
	private	float temp_hp;
	private	bool attackEffect_flag;
	
	private PlayerSound playerSound;
	
	private bool first_flag;
	
	private bool position_Reset;
	
	private bool howl_flag;
	
	private bool eat_flag;
	
	private int effect_wolf_fire_flag;
	
	private string animation_temp;	
	
	public virtual void Awake()
	{
		// Set first, because every EncryptedPlayerPrefs read and write below uses this key table.
		EncryptedPlayerPrefs.keys = new string[] { "KEY_PLACEHOLDER_01", "KEY_PLACEHOLDER_02", "KEY_PLACEHOLDER_03", "KEY_PLACEHOLDER_04", "KEY_PLACEHOLDER_05",
		"KEY_PLACEHOLDER_06", "KEY_PLACEHOLDER_07", "KEY_PLACEHOLDER_08", "KEY_PLACEHOLDER_09", "KEY_PLACEHOLDER_10",
		"KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15",
		"KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20",
		"KEY_PLACEHOLDER_21" };
	
		controllerScript = GetComponent(typeof(ThirdPersonController)) as ThirdPersonController;
		playerSound = GetComponent(typeof(PlayerSound)) as PlayerSound;
		
		// Baseline for hit detection on remote copies, so a later lower hp counts as a hit.
		temp_hp = controllerScript.hpmax;
		
		// Control starts off for every copy; only the owner gets it back, through CheckTerrain.
		controllerScript.isControllable = false;
		
		if(photonView.isMine)
		{
			controllerScript.enabled = true;
			
			CheckTerrain();
			
			if(!Check_Popup())
				Camera.main.SendMessage("CharacterHUD_SetOnOff", true,	SendMessageOptions.DontRequireReceiver);
			
			GameObject gameUI_button_attack = GameObject.Find("Button Attack");
			
			if(gameUI_button_attack)
				gameUI_button_attack.SendMessage("SetTarget", gameObject, SendMessageOptions.DontRequireReceiver);
				
			// 이펙트 - 불
			effect_wolf_fire_flag = EncryptedPlayerPrefs.GetInt("EFFECT_WOLF_FIRE");
			
			// A stored 0 is treated as unset, and the flag becomes 1.
			if(effect_wolf_fire_flag==0)
				effect_wolf_fire_flag = 1;

			gameObject.SendMessage("Set_Effect_Wolf_Fire", effect_wolf_fire_flag,	SendMessageOptions.DontRequireReceiver);
			
			
			// Ad 배너 비우기
			GameObject AdMaster;

			if(PhotonNetwork.isMasterClient)
			{
				AdMaster = GameObject.Find("Admob");
				if(AdMaster) 	AdMaster.SendMessage("DestroyBannerView", SendMessageOptions.DontRequireReceiver);
			}
			
			// 팀별 카메라 거리 정하기
			if(gameObject.layer==LayerMask.NameToLayer("Player") || gameObject.layer==LayerMask.NameToLayer("Player_2"))
				Camera.mainCamera.SendMessage("Set_Distance", new Vector2(3, 8), SendMessageOptions.DontRequireReceiver);	// 보라 // 파랑
			else if(gameObject.layer==LayerMask.NameToLayer("Player_1"))
				Camera.mainCamera.SendMessage("Set_Distance", new Vector2(2, 7), SendMessageOptions.DontRequireReceiver);	// 빨강
			else if(gameObject.layer==LayerMask.NameToLayer("Player_3"))
				Camera.mainCamera.SendMessage("Set_Distance", new Vector2(5, 10), SendMessageOptions.DontRequireReceiver);	// 녹
			
			
			// 나의 캐릭터 내부에 저장 == > PK 확인과 설정에서 사용
			EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER", LayerMask.LayerToName(gameObject.layer));	
			
			gameObject.animation.cullingType = AnimationCullingType.AlwaysAnimate;

		
			GameObject button_pet = GameObject.FindWithTag("Button_Pet");
			// START_CHARACTER counts from 1 while the pet keys count from 0, so character 3 reads
			// "PET_FLAG_2".
			int character = PlayerPrefs.GetInt("START_CHARACTER")-1;
			int pet_flag = EncryptedPlayerPrefs.GetInt("PET_FLAG_"+character);

			if(button_pet)
			{
				if(pet_flag<=0)
				button_pet.SetActive(false);
			}
		}
		else
		{
			controllerScript.enabled = false;			
			
			string layerName = EncryptedPlayerPrefs.GetString("USER_WOLF_LAYER");
			
			if(LayerMask.LayerToName(gameObject.layer)==layerName)
				gameObject.tag = "OurWolf";	
			else
				gameObject.tag = "EnemyWolf";
			
			
			CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
								
			// Without a controller the remote copy has no local physics and moves only by the
			// network poses applied in Update.
			if(controller)	
				DestroyImmediate(controller);
			
			// Appends the view ID, so "Wolf" with view 1001 becomes "Wolf1001", which keeps copies
			// of the same prefab apart.
			gameObject.name = (gameObject.name) + (photonView.viewID);
			
			gameObject.animation.cullingType = AnimationCullingType.BasedOnRenderers;
		}
	}	
	
	public virtual bool Check_Popup()
	{
		// True if any one of the map, info or notice popups is open; the HUD is shown only when
		// none are.
		bool popupFlag = false;
			
		GameObject popupClone = GameObject.FindWithTag("Popup_Map");
			
		if(popupClone != null)
			popupFlag = true;
			
		
		popupClone = GameObject.FindWithTag("Popup_Info");
		
		if(popupClone != null)
			popupFlag = true;
		
		
		popupClone = GameObject.FindWithTag("Popup_Notice");
		
		if(popupClone != null)
			popupFlag = true;


			
		return popupFlag;
	}
	
	
	public virtual void CheckTerrain()
	{
		controllerScript.isControllable = true;
		
		GameObject progress = GameObject.Find("Panel_Progress");
		
		if(progress)
			progress.SetActive(false);
	}
	

	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if(stream.isWriting)
		{
			//We own this player: send the others our data 
			stream.SendNext(controllerScript._characterState);
			// The ten values are read back by position, so writes and reads must keep exactly the
			// same order and types.
			stream.SendNext(controllerScript.attack_animation_cur);
			stream.SendNext(controllerScript.hp);
			stream.SendNext(controllerScript.hpmax);
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(position_Reset);
			stream.SendNext(effect_wolf_fire_flag);
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			
			// Sent once as true and then cleared, so receivers snap to the pose a single time.
			if(position_Reset)
				position_Reset = false;
		}
		else
		{
			//Network player, receive data

			controllerScript._characterState = (CharacterState)stream.ReceiveNext();
			attack_animation_cur = (int)stream.ReceiveNext();
			
			controllerScript.hp = (float)stream.ReceiveNext();
			controllerScript.hpmax = (float)stream.ReceiveNext();
			
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			
			position_Reset = (bool)stream.ReceiveNext();
			
			object effect_wolf_fire_flag_receive = stream.ReceiveNext();
			
			string animation_clip = (string)stream.ReceiveNext();
			float animation_speed = (float)stream.ReceiveNext();
			
			Set_Animation(animation_clip, animation_speed);
			
			// The attack sound plays only when the clip name changes while in Attack, not on every
			// packet.
			if(controllerScript._characterState == CharacterState.Attack)
			{
				if(animation_temp!=animation_clip)
					playerSound.SetAudioPlay2(Random.Range(0, playerSound.audio_clip.Length), false, 1);					
			}
			
			animation_temp = animation_clip;
			
			// Compares the boxed received int by value; the fire effect is re-sent only when the
			// flag really changes.
			if(!effect_wolf_fire_flag.Equals(effect_wolf_fire_flag_receive))
			{
				effect_wolf_fire_flag = (int)effect_wolf_fire_flag_receive;
				
				gameObject.SendMessage("Set_Effect_Wolf_Fire", effect_wolf_fire_flag,	SendMessageOptions.DontRequireReceiver);
			}
			// first
			if(!first_flag)
			{
				// The first packet sets the hp baseline and snaps the pose, so a copy that joins
				// mid-game neither bleeds nor glides in from the origin.
				temp_hp = controllerScript.hp;
				
				first_flag = true;
				
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}

			// A drop from 100 to 92 plays blood once and moves the baseline to 92; a rise from
			// healing or respawn moves the baseline up with it.
			if(temp_hp > controllerScript.hp)
			{
				temp_hp = controllerScript.hp;
				
				// Blood
				gameObject.SendMessage("Blood", SendMessageOptions.DontRequireReceiver);
			}
			else
				temp_hp = controllerScript.hp;
			
			if(position_Reset)
			{
				position_Reset = false;
				
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
		}
	}
	
	
	public virtual void Update() 
	{
		if (!photonView.isMine)
		{
			// 현재값, 목표값, 증가값/tm
			transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
			transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 5);
		}
	}
	
	
	public virtual void Set_Position_Reset(bool flag)
	{
		position_Reset = flag;
	}
	
	public virtual void Set_Animation(string animation_clip, float animation_speed)
	{
		// The speed is set before the cross-fade, so the clip blends in at the sender's playback
		// rate.
		animation[animation_clip].speed = animation_speed;
		animation.CrossFade(animation_clip);
	}

}
