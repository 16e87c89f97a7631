/*
 * Mirrors a Bullhound enemy across the Photon network. On the master client, the
 * Attack_Animals_Bullhound AI runs with gravity and a solid collider; on other clients the AI is
 * switched off, the collider becomes a trigger, and the object follows streamed state. Awake picks
 * the role, and Update re-checks it every frame, so a change of master client flips the setup.
 * OnPhotonSerializeView writes eight values on the sending side and reads them back in the same
 * order on receivers. Receivers smooth the position, replay the animation, and turn status changes
 * into blood, sound and camera shake.
 */
using UnityEngine;

[System.Serializable]
public class Attack_Animals_Bullhound_Remote  : MonoBehaviour
{
	public PhotonView _PhotonView;
	private bool first_flag;
	
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	
	public Attack_Animals_Bullhound attack_Animals;
	/// <summary>
	/// Role this component last set up; Update compares it with PhotonNetwork.isMasterClient to
	/// notice a role change.
	/// </summary>
	private bool isMaster;
	/// <summary>
	/// Health from the previous packet, kept so that a drop between packets can trigger blood.
	/// </summary>
	private float health;
	
	public Effect_Sound effect_Sound;
	/// <summary>
	/// Set once the current status's sound has started, so later packets with the same status don't
	/// start it again; cleared whenever the status changes.
	/// </summary>
	private bool effect_Sound_Flag;
	private bool effect_Sound_Flag_Temp;
	/// <summary>
	/// Status from the previous packet; it differs from attack_Animals.status only while handling
	/// the packet that brings a new status.
	/// </summary>
	private int status;
	
	private GameObject cameraShake;
	
	public void Awake ()
	{
		EncryptedPlayerPrefs.keys = new string[] { "KEY_PLACEHOLDER_1" , "KEY_PLACEHOLDER_2" , "KEY_PLACEHOLDER_3" , "KEY_PLACEHOLDER_4" , "KEY_PLACEHOLDER_5" , "KEY_PLACEHOLDER_6" , "KEY_PLACEHOLDER_7" , "KEY_PLACEHOLDER_8" , "KEY_PLACEHOLDER_9" ,  "KEY_PLACEHOLDER_10" , "KEY_PLACEHOLDER_11" , "KEY_PLACEHOLDER_12" , "KEY_PLACEHOLDER_13" , "KEY_PLACEHOLDER_14" , "KEY_PLACEHOLDER_15" , "KEY_PLACEHOLDER_16" , "KEY_PLACEHOLDER_17" , "KEY_PLACEHOLDER_18" , "KEY_PLACEHOLDER_19" , "KEY_PLACEHOLDER_20" , "KEY_PLACEHOLDER_21" };
		
		_PhotonView = GetComponent<PhotonView>();
		if (PhotonNetwork.isMasterClient)
			Set_Server();
		else
			Set_Client();
		
		cameraShake = GameObject.FindWithTag("CameraShake");
	}
	
	public void Set_Server ()
	{
		isMaster = true;
		
		attack_Animals.isControll = true;
		rigidbody.useGravity = true;
		attack_Animals.body_collider.isTrigger = false;
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	
	public void Set_Client ()
	{
		isMaster = false;
		
		attack_Animals.isControll = false;
		attack_Animals.body_collider.isTrigger = true;
		rigidbody.useGravity = false;
		animation.cullingType = AnimationCullingType.BasedOnRenderers;
	}
	
	public void Update ()
	{
		if (PhotonNetwork.isMasterClient == false)
		{
			if (first_flag == true)
			{
				if (isMaster == false)
				{
					// Each frame closes a fraction of the remaining gap: at 60 fps about 8% of the
					// position error and 17% of the rotation error. Interpolation waits for
					// first_flag, so the object is not pulled toward the zero defaults before the
					// first packet arrives.
					transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
					transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);
				}
				else if (isMaster == true)
					Set_Client();
			}
		}
		else
		{
			if (isMaster == false)
				Set_Server();
			
			// On the master, a fall below y = -100 destroys the networked object for every client.
			if (transform.position.y < -100)
				PhotonNetwork.Destroy(gameObject);
		}
	}
	
	public void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		// The read branch must take values in exactly this order and with these types: position,
		// rotation, clip name, clip speed, health, status, attack type, tag.
		if (stream.isWriting)
		{
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(animation.clip.name);
			stream.SendNext(animation[animation.clip.name].speed);
			stream.SendNext(attack_Animals.health);
			stream.SendNext(attack_Animals.status);
			stream.SendNext(attack_Animals.attack_type);
			stream.SendNext(this.gameObject.tag);
		}
		else
		{
			if(attack_Animals == null || effect_Sound == null)
				return;
			
			// Once status -99 has been applied, later packets are skipped, so the death coroutine
			// below starts only once.
			if (attack_Animals.status == -99)
				return;
			
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			
			var animation_name = (string)stream.ReceiveNext();
			var animation_speed = (float)stream.ReceiveNext();
			
			animation[animation_name].speed = animation_speed;
			animation.CrossFade(animation_name);
			
			var receive_health = (float)stream.ReceiveNext();
			
			if(first_flag == true)
			{
				// Compares against the previous packet's health; skipped on the first packet
				// because there is no earlier value yet.
				if(health > receive_health)
				{
					attack_Animals.Blood();
				}
			}
			health = receive_health;
			attack_Animals.health = health;
			attack_Animals.status = (int)stream.ReceiveNext();
			attack_Animals.attack_type = (int)stream.ReceiveNext();
			this.gameObject.tag = (string)stream.ReceiveNext();
			
			if(first_flag == false)
			{
				first_flag = true;
				// The first packet snaps the transform into place instead of interpolating from
				// the spawn point.
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
			
			// A new status stops the previous sound and re-arms effect_Sound_Flag; status 3 also
			// shakes the camera and plays sound 0.
			if(status != attack_Animals.status)
			{
				effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag = false;
				if(attack_Animals.status == 3)
				{
					cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
					effect_Sound.Effect_Sound_Play(0,false);
				}
			}
			status = attack_Animals.status;
			
			
			// Status to sound: 1 and 4 play sound 1; 7 plays sound 0 with the flag true; 8 plays
			// sound 1 with the flag true, plus a shake when attack_type is 3. Each plays once per
			// status because of effect_Sound_Flag.
			if (attack_Animals.status == -99)
			{
				StartCoroutine(attack_Animals.Death());
			}
			else if(attack_Animals.status == 1 || attack_Animals.status == 4)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(1,false);
				}
			}
			else if(attack_Animals.status == 7)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(0,true);
				}
			}
			else if(attack_Animals.status == 8)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					effect_Sound.Effect_Sound_Play(1,true);
					if(attack_Animals.attack_type == 3)
						cameraShake.SendMessage("Start_Shake", SendMessageOptions.DontRequireReceiver);
				}
			}
			
		}
	}
	
}
