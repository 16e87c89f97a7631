/*
 * Keeps a Cerberus monster in step across a Photon room. The master client runs the monster's own
 * logic and streams its state, and every other client turns that logic off and replays the stream.
 * Start picks the server or client setup from isMasterClient, and Update checks again each frame,
 * switching roles if the master changes and easing remote copies toward the last received pose.
 * OnPhotonSerializeView writes a fixed sequence of values on the master and reads them back in the
 * same order elsewhere. It then triggers sounds, blood, flame particles and camera shake, using
 * the previous state to detect changes.
 */
using UnityEngine;
using System;

using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Attack_Animals_Cerberus_Remote : MonoBehaviour
{
	public PhotonView _PhotonView;
	
	/// <summary>
	/// Stays false until the first packet is read. Until then Update does not interpolate, and the
	/// first packet snaps the transform instead of blending from the spawn pose.
	/// </summary>
	private bool first_flag;
	/// <summary>
	/// Target pose from the latest packet, approached gradually by Update on clients.
	/// </summary>
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity; 

	public Attack_Animals_Cerberus attack_Animals;

	private bool isMaster;
	
	/// <summary>
	/// Health from the previous packet, compared with the next one to detect a hit and show blood.
	/// </summary>
	private float health;

	public Effect_Sound effect_Sound;

	/// <summary>
	/// Set once the current state's sound has started and cleared when the received state changes,
	/// so a state's sound starts once rather than on every packet.
	/// </summary>
	private bool effect_Sound_Flag;

	private bool effect_Sound_Flag_Temp;
	
	/// <summary>
	/// State from the previous packet, kept for change detection.
	/// </summary>
	private Monster_States_Cerberus monster_States;

	private GameObject cameraShake;

	// Use this for initialization
	public virtual void Start ()
	{
		if(PhotonNetwork.isMasterClient)
			Set_Server();
		else
			Set_Client();
		
		effect_Sound = (Effect_Sound)gameObject.GetComponent(typeof(Effect_Sound));

		cameraShake = GameObject.FindWithTag("CameraShake");
	}
	
	/// <summary>
	/// Gives the master physics and logic: gravity, a solid collider and an enabled controller.
	/// AlwaysAnimate keeps the animation advancing even when the model is not visible.
	/// </summary>
	public virtual void Set_Server()
	{
		isMaster = true;
		attack_Animals.isControll = true;

		rigidbody.useGravity = true;
		attack_Animals.body_collider.isTrigger = false;

		if(attack_Animals.monster_States == Monster_States_Cerberus.Running_Attack_Ready || 
				attack_Animals.monster_States == Monster_States_Cerberus.Running_Attack)
		{
			// IgnoreLayerCollision changes the setting for the whole layer pair in the physics
			// scene, not just for this object. It applies only if the monster is already in a
			// running attack state when this runs.
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_1"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_2"), true);
			Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Player_3"), true);
		}

		animation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	
	/// <summary>
	/// Clients turn off local control and use a trigger collider with no gravity, so physics does
	/// not push against the streamed pose.
	/// </summary>
	public virtual void Set_Client()
	{
		isMaster = false;
		attack_Animals.isControll = false;

		attack_Animals.body_collider.isTrigger = true;
		rigidbody.useGravity = false;

		animation.cullingType = AnimationCullingType.BasedOnRenderers;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		bool isMine = true;		//원격 플레이어만.
		if(PhotonNetwork.isMasterClient == false)
		{
			// True once at least one packet has arrived.
			if(first_flag == isMine)
			{
				if(!isMaster)
				{
					// With t = deltaTime * 5 at 60 fps, t is about 0.083, so each frame closes
					// about 8% of the remaining gap. Rotation uses 10, which closes about 17%.
					transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
					transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);
				}
				else if(isMaster == isMine)
					Set_Client();
			}
		}
		else
		{
			// A client promoted to master takes over physics and logic on the first frame it sees
			// itself as master.
			if(!isMaster)
				Set_Server();
			
			// The master removes the monster over the network once it falls below y = -100.
			if(transform.position.y < -100)
				PhotonNetwork.Destroy(gameObject);
		}
	}

	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// Twelve values are written, and the reading branch must take them in exactly this order
		// and with these types.
		if (stream.isWriting)
		{	
				stream.SendNext(attack_Animals.check_time);
				stream.SendNext(transform.position);
				stream.SendNext(transform.rotation);
				stream.SendNext(animation.clip.name);
				stream.SendNext(animation[animation.clip.name].speed);
			
				//health
				stream.SendNext(attack_Animals.health);
				stream.SendNext(attack_Animals.monster_States);
				stream.SendNext(attack_Animals.idleAnimation_type);
				stream.SendNext(attack_Animals.running_attack_count);
				stream.SendNext(attack_Animals.running_attack_count_temp);
				stream.SendNext(attack_Animals.running_attack_ready_flag);
				stream.SendNext(attack_Animals.running_attack_check_time);
		}
		else
		{		
			if(attack_Animals == null || effect_Sound == null)
				return;
			
			//죽으면 동기화 안함.
			if(attack_Animals.monster_States == Monster_States_Cerberus.Death)
				return;
			
			attack_Animals.check_time = (float)stream.ReceiveNext();
			correctPlayerPos = (Vector3)stream.ReceiveNext();	//Pos
			correctPlayerRot = (Quaternion)stream.ReceiveNext();	//Rot
			
			string animation_clip = (string)stream.ReceiveNext();
			float animation_speed = (float)stream.ReceiveNext();
			attack_Animals.Set_Animation(animation_clip, animation_speed);

			float _health = (float)stream.ReceiveNext();
			
			attack_Animals.monster_States = (Monster_States_Cerberus)stream.ReceiveNext();

			attack_Animals.idleAnimation_type = (int)stream.ReceiveNext();

			attack_Animals.running_attack_count = (int)stream.ReceiveNext();
			attack_Animals.running_attack_count_temp = (int)stream.ReceiveNext();
			attack_Animals.running_attack_ready_flag = (bool)stream.ReceiveNext();
			attack_Animals.running_attack_check_time = (float)stream.ReceiveNext();
			
			// A blood effect plays only when health drops between two packets. It is skipped for
			// the first packet.
			if(first_flag == true && health > _health)
			{
				attack_Animals.Blood();
			}

			health = _health;
			attack_Animals.health = health;
			
			if(first_flag == false)
			{
				first_flag = true;
				
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
			}
			
			// On a state change, the running sound stops, the sound flag is re-armed and camera
			// shake is switched off.
			if(monster_States != attack_Animals.monster_States)
			{
				effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag = false;

				// monster_States still holds the previous state here, so this runs when leaving
				// End_Flame.
				if(monster_States == Monster_States_Cerberus.End_Flame)
					attack_Animals.Set_flame_ParticleSystems(0);
				
				cameraShake.SendMessage("Set_Shake", false, SendMessageOptions.DontRequireReceiver);
			}
			
			monster_States = attack_Animals.monster_States;
			
			if(attack_Animals.monster_States == Monster_States_Cerberus.Death)
			{
				attack_Animals.Death();
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Attack)
			{				
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					effect_Sound.Effect_Sound_Play(0, false);
				}	
			}			
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Running_Attack)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					// Looped sound 6 plus camera shake; both stop at the next state change.
					effect_Sound.Effect_Sound_Play(6, true);
					cameraShake.SendMessage("Set_Shake", true, SendMessageOptions.DontRequireReceiver);
				}	
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Jump_Attack)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					effect_Sound.Effect_Sound_Play(1, false);
				}	
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Flame)
			{
				// Called on every Flame packet with the flame clip's full length.
				attack_Animals.Set_flame_ParticleSystems(animation[attack_Animals.flameAnimation.name].length);

				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;

					effect_Sound.Effect_Sound_Play(2, false);
				}	
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.End_Flame)
			{
				// Remaining flame time is the clip length minus check_time, floored at 0. For
				// example, a length of 3 with check_time 1.2 gives 1.8, and check_time 4 gives 0.
				float temp = animation[attack_Animals.flameAnimation.name].length - attack_Animals.check_time;
				
				if(temp < 0)
					temp = 0;
				
				attack_Animals.Set_flame_ParticleSystems(temp);
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Idle)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					// Idle type 0 plays sound 3, and any other type plays sound 4.
					if(attack_Animals.idleAnimation_type == 0)
						effect_Sound.Effect_Sound_Play(3, false);
					else
						effect_Sound.Effect_Sound_Play(4, false);
				}
			}
			else if(attack_Animals.monster_States == Monster_States_Cerberus.Chasing)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					// Chasing reuses the looped sound 6 with an extra argument of 0.8.
					effect_Sound.Effect_Sound_Play(6, true, 0.8f);
				}	
			}
			
		}

	}
}
