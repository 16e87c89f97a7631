/*
 * Keeps a Chimera boss in step across a Photon room with the same master and client role switching
 * and pose easing as the Cerberus component. It streams eight values: check_time, position,
 * rotation, clip name, clip speed, health, state and attack_type. Clients apply these to the
 * Chimera controller, show blood when health drops and start state sounds. For Attack, a coroutine
 * re-arms the sound flag after one clip length, so each clip in the chain gets its own sound.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Attack_Animals_Chimera_Remote : MonoBehaviour
{
	public PhotonView _PhotonView;
	
	private bool first_flag;
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity; 

	public Attack_Animals_Chimera attack_Animals;

	private bool isMaster;
	
	private float health;

	public Effect_Sound effect_Sound;

	private bool Start_Shake_flag;
	
	private bool effect_Sound_Flag;

	private bool effect_Sound_Flag_Temp;
	
	private Monster_States_Chimera monster_States;

	private GameObject cameraShake;

	private int attack_type;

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
	
	public virtual void Set_Server()
	{
		isMaster = true;
		attack_Animals.isControll = true;

		rigidbody.useGravity = true;
		attack_Animals.body_collider.isTrigger = false;
	
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	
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
			if(first_flag == isMine)
			{
				if(!isMaster)
				{
					transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
					transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 10);
				}
				else if(isMaster == isMine)
					Set_Client();
			}
		}
		else
		{
			if(!isMaster)
				Set_Server();
			
			if(transform.position.y < -100)
				PhotonNetwork.Destroy(gameObject);
		}
	}
	
	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// The reading branch must take these eight values in the same order and types.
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
				stream.SendNext(attack_Animals.attack_type);
		}
		else
		{		
			if(attack_Animals == null || effect_Sound == null)
				return;
			
			//죽으면 동기화 안함.
			if(attack_Animals.monster_States == Monster_States_Chimera.Death)
				return;
			
			attack_Animals.check_time = (float)stream.ReceiveNext();
			correctPlayerPos = (Vector3)stream.ReceiveNext();	//Pos
			correctPlayerRot = (Quaternion)stream.ReceiveNext();	//Rot
			
			string animation_clip = (string)stream.ReceiveNext();
			float animation_speed = (float)stream.ReceiveNext();
			attack_Animals.Set_Animation(animation_clip, animation_speed);

			float _health = (float)stream.ReceiveNext();
			
			attack_Animals.monster_States = (Monster_States_Chimera)stream.ReceiveNext();
			attack_Animals.attack_type = (int)stream.ReceiveNext();
			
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
			
			// On a state change, only the sound is stopped and re-armed; there are no particle or
			// camera effects here.
			if(monster_States != attack_Animals.monster_States)
			{
				effect_Sound.Effect_Sound_Stop();
				effect_Sound_Flag = false;
			}
			
			monster_States = attack_Animals.monster_States;
			
			if(attack_Animals.monster_States == Monster_States_Chimera.Death)
			{
				attack_Animals.Death();
			}
			else if(attack_Animals.monster_States == Monster_States_Chimera.Attack)
			{				
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;
					
					// Sound index attack_type + 1 matches the one the master plays in Attack.
					effect_Sound.Effect_Sound_Play(attack_Animals.attack_type+1, false);
					
					// Waits one attack clip length, then lets the next packet start the sound for
					// the next clip in the chain. Several of these coroutines can be pending at
					// once.
					StartCoroutine(sound_delay(animation[attack_Animals.attackAnimation[attack_Animals.attack_type].name].length));
				}
			
				attack_type = attack_Animals.attack_type;
			}
			else if(attack_Animals.monster_States == Monster_States_Chimera.Stomp_Attack)
			{
				// Like the master, this call runs on every stomp packet with a random index from 1
				// to Length - 1.
				effect_Sound.Effect_Sound_Play_isPlaying(UnityEngine.Random.Range(1, attack_Animals.attackAnimation.Length), false);
			}
			else if(attack_Animals.monster_States == Monster_States_Chimera.Idle)
			{
				if(effect_Sound_Flag == false)
				{
					effect_Sound_Flag = true;

					// Plays idle sound 0 once per entry into Idle, matching Attack_End on the
					// master.
					effect_Sound.Effect_Sound_Play(0, false);
				}
			}
		}

	}

	public virtual IEnumerator sound_delay(float delay)
	{
		// WaitForSeconds uses scaled game time.
		yield return new WaitForSeconds(delay);

		if(attack_Animals.monster_States == Monster_States_Chimera.Attack)
			effect_Sound_Flag = false;
	}
}
